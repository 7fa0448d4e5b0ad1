/*
 * Tests the job compliance, certified report and secondary vendor parts of JCMasterRepository,
 * each against a fresh TestFolder. Each test opens one or more repository sessions on the folder's
 * path, seeds records through the repository or straight into the folder, and checks what the
 * queries return. Several tests open two sessions or a separate record handle on the same folder,
 * so that a save or a lock from one leaves the other's copy out of date or locked. Those refusals
 * surface as a DataConflictWithObjectException whose DataObject holds the stored record, or null
 * when the record is gone. A repository opened on file number 0 is checked to return nothing from
 * its reads and to leave the stored rows unchanged by its writes. Open and AssertStaleCopyRefused
 * are also called from LienWaiverTests.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class JobMiscTests
    {
        /// <summary>
        /// Opens a JC master session on the folder. File 1 is the default for these tests; the
        /// file-zero tests pass 0.
        /// </summary>
        internal static JCMasterRepository Open(TestFolder folder, int fileNum = 1)
        {
            var repository = new JCMasterRepository();
            repository.OpenSession(folder.Path, fileNum);
            return repository;
        }

        /// <summary>
        /// Two sessions read the record and the second saves a change, so the first one's copy is
        /// stale: its Update and Remove are refused with the stored record (and release the lock,
        /// so the second session can remove it), and its Update once the record is gone with none.
        /// </summary>
        internal static void AssertStaleCopyRefused<T>(TestFolder folder, Func<JCMasterRepository, T> read, Action<T> change,
            Func<JCMasterRepository, T, int> update, Action<JCMasterRepository, T> remove, Func<T, string> value)
        {
            // Both sessions are opened before BackdateStamps runs and before either one reads. The
            // second session's later save must leave the first session's copy out of date, and the
            // refused calls below depend on that.
            JCMasterRepository first = Open(folder), second = Open(folder);
            folder.BackdateStamps();
            T stale = read(first), saved = read(second);
            change(saved);
            Assert.Equal(0, update(second, saved));

            // The stale Update throws, and its DataObject is the record as now stored, so its
            // value equals what the second session saved rather than the stale copy's value.
            Assert.Equal(value(saved), value((T)Assert.Throws<DataConflictWithObjectException>(() => update(first, stale)).DataObject));
            // Remove of the stale copy is refused the same way, with the stored record attached,
            // and the record stays in place.
            Assert.Equal(value(saved), value((T)Assert.Throws<DataConflictWithObjectException>(() => remove(first, stale)).DataObject));
            // This removal by the second session succeeds only if the first session's refused
            // calls left no lock behind. The null read confirms the record is gone.
            remove(second, saved);
            Assert.Null(read(second));
            // Once the record no longer exists, Update of the stale copy still throws, but the
            // conflict carries no stored record.
            Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => update(first, stale)).DataObject);
        }

        /// <summary>
        /// Sets only the three key fields, then calls Initialize before Add, the order these tests
        /// follow. The returned object keeps the compliance id that later Update, Remove and lock
        /// calls use.
        /// </summary>
        private static JobMisc Add(JCMasterRepository repository, string job, string vendor, string type)
        {
            var jm = new JobMisc { Job = job, Vendor = vendor, ComplianceType = type };
            repository.Initialize(jm);
            repository.Add(jm);
            return jm;
        }

        [Fact]
        public void JobMiscIsAddedListedUpdatedAndRemoved()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository repository = Open(folder);
                var jm = new JobMisc { Job = "J1", Vendor = "V1", ComplianceType = "Permit", Received = true, DateReceived = new DateTime(2024, 5, 1) };
                // The validator accepts this fully filled record before it is stored.
                Assert.True(new JobMiscValidator().IsValid(jm));
                repository.Initialize(jm);
                repository.Add(jm);
                Add(repository, "J1", "V2", "Bond");
                Add(repository, "J2", "V1", "Permit");

                // J1 lists its vendors as V1 then V2. The primary vendor query crosses jobs and
                // returns J1 then J2 for V1.
                Assert.Equal(new[] { "V1", "V2" }, repository.GetAllJobMiscByJob("J1").Select(m => m.Vendor));
                Assert.Equal(new[] { "Bond" }, repository.GetAllJobMiscByJobVendor("J1", "V2").Select(m => m.ComplianceType));
                Assert.Equal(new[] { "J1", "J2" }, repository.GetAllJobMiscByPrimaryVendor("V1").Select(m => m.Job));

                jm.Description = "Renewed";
                // A successful Update returns 0. The re-read below confirms the description
                // reached the store.
                Assert.Equal(0, repository.Update(jm));
                Assert.Equal("Renewed", repository.GetAllJobMiscByJobVendor("J1", "V1").Single().Description);
                repository.Remove(jm);
                // After the removal, only the J2 record is left for vendor V1.
                Assert.Equal(new[] { "J2" }, repository.GetAllJobMiscByPrimaryVendor("V1").Select(m => m.Job));
            }
        }

        [Fact]
        public void StaleJobMiscIsRefusedWithTheStoredRecord()
        {
            using (var folder = new TestFolder())
            {
                Add(Open(folder), "J1", "V1", "Permit");

                // SingleOrDefault yields null once the record is deleted, which the Assert.Null
                // check in AssertStaleCopyRefused needs.
                AssertStaleCopyRefused<IJobMisc>(folder, r => r.GetAllJobMiscByJob("J1").SingleOrDefault(), jm => jm.Description = "Renewed",
                    (r, jm) => r.Update(jm), (r, jm) => r.Remove(jm), jm => jm.Description);
            }
        }

        [Fact]
        public void JobMiscLockedByAnotherSessionIsNeitherUpdatedNorRemoved()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository repository = Open(folder);
                JobMisc jm = Add(repository, "J1", "V1", "Permit");
                // A record handle opened directly on the data folder, outside any repository,
                // locks the record. Only the compliance id is set in its Data, and that id is
                // enough to find the record.
                var other = new GenericRecord<JobMisc>(1, new DataFolder(folder.Path), JobMiscDataMapper.RecordId, new JobMiscDataMapper());
                other.Data = new JobMisc { JobMiscComplianceId = jm.JobMiscComplianceId };
                Assert.True(other.LockRecord());

                // Against another session's lock, Update throws with a null DataObject, unlike the
                // stale case, which attaches the stored record.
                Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => repository.Update(jm)).DataObject);
                // Remove does not throw here, but the record stays, as the Single check shows.
                repository.Remove(jm);
                Assert.Single(repository.GetAllJobMiscByJob("J1"));
            }
        }

        [Fact]
        public void FileNumberZeroReadsAndWritesNothing()
        {
            using (var folder = new TestFolder())
            {
                // The rows are written straight into file 0, and the control header's last-used
                // counters are set to 5. A repository on file 0 must still ignore these rows and
                // must not number new records from that header.
                folder.Header(0, JCProcessingControlsDataMapper.SingleRecordNumber, new JCProcessingControlsDataMapper(),
                    new JCProcessingControls { LastJobMiscCompliance = 5, LastCertifiedReport = 5, LastSecondaryVendor = 5 });
                JobMisc jm = folder.Insert(0, JobMiscDataMapper.RecordId, new JobMiscDataMapper(), new JobMisc { JobMiscComplianceId = 1, Job = "J1", Vendor = "V1" });
                CertifiedReport cr = folder.Insert(0, CertifiedReportDataMapper.RecordId, new CertifiedReportDataMapper(),
                    new CertifiedReport { CertifiedReportId = 1, Job = "J1", PrimaryVendor = "V1", Commitment = "C1", Final = true });
                JCSecondaryVendor sv = folder.Insert(0, JCSecondaryVendorDataMapper.RecordId, new JCSecondaryVendorDataMapper(),
                    new JCSecondaryVendor { SecondaryVendorId = 1, PrimaryVendor = "V1", Commitment = "C1" });
                folder.Insert(0, CommitmentItemLookupDataMapper.RecordId, new CommitmentItemLookupDataMapper(), new CommitmentItemLookup { Commitment = "C1", Job = "J1" });
                var repository = new JCMasterRepository();
                repository.OpenSession(folder.Path, 0);

                // Every job misc query comes back empty, even though matching rows exist in file
                // 0.
                Assert.Empty(repository.GetAllJobMiscByJob("J1").Concat(repository.GetAllJobMiscByJobVendor("J1", "V1")).Concat(repository.GetAllJobMiscByPrimaryVendor("V1")));
                Assert.Empty(repository.GetAllCertifiedReportsByJob("J1").Concat(repository.GetAllCertifiedReportsByJobVendor("J1", "V1"))
                    .Concat(repository.GetAllCertifiedReportsByJobVendorFinal("J1", "V1", true)).Concat(repository.GetAllCertifiedReportsByJobCompliant("J1", false))
                    .Concat(repository.GetAllCertifiedReportsByJobVendorCompliant("J1", "V1", false)).Concat(repository.GetAllCertifiedReportsByPrimaryVendor("V1"))
                    .Concat(repository.GetAllCertifiedReportsByCommitment("C1")));
                Assert.Empty(repository.GetSecondaryVendors("C1").Concat(repository.GetSecondaryVendorsForJob("J1"))
                    .Concat(repository.GetSecondaryVendorsForPrimary("V1")).Concat(repository.GetSecondaryVendorsForJobAndVendor("J1", "V1")));
                Assert.Null(repository.GetSecondaryVendor(1));

                var newJM = new JobMisc();
                var newCR = new CertifiedReport();
                var newSV = new JCSecondaryVendor();
                repository.Initialize(newJM);
                repository.Initialize(newCR);
                repository.Initialize(newSV);
                // On file 0, Initialize leaves all three ids at 0 instead of taking 6 from the
                // header counters.
                Assert.Equal(new double[] { 0, 0, 0 }, new[] { newJM.JobMiscComplianceId, newCR.CertifiedReportId, newSV.SecondaryVendorId });
                repository.Add(new JobMisc { JobMiscComplianceId = 2 });
                repository.Add(new CertifiedReport { CertifiedReportId = 2 });
                repository.Add(new JCSecondaryVendor { SecondaryVendorId = 2 });
                repository.CreateCertifiedReport(new CertifiedReport());
                // On file 0, Update returns -1 for each record type.
                Assert.Equal(-1, repository.Update(jm));
                Assert.Equal(-1, repository.Update(cr));
                Assert.Equal(-1, repository.Update(sv));
                repository.Remove(jm);
                repository.Remove(cr);
                repository.Remove(sv);

                // A fresh DataFolder counts the rows of each record type in file 0. Each still
                // holds only its one seeded row, so the Add, CreateCertifiedReport and Remove
                // calls above wrote nothing.
                var session = new DataFolder(folder.Path);
                Assert.Equal(new[] { 1, 1, 1 }, new[] { JobMiscDataMapper.RecordId, CertifiedReportDataMapper.RecordId, JCSecondaryVendorDataMapper.RecordId }
                    .Select(record => new XioRecord(session, 0, record, new XioDictionary(session, 0)).NumRecords));
            }
        }

        /// <summary>CancelEdit after a CopyData inside the edit restores the object's own values.</summary>
        [Fact]
        public void CancelEditAfterCopyDataRestoresTheObjectsOwnValues()
        {
            // For each editable type: BeginEdit, then CopyData from a source holding V2, then
            // CancelEdit must bring back V1. Each line checks the vendor field of its own type.
            AssertCancelRestoresOwnValue(new JobMisc { Vendor = "V1" }, new JobMisc { Vendor = "V2" }, (t, s) => t.CopyData(s), o => o.Vendor);
            AssertCancelRestoresOwnValue(new VendorMiscFlat { VMVendor = "V1" }, new VendorMiscFlat { VMVendor = "V2" }, (t, s) => t.CopyData(s), o => o.VMVendor);
            AssertCancelRestoresOwnValue(new VendorInsurance { Vendor = "V1" }, new VendorInsurance { Vendor = "V2" }, (t, s) => t.CopyData(s), o => o.Vendor);
            AssertCancelRestoresOwnValue(new CertifiedReport { PrimaryVendor = "V1" }, new CertifiedReport { PrimaryVendor = "V2" }, (t, s) => t.CopyData(s), o => o.PrimaryVendor);
            AssertCancelRestoresOwnValue(new JCSecondaryVendor { PrimaryVendor = "V1" }, new JCSecondaryVendor { PrimaryVendor = "V2" }, (t, s) => t.CopyData(s), o => o.PrimaryVendor);
            AssertCancelRestoresOwnValue(new LienWaiverCompliance { PrimaryVendor = "V1" }, new LienWaiverCompliance { PrimaryVendor = "V2" }, (t, s) => t.CopyData(s), o => o.PrimaryVendor);
            AssertCancelRestoresOwnValue(new CommitmentInsurance { Vendor = "V1" }, new CommitmentInsurance { Vendor = "V2" }, (t, s) => t.CopyData(s), o => o.Vendor);
        }

        /// <summary>
        /// The expected values are fixed, so the target must start with V1 and the source must hold
        /// V2.
        /// </summary>
        private static void AssertCancelRestoresOwnValue<T>(T target, T source, Action<T, T> copy, Func<T, string> value) where T : IEditableObject
        {
            target.BeginEdit();
            copy(target, source);
            Assert.Equal("V2", value(target));
            target.CancelEdit();
            Assert.Equal("V1", value(target));
        }
    }
}
