/*
 * Points the native terms lookup at a terms file, picks a data folder from the first argument or
 * from a fresh copy of the sample files, then opens one repository per file number on that folder
 * and prints a single result from each. Every repository gets its own OpenSession call with the
 * shared folder path before it is queried. The address book lookup depends on the payables
 * repository, since the vendor's address book key comes from it, and the company's primary contact
 * then selects the person. The run ends with an attachment string parse and a vendor compliance
 * check that read no file.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Sage.CRE300.Accounting;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.Example
{
    /// <summary>
    /// Opens the repositories on a data folder and prints one result from each. With no argument
    /// it works on a copy of the sample data folder in a new temporary folder.
    /// </summary>
    internal static class Program
    {
        // File numbers of the sample data folder.
        private const int JobCostMasterFile = 1;
        private const int PayrollMasterFile = 2;
        private const int GeneralLedgerFile = 3;
        private const int JobCostTransactionFile = 4;
        private const int PayrollSystemFile = 5;
        private const int PayablesMasterFile = 6;
        private const int SecurityFile = 7;
        private const int AddressBookFile = 9;
        private const int ReceivablesMasterFile = 10;
        private const int CashManagementFile = 11;

        private static int Main(string[] args)
        {
            // The native terminology library reads its terms from the file this names; the
            // process environment is set for it, since Environment does not reach native code.
            if (Environment.GetEnvironmentVariable("CRE_TERMS_FILE") == null)
            {
                // A value already in the environment is kept; otherwise terms.txt beside the
                // program binary is used, and overwrite 1 would replace any value set in between.
                setenv("CRE_TERMS_FILE", Path.Combine(AppContext.BaseDirectory, "terms.txt"), 1);
            }

            // Only the first argument is read, and it is taken as is; with none, the run works on
            // a new copy so the sample files themselves are never opened.
            string dataFolder = args.Length > 0 ? args[0] : CopyOfSampleData();
            Console.WriteLine("Data folder: " + dataFolder);

            var security = new QXMasterRepository();
            security.OpenSession(dataFolder, SecurityFile);
            Console.WriteLine("Users: {0}, displayed roles: {1}", security.GetUserCount(), security.GetRoleCount());

            var ledger = new GLTransactionRepository();
            ledger.OpenSession(dataFolder, GeneralLedgerFile);
            Console.WriteLine("GL transactions: {0}", ledger.GetTransactionCount());

            var jobCostTransactions = new JCTransactionRepository();
            jobCostTransactions.OpenSession(dataFolder, JobCostTransactionFile);
            // {0:N2} prints the commitment total with group separators and two decimals.
            Console.WriteLine("Dollars paid on commitment SC-100: {0:N2}", jobCostTransactions.GetTransactionsTotalForCommitment("SC-100"));

            var jobCostMaster = new JCMasterRepository();
            jobCostMaster.OpenSession(dataFolder, JobCostMasterFile);
            Console.WriteLine("Open jobs: {0}", string.Join(", ", jobCostMaster.GetAllJobComboItems().Select(j => j.JobDisplayMember)));
            Console.WriteLine("Commitment SC-100: vendor {0}, jobs {1}", jobCostMaster.GetVendorOnCommitment("SC-100"), string.Join(", ", jobCostMaster.GetJobsOnCommitment("SC-100")));

            var payrollMaster = new PRMasterRepository();
            payrollMaster.OpenSession(dataFolder, PayrollMasterFile);
            Console.WriteLine("Payroll EFT originator: {0}", payrollMaster.GetPREFTSettings().OriginatorsID);

            var payrollSystem = new PRSystemRepository();
            payrollSystem.OpenSession(dataFolder, PayrollSystemFile);
            // GetAatrixGroupItems is called once per group to count that group's items.
            Console.WriteLine("Aatrix groups: {0}", string.Join(", ", payrollSystem.GetAatrixGroups()
                .Select(g => g.AatrixGroupId + " (" + payrollSystem.GetAatrixGroupItems(g.AatrixGroupId).Count() + " items)")));

            var payables = new APMasterRepository();
            payables.OpenSession(dataFolder, PayablesMasterFile);
            Console.WriteLine("Vendors: {0}; insurance of V100: {1}", string.Join(", ", payables.GetVendorComboItems().Select(v => v.Vendor + " " + v.Name)),
                string.Join(", ", payables.GetVendorInsuranceMgrByVendor("V100").VendorInsurances.Select(i => i.Type + " " + i.Company + " " + i.Limit.ToString("N0"))));

            var addressBook = new ABMasterRepository();
            addressBook.OpenSession(dataFolder, AddressBookFile);
            // Vendor V100 must exist in payables, its address book key must exist in the address
            // book, and the company's PrimaryContactID must name a person, since each result feeds
            // the next call.
            IABCompany company = addressBook.GetABCompany(payables.GetVendorABGUID("V100"));
            Console.WriteLine("Address book company of V100: {0}, phone {1}, contact {2}", company.CompanyName, company.PrimaryPhone, addressBook.GetABPerson(company.PrimaryContactID).PersonName);

            var receivables = new ARMasterRepository();
            receivables.OpenSession(dataFolder, ReceivablesMasterFile);
            Console.WriteLine("Active customers: {0}", receivables.GetActiveCustomerCount());

            var cashManagement = new CMMasterRepository();
            cashManagement.OpenSession(dataFolder, CashManagementFile);
            Console.WriteLine("AP bank accounts: {0}", string.Join(", ", cashManagement.GetAPBankAccountListItems().Select(b => b.BankAccount)));

            string notes;
            System.Collections.ArrayList links;
            // ParseAttachments returns its results only through the two out parameters; the
            // printed count and notes show how this sample string was split.
            AttachmentsHelper.ParseAttachments(@"\\server\plans.pdf|\\server\permit.pdf||Call before delivery", out notes, out links);
            Console.WriteLine("Attachments: {0} links, notes \"{1}\"", links.Count, notes);

            // Only VMVendor is set on the flat record; GetFirstError's result is printed as it
            // comes back.
            Console.WriteLine("Vendor compliance check: {0}", new VendorMiscValidator().GetFirstError(new VendorMiscFlat { VMVendor = "V100" }));
            // Reaching here returns 0; a failure above ends the run with an unhandled exception
            // instead.
            return 0;
        }

        /// <summary>
        /// Binds to the C library's setenv, so the variable lands in the process environment that
        /// native libraries read.
        /// </summary>
        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        private static string CopyOfSampleData()
        {
            string sample = Path.Combine(AppContext.BaseDirectory, "SampleData");
            // CreateTempSubdirectory makes a new, uniquely named folder starting with
            // cre-example-, so File.Copy below meets no existing file.
            string copy = Directory.CreateTempSubdirectory("cre-example-").FullName;
            // GetFiles lists only the top level of SampleData; subfolders are not copied.
            foreach (string file in Directory.GetFiles(sample))
            {
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            }
            return copy;
        }
    }
}
