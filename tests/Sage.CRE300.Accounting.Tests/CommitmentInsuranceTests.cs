/*
 * Checks the commitment insurance manager and the repository against a temporary folder of text
 * records. Each test writes rows through Write and opens one or more repositories on the same
 * folder with JobMiscTests.Open. It then checks what the manager lists, what the repository
 * stores, and which exception or return code each edit gives. One stored row per commitment holds
 * several kinds of insurance, so an edit made through one kind shows up on the others. When two
 * sessions work on the same row, its stamp decides whose edit is accepted.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class CommitmentInsuranceTests
    {
        /// <summary>
        /// Shorthand for the general liability kind, used to pick that entry out of a manager's
        /// list.
        /// </summary>
        private const CommitmentInsurance.CommitmentInsuranceType Liability = CommitmentInsurance.CommitmentInsuranceType.GeneralLiability;

        /// <summary>
        /// Writes a commitment item of the job and an insurance row of its commitment.
        /// </summary>
        private static CommitmentInsuranceFlat Write(TestFolder folder, string job, string commitment, Action<CommitmentInsuranceFlat> fill)
        {
            // Each call writes item 1 of the commitment on the job beside the insurance row, so
            // the commitment appears among the job's items; both records go to file number 1.
            folder.Insert(1, CommitmentItemLookupDataMapper.RecordId, new CommitmentItemLookupDataMapper(),
                new CommitmentItemLookup { Commitment = commitment, ItemNumber = 1, Job = job });
            var flat = new CommitmentInsuranceFlat { Commitment = commitment, Vendor = "V1", Job = job };
            // fill runs after the keys are set, so a caller can add companies, notes or links
            // without repeating commitment, vendor and job.
            fill(flat);
            return folder.Insert(1, CommitmentInsuranceFlatDataMapper.RecordId, new CommitmentInsuranceFlatDataMapper(), flat);
        }

        /// <summary>
        /// Lists the manager's entries as commitment and kind in the manager's order, so one string
        /// comparison checks both which kinds exist and their order.
        /// </summary>
        private static string Kinds(CommitmentInsuranceMgr manager)
        {
            return string.Join(", ", manager.CommitmentInsurances.Select(i => i.Commitment + " " + i.Type));
        }

        [Fact]
        public void InsuranceOfAJobIsSplitByKindAndKeptThroughItsManager()
        {
            using (var folder = new TestFolder())
            {
                // This one C1 row has two companies and so yields two entries; its link and notes
                // feed the attachment string checked below.
                Write(folder, "J1", "C1", f => { f.WorkersCompCompany = "Acme"; f.GeneralLiabilityCompany = "Shield"; f.Notes = "call first"; f.Links = new ArrayList { "cert.pdf" }; });
                // C0 gets an item but no insurance row, and C1 gets a second item; the listing
                // below shows that neither adds an entry.
                folder.Insert(1, CommitmentItemLookupDataMapper.RecordId, new CommitmentItemLookupDataMapper(), new CommitmentItemLookup { Commitment = "C0", ItemNumber = 1, Job = "J1" });
                folder.Insert(1, CommitmentItemLookupDataMapper.RecordId, new CommitmentItemLookupDataMapper(), new CommitmentItemLookup { Commitment = "C1", ItemNumber = 2, Job = "J1" });
                Write(folder, "J1", "C2", f => f.AutomobileCompany = "Road");
                // C3 is on job J2, so it must not appear in J1's list.
                Write(folder, "J2", "C3", f => f.GeneralLiabilityCompany = "Other");
                JCMasterRepository repository = JobMiscTests.Open(folder);
                var validator = new CommitmentInsuranceValidator();

                CommitmentInsuranceMgr manager = repository.GetCommitmentInsuranceForJob("J1");
                // Within C1, workers' comp comes before general liability, and C2's single
                // automobile company gives one entry.
                Assert.Equal("C1 WorkersComp, C1 GeneralLiability, C2 Automobile", Kinds(manager));
                // Links and notes come back as one string: the link, then a double bar, then the
                // notes.
                Assert.Equal("cert.pdf||call first", manager.GetCommitmentAttachments("C1"));

                var added = new CommitmentInsurance { Received = true };
                // After Initialize the entry still lacks a commitment and, because it is marked
                // received, a received date, so the validator gives exactly these two messages in
                // this order.
                manager.Initialize(added);
                Assert.Equal(new[] { "Commitment cannot be empty.", "The received date must be a valid date." }, validator.GetErrorList(added));
                added.Commitment = "C2";
                added.Company = "Shield";
                added.Policy = "P-9";
                added.ReceivedBy = "kim";
                added.ReceivedDate = new DateTime(2024, 5, 1);
                Assert.True(validator.IsValid(added));
                // Type is not set here, yet the entry lists as C2 GeneralLiability below, beside
                // C2's automobile entry.
                manager.Add(added);

                CommitmentInsurance liability = manager.CommitmentInsurances.Single(i => i.Commitment == "C1" && i.Type == Liability);
                CommitmentInsurance workers = manager.CommitmentInsurances.First();
                liability.Limit = 5000;
                liability.Attachments = "cert.pdf|cover.pdf||call first";
                // Attachments sit on the commitment's one row, so after this update C1's workers'
                // comp entry reports the same string.
                manager.Update(liability);
                Assert.Equal(liability.Attachments, workers.Attachments);
                // Removing workers' comp clears that kind on C1's row while its general liability
                // stays, as the reads below show.
                manager.Remove(workers);

                ICommitmentInsuranceFlat c1 = repository.GetCommitmentInsuranceByCommitment("C1");
                ICommitmentInsuranceFlat c2 = repository.GetCommitmentInsuranceByCommitment("C2");
                Assert.Equal("C1 GeneralLiability, C2 Automobile, C2 GeneralLiability", Kinds(manager));
                // The limit of 5000 reaches the row's general liability limit,
                // HasWorkersCompInsurance is false, and the attachment string with two links comes
                // back unchanged.
                Assert.Equal(new object[] { 5000.0, false, "cert.pdf|cover.pdf||call first" }, new object[] { c1.GeneralLiabilityLimit, c1.HasWorkersCompInsurance(), manager.GetCommitmentAttachments("C1") });
                // Adding to C2 wrote its general liability company beside the existing automobile
                // one, and the added entry carries the row's new stamp.
                Assert.Equal(new object[] { "Shield", "Road", c2.DateTimeStamp }, new object[] { c2.GeneralLiabilityCompany, c2.AutomobileCompany, added.DateTimeStamp });

                // A kind removed earlier can be added again with a fresh entry.
                manager.Add(new CommitmentInsurance { Commitment = "C1", Type = workers.Type, Company = "Acme" });
                Assert.True(repository.GetCommitmentInsuranceByCommitment("C1").HasWorkersCompInsurance());
            }
        }

        [Fact]
        public void AChangeBySomeoneElseIsReportedWithTheStoredCertificateUntilRefreshed()
        {
            using (var folder = new TestFolder())
            {
                Write(folder, "J1", "C1", f => { f.GeneralLiabilityCompany = "Shield"; f.GeneralLiabilityLimit = 1000; });
                JCMasterRepository repository = JobMiscTests.Open(folder);
                CommitmentInsuranceMgr manager = repository.GetCommitmentInsuranceForJob("J1");
                // A second repository on the same folder changes the stored row while the manager
                // still holds its earlier copy.
                JCMasterRepository other = JobMiscTests.Open(folder);
                ICommitmentInsuranceFlat changed = other.GetCommitmentInsuranceByCommitment("C1");
                changed.GeneralLiabilityLimit = 2000;
                other.Update(changed);
                CommitmentInsurance liability = manager.CommitmentInsurances.Single();
                liability.Policy = "P-2";

                // The conflict carries the stored row as a CommitmentInsurance, so the caller sees
                // the other session's limit of 2000.
                var conflict = Assert.Throws<DataConflictWithObjectException>(() => manager.Update(liability));
                var stored = (CommitmentInsurance)conflict.DataObject;
                Assert.Equal("Data Conflict:  Commitment C1 has changed.", conflict.Message);
                Assert.Equal(2000, stored.Limit);
                // Removal of the same out-of-date entry is refused as well.
                Assert.Throws<DataConflictWithObjectException>(() => manager.Remove(liability));

                // After refreshing from the stored entry, the retried update goes through and the
                // new policy reaches the row.
                manager.RefreshOriginalCommitmentInsurance(stored, true);
                manager.Update(liability);

                Assert.Equal("P-2", repository.GetCommitmentInsuranceByCommitment("C1").GeneralLiabilityPolicy);
            }
        }

        [Fact]
        public void ASecondCertificateOfAKindIsRefusedAndAGoneCommitmentIsReported()
        {
            using (var folder = new TestFolder())
            {
                Write(folder, "J1", "C1", f => f.GeneralLiabilityCompany = "Shield");
                CommitmentInsuranceMgr manager = JobMiscTests.Open(folder).GetCommitmentInsuranceForJob("J1");
                // C1 already has a general liability company, so a second one of the same kind is
                // refused.
                var second = new CommitmentInsurance { Commitment = "C1", Type = Liability, Company = "Other" };

                Assert.Throws<ConstraintException>(() => manager.Add(second));
                // The refused entry was never listed, as Single below shows, and removing it
                // leaves the stored company as it was.
                manager.Remove(second);
                Assert.Equal("Shield", JobMiscTests.Open(folder).GetCommitmentInsuranceByCommitment("C1").GeneralLiabilityCompany);

                // Deleting the file of insurance rows leaves C1's row gone while the manager still
                // lists its entry.
                File.Delete(Path.Combine(folder.Path, "1-" + CommitmentInsuranceFlatDataMapper.RecordId + ".txt"));
                CommitmentInsurance liability = manager.CommitmentInsurances.Single();
                // With the row gone, the conflict has no stored object to return.
                Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => manager.Update(liability)).DataObject);
                // Adding now fails with a plain DataException instead of the constraint error.
                Assert.Throws<DataException>(() => manager.Add(second));
                // Removing against the missing row still leaves one entry in the manager's list.
                manager.Remove(liability);
                Assert.Single(manager.CommitmentInsurances);
            }
        }

        [Fact]
        public void AStaleStampIsRefusedAndLeavesTheRecordFreeForASecondSession()
        {
            using (var folder = new TestFolder())
            {
                Write(folder, "J1", "C1", f => { });
                // Backdating the stored stamps makes the stamp written by second's update differ
                // from the one both sessions read.
                folder.BackdateStamps();
                JCMasterRepository first = JobMiscTests.Open(folder);
                JCMasterRepository second = JobMiscTests.Open(folder);
                ICommitmentInsuranceFlat stale = first.GetCommitmentInsuranceByCommitment("C1");
                ICommitmentInsuranceFlat current = second.GetCommitmentInsuranceByCommitment("C1");
                current.UmbrellaLimit = 100;
                Assert.Equal(0, second.Update(current));

                stale.UmbrellaLimit = 200;
                // first still holds the old stamp, so its update is refused with a DataException.
                Assert.Equal("Data Conflict:  Commitment C1 has changed.", Assert.Throws<DataException>(() => first.Update(stale)).Message);
                current.UmbrellaLimit = 300;
                // The refused update held nothing, so second can write again and gets 0.
                Assert.Equal(0, second.Update(current));

                // held fetches the row in first's data folder; after that, second's update returns
                // -1 and the stored limit stays 300.
                var held = new GenericRecord<CommitmentInsuranceFlat>(1, first.GetDataFolder(), CommitmentInsuranceFlatDataMapper.RecordId,
                    new CommitmentInsuranceFlatDataMapper()) { Data = new CommitmentInsuranceFlat { Commitment = "C1" } };
                Assert.True(held.FetchEQ(0, true));
                current.UmbrellaLimit = 400;
                Assert.Equal(-1, second.Update(current));
                Assert.Equal(300, first.GetCommitmentInsuranceByCommitment("C1").UmbrellaLimit);

                // Reopened on file number 0, first reads no row and its update returns -1.
                first.OpenSession(folder.Path, 0);
                Assert.Null(first.GetCommitmentInsuranceByCommitment("C1"));
                Assert.Equal(-1, first.Update(current));
            }
        }
    }
}
