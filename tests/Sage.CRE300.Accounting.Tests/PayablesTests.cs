/*
 * Tests APMasterRepository and APInvoiceRepository, each against a fresh TestFolder. The areas
 * covered are settings read from headers, the vendor list and vendor locks, and vendor insurance
 * edited through VendorInsuranceMgr. The tests also cover vendor misc compliance, invoices with
 * their open and paid distributions, payment id lookups, and quick receive lien waivers. Most
 * tests seed records straight into the folder with folder.Header or folder.Insert and a mapper,
 * then read them back through a session opened on the same path. Conflicts are created with a
 * second session, a held lock or BackdateStamps. They show up as a
 * DataConflictWithObjectException, a -1 return from Update, or a DataException. The private
 * helpers at the end open sessions and build minimal records.
 */
using System;
using System.IO;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class PayablesTests
    {
        /// <summary>
        /// File numbers used for OpenSession and for seeding. APMasterRepository opens 6 by
        /// default, commitment data for job insurance is seeded into 1, and APInvoiceRepository
        /// opens 8.
        /// </summary>
        private const int APFile = 6;
        private const int JCFile = 1;
        private const int InvoiceFile = 8;

        [Fact]
        public void SettingsComeFromTheComplianceHeader()
        {
            using (var folder = new TestFolder())
            {
                // Both settings objects are written to the same header record of file 6 through
                // different mappers. The second write keeps the first mapper's fields, because
                // each getter below still reads its own values.
                folder.Header(APFile, 2, new APComplianceSettingsDataMapper(), new APComplianceSettings { OverrideVendorLW = true, ConditionalPartialFormat = "CP1", ErrorInsAtPayment = true });
                folder.Header(APFile, 2, new APEFTSettingsDataMapper(), new APEFTSettings { OriginatorsID = "ORIG06" });
                var repository = Open(folder);

                Assert.True(repository.GetAPComplianceSettings().OverrideVendorLW);
                Assert.Equal("CP1", repository.GetAPComplianceSettings().ConditionalPartialFormat);
                Assert.True(repository.GetAPComplianceSettings().ErrorInsAtPayment);
                Assert.Equal("ORIG06", repository.GetAPEFTSettings().OriginatorsID);
            }
        }

        [Fact]
        public void VendorListLeavesOutType6AndInactiveVendorsAndALockedVendorIsRefusedToASecondSession()
        {
            using (var folder = new TestFolder())
            {
                // Four vendor rows are written as tab-separated Field=Type:value pairs. V1 is
                // active type 1 with two contact emails and an id string. V2 is type 6, V3 is
                // inactive, and V4 is active type 2. The sessions opened afterward read these rows
                // as their vendor data.
                File.WriteAllLines(Path.Combine(folder.Path, "6-9.txt"), new[]
                {
                    "VENDOR=String:V1\tVNAME=String:Acme Supply\tVTYPE=Int16:1\tVINACT=Boolean:False\tVCEML1=String:a@acme.test\tVCEML2=String:b@acme.test\tVCOMPID=String:AB-1",
                    "VENDOR=String:V2\tVNAME=String:Employee\tVTYPE=Int16:6\tVINACT=Boolean:False",
                    "VENDOR=String:V3\tVNAME=String:Old Co\tVTYPE=Int16:1\tVINACT=Boolean:True",
                    "VENDOR=String:V4\tVNAME=String:Best Rentals\tVTYPE=Int16:2\tVINACT=Boolean:False"
                });
                var repository = Open(folder);
                var secondSession = Open(folder);
                string email1, email2;
                repository.GetVendorContactEmails("V1", out email1, out email2);

                // The combo list drops V2 for its type 6 and V3 for being inactive. A direct
                // lookup still finds inactive V3 by vendor. An unknown vendor gives null from the
                // lookup and -1 from GetVendorType.
                Assert.Equal(new[] { "V1", "V4" }, repository.GetVendorComboItems().Select(v => v.Vendor));
                Assert.Equal("Old Co", repository.GetVendorComboItemByVendor("V3").Name);
                Assert.Null(repository.GetVendorComboItemByVendor("V9"));
                Assert.Equal(2, repository.GetVendorType("V4"));
                Assert.Equal(-1, repository.GetVendorType("V9"));
                // The two contact emails come back in order through the out parameters.
                Assert.Equal("a@acme.test b@acme.test", email1 + " " + email2);
                Assert.Equal("AB-1", repository.GetVendorABGUID("V1"));
                // A session may lock a vendor it already holds, while another session may not. A
                // vendor with no record cannot be locked at all.
                Assert.True(repository.LockVendor("V1"));
                Assert.False(secondSession.LockVendor("V1"));
                Assert.True(repository.LockVendor("V1"));
                Assert.False(repository.LockVendor("V9"));
                // Disposing the holding session releases its vendor lock, so the second session
                // can now take it.
                repository.Dispose();
                Assert.True(secondSession.LockVendor("V1"));
            }
        }

        [Fact]
        public void VendorInsuranceIsAddedUpdatedAndRemovedThroughItsManager()
        {
            using (var folder = new TestFolder())
            {
                // The seeded flat record fills only the general liability columns, so the manager
                // below starts with a single item.
                folder.Insert(APFile, 9, new VendorInsuranceFlatDataMapper(), Insured("V1", "Acme Insurance"));
                var repository = Open(folder);
                // The manager shows the vendor's one flat record as a list of VendorInsurance
                // items. Adding, updating or removing an item changes the matching type-specific
                // columns of the flat record, as the flat reads below show.
                VendorInsuranceMgr manager = repository.GetVendorInsuranceMgrByVendor("V1");
                VendorInsurance generalLiability = manager.VendorInsurances.Single();
                var automobile = new VendorInsurance { Vendor = "V1" };
                manager.Initialize(automobile);
                // Initialize defaults a new item to general liability; the test then switches it
                // to automobile before adding.
                Assert.Equal(VendorInsurance.VendorInsuranceType.GeneralLiability, automobile.Type);
                automobile.Type = VendorInsurance.VendorInsuranceType.Automobile;
                automobile.Company = "Road Insurance";
                automobile.Policy = "A-1";
                Assert.True(new VendorInsuranceValidator().IsValid(automobile));
                // A vendor-less item is refused with the vendor error first.
                Assert.Equal("Vendor cannot be empty.", new VendorInsuranceValidator().GetFirstError(new VendorInsurance()));

                manager.Add(automobile);
                Assert.Equal("Road Insurance", repository.GetVendorInsuranceByVendor("V1").AutoInsCompany);
                generalLiability.Limit = 2000000;
                manager.Update(generalLiability);
                // The item's Limit is written to the flat record's GLInsLimit column.
                Assert.Equal(2000000, repository.GetVendorInsuranceByVendor("V1").GLInsLimit);
                manager.Remove(automobile);

                // Removing the automobile item clears the automobile cover from the flat record
                // and from the manager's list.
                Assert.False(repository.GetVendorInsuranceByVendor("V1").HasAutomobileInsurance());
                Assert.Equal(new[] { VendorInsurance.VendorInsuranceType.GeneralLiability }, manager.VendorInsurances.Select(i => i.Type));
                // Adding a second general liability item for the same vendor throws
                // ConstraintException, so the manager allows one item per type.
                Assert.Throws<System.Data.ConstraintException>(() => manager.Add(new VendorInsurance { Vendor = "V1", Type = VendorInsurance.VendorInsuranceType.GeneralLiability }));
            }
        }

        [Fact]
        public void VendorInsuranceForAJobReadsTheVendorsOfItsCommitments()
        {
            using (var folder = new TestFolder())
            {
                // Commitments SC-1, SC-2 and SC-3 belong to vendors V1, V2 and V3. The item
                // lookups place SC-1 and SC-2 under job 1001 and SC-3 under job 1002.
                folder.Insert(JCFile, 12, new CommitmentComboItemDataMapper(), new CommitmentComboItem { Commitment = "SC-1", Vendor = "V1" });
                folder.Insert(JCFile, 12, new CommitmentComboItemDataMapper(), new CommitmentComboItem { Commitment = "SC-2", Vendor = "V2" });
                folder.Insert(JCFile, 12, new CommitmentComboItemDataMapper(), new CommitmentComboItem { Commitment = "SC-3", Vendor = "V3" });
                foreach (var item in new[] { "1001 SC-1 1", "1001 SC-1 2", "1001 SC-2 1", "1002 SC-3 1" }.Select(i => i.Split(' ')))
                {
                    folder.Insert(JCFile, 13, new CommitmentItemLookupDataMapper(), new CommitmentItemLookup { Job = item[0], Commitment = item[1], ItemNumber = ushort.Parse(item[2]) });
                }
                foreach (string vendor in new[] { "V1", "V2", "V3" })
                {
                    folder.Insert(APFile, 9, new VendorInsuranceFlatDataMapper(), Insured(vendor, vendor + " Insurance"));
                }

                // The manager for job 1001 reaches vendors through that job's commitments in JC
                // file 1. Only V1 and V2 qualify, and V1 appears once even though SC-1 has two
                // items.
                VendorInsuranceMgr manager = Open(folder).GetVendorInsuranceForJob("1001", JCFile);

                Assert.Equal(new[] { "V1 Insurance", "V2 Insurance" }, manager.VendorInsurances.Select(i => i.Company));
            }
        }

        [Fact]
        public void AVendorLockedByASecondSessionIsSavedThroughThatSession()
        {
            using (var folder = new TestFolder())
            {
                folder.Insert(APFile, 9, new VendorInsuranceFlatDataMapper(), Insured("V1", "Acme Insurance"));
                var repository = Open(folder);
                var lockSession = Open(folder);
                // The second session holds the vendor lock for the rest of the test.
                Assert.True(lockSession.LockVendor("V1"));
                VendorInsuranceMgr manager = repository.GetVendorInsuranceMgrByVendor("V1");
                VendorInsurance generalLiability = manager.VendorInsurances.Single();

                // A plain Update of the flat record from a session without the lock gives -1 while
                // another session holds it.
                Assert.Equal(-1, repository.Update(repository.GetVendorInsuranceByVendor("V1")));
                generalLiability.Policy = "GL-2";
                // SetVendorLockInformation hands the manager the session that holds the lock, and
                // the update then goes through. The lock stays held, so the first session still
                // cannot lock V1.
                manager.SetVendorLockInformation("V1", lockSession);
                manager.Update(generalLiability);

                Assert.Equal("GL-2", repository.GetVendorInsuranceByVendor("V1").GLInsPolicyNumber);
                Assert.False(repository.LockVendor("V1"));
            }
        }

        [Fact]
        public void VendorInsuranceSavesAreRefusedWhenTheRecordChangedUnderneath()
        {
            using (var folder = new TestFolder())
            {
                folder.Insert(APFile, 9, new VendorInsuranceFlatDataMapper(), Insured("V1", "Acme Insurance"));
                // BackdateStamps runs before either copy is read, so the save by another session
                // below leaves mine and the manager's items out of date.
                folder.BackdateStamps();
                var repository = Open(folder);
                VendorInsuranceMgr manager = repository.GetVendorInsuranceMgrByVendor("V1");
                IVendorInsuranceFlat mine = repository.GetVendorInsuranceByVendor("V1");
                IVendorInsuranceFlat theirs = Open(folder).GetVendorInsuranceByVendor("V1");

                theirs.GLInsCompany = "Other Insurance";
                Assert.Equal(0, Open(folder).Update(theirs));
                mine.GLInsLimit = 5;
                // The out-of-date copy is refused with -1, and so is an update of a vendor that
                // has no record.
                Assert.Equal(-1, repository.Update(mine));
                Assert.Equal(-1, repository.Update(Insured("V9", "None")));
                // A further session now takes the vendor lock.
                Assert.True(Open(folder).LockVendor("V1"));

                // With the vendor locked elsewhere and the manager's copy older than the stored
                // one, the manager's Update throws. The conflict carries the stored record, which
                // holds the company the other session saved.
                var conflict = Assert.Throws<DataConflictWithObjectException>(() => manager.Update(manager.VendorInsurances.Single()));
                Assert.Equal("Other Insurance", ((VendorInsurance)conflict.DataObject).Company);
            }
        }

        [Fact]
        public void AnInsuranceAddIsRefusedWhileASecondSessionHoldsTheVendor()
        {
            using (var folder = new TestFolder())
            {
                folder.Insert(APFile, 9, new VendorInsuranceFlatDataMapper(), Insured("V1", "Acme Insurance"));
                var repository = Open(folder);
                VendorInsuranceMgr manager = repository.GetVendorInsuranceMgrByVendor("V1");
                Assert.True(Open(folder).LockVendor("V1"));
                var automobile = new VendorInsurance { Vendor = "V1", Type = VendorInsurance.VendorInsuranceType.Automobile, Company = "Road Insurance" };

                // Adding while another session holds the vendor throws. The manager's list and the
                // stored flat record stay unchanged.
                Assert.Throws<DataConflictWithObjectException>(() => manager.Add(automobile));
                Assert.Single(manager.VendorInsurances);
                Assert.False(repository.GetVendorInsuranceByVendor("V1").HasAutomobileInsurance());
            }
        }

        [Fact]
        public void TheVendorRecordBufferHoldsWhatWasPutOrLastFetched()
        {
            using (var folder = new TestFolder())
            {
                folder.Insert(APFile, 9, new VendorInsuranceFlatDataMapper(), Insured("V1", "Acme Insurance"));
                var repository = Open(folder);

                // Fetching a vendor fills the repository's record buffer. PutDataToRecordBuffer
                // then replaces it, and the buffer read returns whichever came last.
                repository.GetVendorInsuranceByVendor("V1");
                Assert.Equal("Acme Insurance", repository.GetVendorInsuranceFromRecordBuffer().GLInsCompany);
                repository.PutDataToRecordBuffer(Insured("V7", "Put Insurance"));
                Assert.Equal("Put Insurance", repository.GetVendorInsuranceFromRecordBuffer().GLInsCompany);
            }
        }

        [Fact]
        public void VendorMiscComplianceIsAddedReadUpdatedAndRemoved()
        {
            using (var folder = new TestFolder())
            {
                var repository = Open(folder);
                var validator = new VendorMiscValidator();
                var first = Misc("V1", "Permit");
                var second = Misc("V1", "License");
                var other = Misc("V2", "Permit");
                // Each record passes validation and is numbered by Initialize before Add, so the
                // three get ids 1, 2 and 3 in order.
                foreach (var misc in new[] { first, second, other })
                {
                    Assert.True(validator.IsValid(misc));
                    repository.Initialize(misc);
                    repository.Add(misc);
                }
                // Missing type and missing jurisdiction are both reported, in that order. A
                // received record with no date fails on the date instead.
                Assert.Equal(new[] { "Compliance type is required.", "Jurisdiction is required." },
                    validator.GetErrorList(new VendorMiscFlat { VMVendor = "V1" }));
                Assert.Equal("The received date must be a valid date.", validator.GetFirstError(new VendorMiscFlat { VMVendor = "V1", VMReceived = true }));

                first.VMDescription = "Renewed";
                Assert.Equal(0, repository.Update(first));
                repository.Remove(second);

                // The removed record keeps its id 2 in memory, but reading id 2 gives null. Only
                // id 1 remains for V1.
                Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { first.VMId, second.VMId, other.VMId });
                Assert.Equal("Renewed", repository.GetVendorMiscByID(1).VMDescription);
                Assert.Null(repository.GetVendorMiscByID(2));
                Assert.Equal(new[] { 1.0 }, repository.GetVendorMiscByVendor("V1").Select(m => m.VMId));
            }
        }

        [Fact]
        public void VendorMiscSavesAreRefusedWhenTheRecordChangedOrWentAway()
        {
            using (var folder = new TestFolder())
            {
                var repository = Open(folder);
                var misc = Misc("V1", "Permit");
                repository.Initialize(misc);
                repository.Add(misc);
                // BackdateStamps runs before the two reads, so the save of theirs makes mine out
                // of date, even within one session.
                folder.BackdateStamps();
                IVendorMiscFlat mine = repository.GetVendorMiscByID(misc.VMId);
                IVendorMiscFlat theirs = repository.GetVendorMiscByID(misc.VMId);

                theirs.VMDescription = "Theirs";
                Assert.Equal(0, repository.Update(theirs));
                // The conflict attaches the stored record, which holds the description saved
                // through theirs.
                var changed = Assert.Throws<DataConflictWithObjectException>(() => repository.Update(mine));
                Assert.Equal("Theirs", ((IVendorMiscFlat)changed.DataObject).VMDescription);
                // Remove of the out-of-date copy is refused as well, and only theirs can remove
                // the record.
                Assert.Throws<DataConflictWithObjectException>(() => repository.Remove(mine));
                repository.Remove(theirs);
                // With the record gone, Update still throws, but carries no stored record.
                Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => repository.Update(theirs)).DataObject);
            }
        }

        [Fact]
        public void InvoicesAndTheirDistributionsAreReadAndUpdated()
        {
            using (var folder = new TestFolder())
            {
                // Invoice I1, for 100, is dated before the cutoff used below and I2 after it. I1
                // has two open distributions and one paid distribution.
                folder.Insert(APFile, 1, new APInvoiceDataMapper(), new APInvoice { Vendor = "V1", Invoice = "I1", Amount = 100, InvoiceDate = new DateTime(2024, 3, 1) });
                folder.Insert(APFile, 1, new APInvoiceDataMapper(), new APInvoice { Vendor = "V1", Invoice = "I2", Amount = 200, InvoiceDate = new DateTime(2024, 5, 1) });
                folder.Insert(APFile, 2, new OpenDistributionDataMapper(), new OpenDistribution { Vendor = "V1", Invoice = "I1", DistSequence = 1, DistributionAmount = 60 });
                folder.Insert(APFile, 2, new OpenDistributionDataMapper(), new OpenDistribution { Vendor = "V1", Invoice = "I1", DistSequence = 2, DistributionAmount = 40 });
                folder.Insert(APFile, 2, new OpenDistributionDataMapper(), new OpenDistribution { Vendor = "V1", Invoice = "I2", DistSequence = 1 });
                folder.Insert(APFile, 6, new PaidDistributionDataMapper(), new PaidDistribution { Vendor = "V1", Invoice = "I1", PaymentID = 5, DistSeq = 1, AmountPaid = 25 });
                var repository = Open(folder);

                Assert.Equal(100, repository.GetAPInvoice("V1", "I1").Amount);
                Assert.Null(repository.GetAPInvoice("V1", "I9"));
                // Only I2, dated after the given date, is returned; I1 is left out.
                Assert.Equal(new[] { "I2" }, repository.GetAPInvoicesByDate(new DateTime(2024, 4, 1)).Select(i => i.Invoice));
                Assert.Equal(new[] { 25.0 }, repository.GetPaidDistributions("V1", "I1").Select(d => d.AmountPaid));
                // Last is I1's sequence 2, holding 40. The amount of 45 replaces it, and the
                // re-read shows 60 and 45 in sequence order.
                IOpenDistribution distribution = repository.GetOpenDistributions("V1", "I1").Last();
                distribution.DistributionAmount = 45;
                Assert.Equal(0, repository.Update(distribution));
                // A distribution sequence with no stored row gives -1.
                Assert.Equal(-1, repository.Update(new OpenDistribution { Vendor = "V1", Invoice = "I1", DistSequence = 9 }));

                Assert.Equal(new[] { 60.0, 45.0 }, repository.GetOpenDistributions("V1", "I1").Select(d => d.DistributionAmount));
            }
        }

        [Fact]
        public void RemovingALienWaiverIdClearsOnlyTheMatchingDistributionsOfTheInvoice()
        {
            using (var folder = new TestFolder())
            {
                // Waiver id 7 appears in two fields of I1's first open distribution, in I2's open
                // distribution and in I1's paid distribution. Ids 8 and 9 sit alongside it.
                folder.Insert(APFile, 2, new OpenDistributionDataMapper(), new OpenDistribution { Vendor = "V1", Invoice = "I1", DistSequence = 1, PostCondLienWaiverId = 7, SelectUncondLienWaiverId = 7, OverrideCondLienWaiverId = 8 });
                folder.Insert(APFile, 2, new OpenDistributionDataMapper(), new OpenDistribution { Vendor = "V1", Invoice = "I1", DistSequence = 2, PostCondLienWaiverId = 8 });
                folder.Insert(APFile, 2, new OpenDistributionDataMapper(), new OpenDistribution { Vendor = "V1", Invoice = "I2", DistSequence = 1, PostCondLienWaiverId = 7 });
                folder.Insert(APFile, 6, new PaidDistributionDataMapper(), new PaidDistribution { Vendor = "V1", Invoice = "I1", PaymentID = 5, DistSeq = 1, CondLienWaiverId = 7, UncondLienWaiverId = 9 });
                var repository = Open(folder);

                // Clears every waiver id field equal to 7 in the open and paid distributions of
                // invoice I1 for V1. Fields holding 8 or 9, and all of invoice I2, keep their
                // values.
                repository.RemoveLienWaiverIdFromInvoice("I1", "V1", 7);

                Assert.Equal(new[] { "0 0 8", "8 0 0" }, repository.GetOpenDistributions("V1", "I1").Select(d => d.PostCondLienWaiverId + " " + d.SelectUncondLienWaiverId + " " + d.OverrideCondLienWaiverId));
                Assert.Equal(7, repository.GetOpenDistributions("V1", "I2").Single().PostCondLienWaiverId);
                Assert.Equal("0 9", repository.GetPaidDistributions("V1", "I1").Select(d => d.CondLienWaiverId + " " + d.UncondLienWaiverId).Single());
                // A fresh session can save the rewritten I1 distribution and the untouched I2 one
                // with a 0 result, so the removal left no conflict for later saves.
                var second = Open(folder);
                Assert.Equal(0, second.Update(second.GetOpenDistributions("V1", "I1").Last()));
                Assert.Equal(0, second.Update(second.GetOpenDistributions("V1", "I2").Single()));
            }
        }

        [Fact]
        public void CreditCardsAndPaymentIdsAreLookedUp()
        {
            using (var folder = new TestFolder())
            {
                // Card 3 is inactive, so it must not appear in the list below.
                folder.Insert(APFile, 19, new CreditCardListItemDataMapper(), new CreditCardListItem { CreditCardID = 1, CreditCard = "VISA", Name = "Company Visa" });
                folder.Insert(APFile, 19, new CreditCardListItemDataMapper(), new CreditCardListItem { CreditCardID = 2, CreditCard = "AMEX", Name = "Company Amex" });
                folder.Insert(APFile, 19, new CreditCardListItemDataMapper(), new CreditCardListItem { CreditCardID = 3, CreditCard = "OLD", Inactive = true });
                folder.Insert(APFile, 4, new CheckPaymentLookupDataMapper(), new CheckPaymentLookup { BankAccount = "B1", Check = 1001, PaymentID = 11 });
                folder.Insert(APFile, 17, new CreditCardPaymentLookupDataMapper(), new CreditCardPaymentLookup { PaymentID = 12, CreditCardID = 1, CreditCardReferenceNum = "R-1" });
                folder.Insert(APFile, 18, new ElectronicPaymentLookupDataMapper(), new ElectronicPaymentLookup { PaymentID = 13, BankAccount = "B1", ElectronicReferenceNum = "E-1" });
                var repository = Open(folder);

                // The list leaves out the inactive card and orders AMEX before VISA, which is not
                // id order.
                Assert.Equal(new[] { "AMEX", "VISA" }, repository.GetCreditCardListItems().Select(c => c.CreditCard));
                Assert.Equal("Company Amex", repository.GetCreditCardListItemByCreditCardId(2).Name);
                Assert.Equal(1, repository.GetCreditCardListItemByCreditCard("VISA").CreditCardID);
                // Each payment id lookup returns the stored id on an exact match and 0 when
                // nothing matches.
                Assert.Equal(11, repository.GetPaymentIdForBankAccountAndCheck("B1", 1001));
                Assert.Equal(0, repository.GetPaymentIdForBankAccountAndCheck("B1", 1002));
                Assert.Equal(12, repository.GetPaymentIdForCreditCardPaymentByCreditCardIdAndReference(1, "R-1"));
                Assert.Equal(0, repository.GetPaymentIdForCreditCardPaymentByCreditCardIdAndReference(1, "R-0"));
                Assert.Equal(13, repository.GetPaymentIdForElectronicPaymentByBankAccountAndReference("B1", "E-1"));
                Assert.Equal(0, repository.GetPaymentIdForElectronicPaymentByBankAccountAndReference("B1", "E-0"));
            }
        }

        [Fact]
        public void QuickReceiveLienWaiversAreAddedUpdatedAndRemovedByVendorInvoice()
        {
            using (var folder = new TestFolder())
            {
                APInvoiceRepository repository = OpenInvoices(folder);
                // Two waivers go on V1's invoice I1 and one on I2. Add numbers them 1, 2 and 3 in
                // call order, so the I2 waiver gets id 3.
                var first = Waiver("V1", "I1", 100);
                var second = Waiver("V1", "I1", 200);
                repository.Add(first);
                repository.Add(second);
                repository.Add(Waiver("V1", "I2", 300));

                first.LienWaiverAmount = 150;
                Assert.Equal(0, repository.Update(first));
                repository.Remove(second);
                Assert.Equal(new[] { 150.0 }, repository.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I1").Select(w => w.LienWaiverAmount));
                // Removes every remaining quick receive waiver of V1's invoice I1. The I2 waiver
                // stays.
                repository.RemoveQuickReceiveLienWaiversByVendorInvoice("V1", "I1");

                Assert.Empty(repository.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I1"));
                Assert.Equal(new[] { 3.0 }, repository.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I2").Select(w => w.LWQuickReceiveId));
                // first was deleted by the bulk removal, so its Update finds no record and the
                // conflict has no stored record.
                Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => repository.Update(first)).DataObject);
            }
        }

        [Fact]
        public void QuickReceiveIdsAreReservedInSequenceAndStaleSavesAreRefused()
        {
            using (var folder = new TestFolder())
            {
                APInvoiceRepository repository = OpenInvoices(folder);
                // Initialize reserves ids 1 and 2 even though these waivers are never added, so
                // the next Add gets 3.
                var reserved = new[] { new LienWaiverQuickReceive(), new LienWaiverQuickReceive() };
                foreach (var waiver in reserved)
                {
                    repository.Initialize(waiver);
                }
                var added = Waiver("V1", "I1", 100);
                repository.Add(added);

                Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { reserved[0].LWQuickReceiveId, reserved[1].LWQuickReceiveId, added.LWQuickReceiveId });
                // A copy carrying the added waiver's id with an old timestamp is refused on both
                // Update and Remove. The conflict holds the stored amount of 100.
                var stale = Waiver("V1", "I1", 999);
                stale.LWQuickReceiveId = added.LWQuickReceiveId;
                stale.DateTimeStamp = new DateTime(2000, 1, 1);
                var conflict = Assert.Throws<DataConflictWithObjectException>(() => repository.Update(stale));
                Assert.Equal(100, ((LienWaiverQuickReceive)conflict.DataObject).LienWaiverAmount);
                Assert.Throws<DataConflictWithObjectException>(() => repository.Remove(stale));

                // A separate handle fetches header 1 of the invoice file with true and holds it.
                // Add then throws DataException, and no waiver for I9 is written.
                var header = new GenericHeader<APIGeneral>(InvoiceFile, new DataFolder(folder.Path), 1, new APIGeneralDataMapper()) { Data = new APIGeneral() };
                Assert.True(header.FetchCurrent(true));
                Assert.Throws<System.Data.DataException>(() => repository.Add(Waiver("V1", "I9", 1)));
                Assert.Empty(repository.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I9"));
            }
        }

        [Fact]
        public void AQuickReceiveLienWaiverChangedByASecondSessionIsNotOverwritten()
        {
            using (var folder = new TestFolder())
            {
                APInvoiceRepository first = OpenInvoices(folder);
                APInvoiceRepository second = OpenInvoices(folder);
                first.Add(Waiver("V1", "I1", 100));
                // BackdateStamps runs between the add and both reads, so the second session's
                // saved 200 leaves the first session's copy out of date.
                folder.BackdateStamps();
                LienWaiverQuickReceive mine = first.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I1").Single();
                LienWaiverQuickReceive theirs = second.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I1").Single();
                theirs.LienWaiverAmount = 200;
                Assert.Equal(0, second.Update(theirs));
                mine.LienWaiverAmount = 300;

                var conflict = Assert.Throws<DataConflictWithObjectException>(() => first.Update(mine));
                // The first session's 300 is refused, and the conflict carries the 200 the second
                // session saved.
                Assert.Equal(200, ((LienWaiverQuickReceive)conflict.DataObject).LienWaiverAmount);
            }
        }

        [Fact]
        public void QuickReceiveLienWaiversOfAnotherVendorOnTheInvoiceAreLeftAlone()
        {
            using (var folder = new TestFolder())
            {
                APInvoiceRepository repository = OpenInvoices(folder);
                // Only a V2 waiver is stored on I1, so the V1 query finds nothing and the V1
                // removal must leave the V2 waiver in place.
                repository.Add(Waiver("V2", "I1", 100));

                Assert.Empty(repository.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I1"));
                repository.RemoveQuickReceiveLienWaiversByVendorInvoice("V1", "I1");
                Assert.Single(repository.GetQuickReceiveLienWaiversByVendorInvoice("V2", "I1"));
            }
        }

        [Fact]
        public void NothingIsReadWhileTheFileNumberIsZero()
        {
            using (var folder = new TestFolder())
            {
                // Settings, insurance, misc and quick receive rows are seeded into file 0. The
                // sessions below are opened on file 0 as well.
                folder.Header(0, 2, new APComplianceSettingsDataMapper(), new APComplianceSettings());
                folder.Insert(0, 9, new VendorInsuranceFlatDataMapper(), Insured("V1", "Acme Insurance"));
                folder.Insert(0, 22, new VendorMiscFlatDataMapper(), Misc("V1", "Permit"));
                folder.Insert(0, 13, new LienWaiverQuickReceiveDataMapper(), Waiver("V1", "I1", 100));
                var repository = Open(folder, 0);
                var invoices = new APInvoiceRepository();
                invoices.OpenSession(folder.Path, 0);
                var waiver = new LienWaiverQuickReceive();
                // Initialize on file 0 leaves the quick receive id at 0.
                invoices.Initialize(waiver);

                // On file 0, reads return null or empty, the lock is refused and Update gives -1,
                // despite the seeded rows.
                Assert.Null(repository.GetAPComplianceSettings());
                Assert.Null(repository.GetVendorInsuranceByVendor("V1"));
                Assert.Empty(repository.GetVendorComboItems());
                Assert.False(repository.LockVendor("V1"));
                Assert.Equal(-1, repository.Update(Insured("V1", "Other")));
                Assert.Empty(repository.GetVendorMiscByVendor("V1"));
                Assert.Empty(invoices.GetQuickReceiveLienWaiversByVendorInvoice("V1", "I1"));
                Assert.Equal(0, waiver.LWQuickReceiveId);
            }
        }

        /// <summary>
        /// Opens an AP master session, on file 6 unless a test passes another number, such as 0.
        /// </summary>
        private static APMasterRepository Open(TestFolder folder, int fileNum = APFile)
        {
            var repository = new APMasterRepository();
            repository.OpenSession(folder.Path, fileNum);
            return repository;
        }

        /// <summary>
        /// Opens an invoice session on file 8; the quick receive tests and the invoice header lock
        /// use this file.
        /// </summary>
        private static APInvoiceRepository OpenInvoices(TestFolder folder)
        {
            var repository = new APInvoiceRepository();
            repository.OpenSession(folder.Path, InvoiceFile);
            return repository;
        }

        /// <summary>
        /// A vendor with general liability cover.
        /// </summary>
        private static VendorInsuranceFlat Insured(string vendor, string company)
        {
            // Only the general liability columns are set, so a manager built from this record
            // holds one general liability item.
            return new VendorInsuranceFlat { Vendor = vendor, GLInsCompany = company, GLInsPolicyNumber = "GL-1" };
        }

        private static VendorMiscFlat Misc(string vendor, string complianceType)
        {
            // Sets the jurisdiction along with the type because the validator requires both.
            return new VendorMiscFlat { VMVendor = vendor, VMComplianceType = complianceType, VMJurisdiction = "CA" };
        }

        private static LienWaiverQuickReceive Waiver(string vendor, string invoice, double amount)
        {
            // No id is set, so Add or Initialize numbers the waiver from the invoice file.
            return new LienWaiverQuickReceive { PrimaryVendor = vendor, Invoice = invoice, LienWaiverAmount = amount };
        }
    }
}
