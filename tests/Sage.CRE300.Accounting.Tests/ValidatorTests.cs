/*
 * Checks the compliance validators rule by rule through one helper. Each test supplies a factory
 * for an entity that passes, then pairs single changes with the one message each should produce.
 * The helper compares IsValid, GetFirstError and GetErrorList so the three stay consistent. A null
 * message marks a change that must still pass, which is how conditional rules such as a received
 * date only when received are shown. One test changes a process-wide environment variable to
 * switch a rule on and off, and restores it afterwards.
 */
using System;
using Sage.CRE300.Accounting.Domain;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class ValidatorTests
    {
        /// <summary>
        /// These messages are shared by several validators, so the received-date and bank-account
        /// wording is checked the same way in each test.
        /// </summary>
        const string Received = "The received date must be a valid date.";
        const string BankAccount = "When the 'Payment type' is 'Check' or 'Electronic,' you must enter a bank account.";
        /// <summary>
        /// A fixed date keeps every valid entity independent of the current clock.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 5, 31);

        /// <summary>
        /// The valid entity passes; each change of a fresh valid entity fails with just its message,
        /// or, with a null message, still passes.
        /// </summary>
        static void AssertRules<T>(ValidatorBase<T> validator, Func<T> valid, params (Action<T> Change, string Message)[] cases)
        {
            // valid() is called again for each check, so no call can see an entity that another
            // call has changed.
            Assert.True(validator.IsValid(valid()));
            Assert.Equal(string.Empty, validator.GetFirstError(valid()));
            Assert.Empty(validator.GetErrorList(valid()));
            foreach (var (change, message) in cases)
            {
                // A fresh entity per case keeps each change isolated, so changes made by earlier
                // cases never carry over.
                T entity = valid();
                change(entity);
                // The list must hold exactly the expected message, so each change may break only
                // one rule. A change that broke two rules would fail here even if its message came
                // first.
                Assert.Equal(message == null ? new string[0] : new[] { message }, validator.GetErrorList(entity));
                Assert.Equal(message ?? string.Empty, validator.GetFirstError(entity));
                // IsValid must agree with the list: it is true exactly when no message is
                // expected.
                Assert.Equal(message == null, validator.IsValid(entity));
            }
        }

        [Fact]
        public void LienWaiverRules()
        {
            // The cases show which rules are conditional. Clearing Received drops the
            // received-date rule, and the PreLien type drops both the issued and through dates.
            // Check needs a bank account and a check number; Electronic needs a bank account and
            // an electronic reference; CreditCard needs both card fields. The Secondary level
            // needs a commitment and a secondary vendor id. Each pair sets one of its two fields,
            // so the other is the single failure.
            AssertRules(new LienWaiverValidator(),
                () => new LienWaiverCompliance
                {
                    Job = "1000", PrimaryVendor = "V1", Received = true, DateReceived = Day, DateIssued = Day, ThroughDate = Day,
                    LienWaiverType = LienWaiverCompliance.LienWaiverTypeItems.ConditionalFinal, PaymentType = LienWaiverCompliance.PaymentTypeItems.None,
                    VendorLevel = LienWaiverCompliance.VendorLevelItems.Primary
                },
                (lw => lw.Job = null, "Job is required."),
                (lw => lw.PrimaryVendor = "", "Vendor is required."),
                (lw => lw.DateReceived = null, Received),
                (lw => { lw.Received = false; lw.DateReceived = null; }, null),
                (lw => lw.DateIssued = null, "Date issued must be a valid date."),
                (lw => lw.ThroughDate = null, "Through date must be a valid date."),
                (lw => { lw.LienWaiverType = LienWaiverCompliance.LienWaiverTypeItems.PreLien; lw.DateIssued = null; lw.ThroughDate = null; }, null),
                (lw => { lw.PaymentType = LienWaiverCompliance.PaymentTypeItems.Check; lw.Check = 5; }, BankAccount),
                (lw => { lw.PaymentType = LienWaiverCompliance.PaymentTypeItems.Check; lw.BankAccount = "B1"; },
                    "When the 'Payment type' is 'Check,' you must enter the Vendor number for the payment. The number must be a number from 1 through 999999999."),
                (lw => { lw.PaymentType = LienWaiverCompliance.PaymentTypeItems.Electronic; lw.EFTRefNum = "E1"; }, BankAccount),
                (lw => { lw.PaymentType = LienWaiverCompliance.PaymentTypeItems.Electronic; lw.BankAccount = "B1"; },
                    "When the 'Payment type' is 'Electronic,' you must enter the electronic reference number for the payment."),
                (lw => { lw.PaymentType = LienWaiverCompliance.PaymentTypeItems.CreditCard; lw.CreditCardRefNum = "R1"; }, "Credit card is required."),
                (lw => { lw.PaymentType = LienWaiverCompliance.PaymentTypeItems.CreditCard; lw.CreditCardID = 3; }, "Credit card reference is required."),
                (lw => { lw.VendorLevel = LienWaiverCompliance.VendorLevelItems.Secondary; lw.SecondaryVendorId = 4; },
                    "Commitment is required when the vendor level is secondary."),
                (lw => { lw.VendorLevel = LienWaiverCompliance.VendorLevelItems.Secondary; lw.Commitment = "C1"; }, "Secondary Vendor is required."));
        }

        [Fact]
        public void CertifiedReportRules()
        {
            // The wording differs from the lien waiver's in 'Secondary vendor is required.', with
            // a lower-case v, so each validator's text is checked separately.
            AssertRules(new CertifiedReportValidator(),
                () => new CertifiedReport
                {
                    Job = "1000", PrimaryVendor = "V1", VendorLevel = CertifiedReport.VendorLevelItems.Primary, Received = true, DateReceived = Day, WeekEndingDate = Day
                },
                (cr => cr.Job = "", "Job is required."),
                (cr => cr.PrimaryVendor = null, "Vendor is required."),
                (cr => cr.DateReceived = null, Received),
                (cr => { cr.Received = false; cr.DateReceived = null; }, null),
                (cr => { cr.VendorLevel = CertifiedReport.VendorLevelItems.Secondary; cr.SecondaryVendorId = 4; },
                    "Commitment is required when the vendor level is secondary."),
                (cr => { cr.VendorLevel = CertifiedReport.VendorLevelItems.Secondary; cr.Commitment = "C1"; }, "Secondary vendor is required."),
                (cr => cr.WeekEndingDate = null, "Week ending date is required."));
        }

        [Fact]
        public void JobMiscRulesReportTheFirstInTheirOrder()
        {
            var validator = new JobMiscValidator();

            AssertRules(validator,
                () => new JobMisc { Job = "1000", Vendor = "V1", Received = true, DateReceived = Day, ComplianceType = "BOND" },
                (jm => jm.Job = null, "Job is required."),
                (jm => jm.Vendor = "", "Vendor is required."),
                (jm => jm.DateReceived = null, Received),
                (jm => { jm.Received = false; jm.DateReceived = null; }, null),
                (jm => jm.ComplianceType = null, "Compliance item is required."));
            // An empty JobMisc breaks several rules at once. GetFirstError must still return the
            // job message, the first rule in the order the cases list.
            Assert.Equal("Job is required.", validator.GetFirstError(new JobMisc()));
        }

        [Fact]
        public void SecondaryVendorNeedsItsPrimaryVendorOnlyWithPayablesInstalled()
        {
            // The primary-vendor rule depends on this variable. With "JC,AP" the rule applies;
            // with "JC" alone, a missing primary vendor still passes.
            const string Installed = "CRE_INSTALLED_APPLICATIONS";
            // The current value is saved so the finally block can put it back. If it is null, the
            // restore removes the variable again.
            string installed = Environment.GetEnvironmentVariable(Installed);
            var validator = new SecondaryVendorValidator();
            Func<JCSecondaryVendor> valid = () => new JCSecondaryVendor { SecondaryVendorName = "Supplier", PrimaryVendor = "V1", Commitment = "C1" };
            try
            {
                // The variable is process-wide. The assembly-level setting that disables test
                // parallelization keeps other tests from running while it is changed.
                Environment.SetEnvironmentVariable(Installed, "JC,AP");
                AssertRules(validator, valid,
                    (sv => sv.SecondaryVendorName = null, "Secondary Vendor is required."),
                    (sv => sv.PrimaryVendor = "", "Vendor is required."),
                    (sv => sv.Commitment = null, "Commitment is required."));

                Environment.SetEnvironmentVariable(Installed, "JC");
                AssertRules(validator, valid, (sv => sv.PrimaryVendor = null, null));
            }
            finally
            {
                Environment.SetEnvironmentVariable(Installed, installed);
            }
        }

        [Fact]
        public void VendorMiscRules()
        {
            // Vendor-level compliance has no job, so the rules cover only the vendor, received
            // date, compliance type and jurisdiction.
            AssertRules(new VendorMiscValidator(),
                () => new VendorMiscFlat { VMVendor = "V1", VMReceived = true, VMDateReceived = Day, VMComplianceType = "BOND", VMJurisdiction = "CA" },
                (vm => vm.VMVendor = null, "Vendor is required."),
                (vm => vm.VMDateReceived = null, Received),
                (vm => { vm.VMReceived = false; vm.VMDateReceived = null; }, null),
                (vm => vm.VMComplianceType = "", "Compliance type is required."),
                (vm => vm.VMJurisdiction = null, "Jurisdiction is required."));
        }

        [Fact]
        public void InsuranceRules()
        {
            AssertRules(new CommitmentInsuranceValidator(),
                () => new CommitmentInsurance { Commitment = "C1", Received = true, ReceivedDate = Day },
                (ci => ci.Commitment = "", "Commitment cannot be empty."),
                (ci => ci.ReceivedDate = null, Received),
                (ci => { ci.Received = false; ci.ReceivedDate = null; }, null));
            // Vendor insurance starts from an entity with only a vendor, so no received-date rule
            // is exercised for it.
            AssertRules(new VendorInsuranceValidator(),
                () => new VendorInsurance { Vendor = "V1" },
                (vi => vi.Vendor = null, "Vendor cannot be empty."));
        }
    }
}
