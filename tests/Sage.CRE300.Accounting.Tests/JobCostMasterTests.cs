/*
 * Checks how the job-cost repository reads and writes job, compliance, commitment and commitment
 * item records, held as text files in a temporary folder. Records go in either as tab-separated
 * lines through WriteLines or through data mappers via TestFolder, and each test opens
 * repositories with JobMiscTests.Open. The tests pin down the results for unknown keys and the
 * return codes of writes: 0 when accepted, -1 when refused. They also cover the conflict
 * exceptions that two sessions raise against each other. A repository opened on file number 0
 * reads and writes nothing.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class JobCostMasterTests
    {
        /// <summary>
        /// The record file number that every repository here opens, except in the file-zero test;
        /// it also starts each record file's name.
        /// </summary>
        private const int JobCostFile = 1;

        /// <summary>
        /// Writes the record file named file number, dash, record number, with one record per line
        /// as tab-separated NAME=Type:value fields, replacing any file of that name.
        /// </summary>
        private static void WriteLines(TestFolder folder, int recordNum, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(folder.Path, JobCostFile + "-" + recordNum + ".txt"), lines);
        }

        private static JobCompliance InsertCompliance(TestFolder folder, string job, short dayOfWeekEnd)
        {
            // Jurisdiction is always CA, so a test that changes it can tell the stored record by
            // NV.
            return folder.Insert(JobCostFile, JobComplianceDataMapper.RecordId, new JobComplianceDataMapper(),
                new JobCompliance { Job = job, Jurisdiction = "CA", DayofWeekEndCertRpt = dayOfWeekEnd });
        }

        /// <summary>
        /// Locks a record in the repository's own session, as a caller holding it for an edit does.
        /// </summary>
        private static bool Lock<T>(JCMasterRepository repository, int recordNum, IDataMapper mapper, T data)
        {
            // The lock is taken through a record on the repository's own data folder, so it keeps
            // out only another session, as the second-session test shows.
            return new GenericRecord<T>(JobCostFile, repository.GetDataFolder(), recordNum, mapper) { Data = data }.LockRecord();
        }

        /// <summary>
        /// Items of three commitments: C2 has three items on two jobs, C1 and C3 lie beside it.
        /// </summary>
        private static void InsertItems(TestFolder folder)
        {
            var mapper = new CommitmentItemDetailDataMapper();
            foreach (var item in new[] { Tuple.Create("C1", 1, "J1"), Tuple.Create("C2", 1, "J2"), Tuple.Create("C2", 2, "J1"), Tuple.Create("C2", 3, "J2"), Tuple.Create("C3", 1, "J3") })
            {
                // Description is commitment/item and Amount is 100 times the item number, so item
                // 3 of C2 has 300.
                folder.Insert(JobCostFile, CommitmentItemDetailDataMapper.RecordId, mapper, new CommitmentItemDetail
                {
                    Commitment = item.Item1, ItemNumber = (ushort)item.Item2, Job = item.Item3, Description = item.Item1 + "/" + item.Item2, Amount = 100 * item.Item2
                });
            }
        }

        [Fact]
        public void JobPickListLeavesOutClosedJobsAndStatusIsTold()
        {
            using (var folder = new TestFolder())
            {
                // By the assertions below, status 2 counts as in progress, 3 as closed and 1 as
                // neither.
                WriteLines(folder, JCMasterDefs.JobRecordNum,
                    "JOB=String:J1\tJDESC=String:Main office\tJSTATUS=Int16:2",
                    "JOB=String:J2\tJDESC=String:Old warehouse\tJSTATUS=Int16:3",
                    "JOB=String:J3\tJDESC=String:Bid\tJSTATUS=Int16:1");
                var repository = JobMiscTests.Open(folder, JobCostFile);

                // Closed J2 is left out of the pick list but is still found by direct lookup.
                Assert.Equal(new[] { "J1", "J3" }, repository.GetAllJobComboItems().Select(j => j.Job));
                Assert.Equal("Old warehouse", repository.GetJobComboItemByJob("J2").Description);
                Assert.Null(repository.GetJobComboItemByJob("NONE"));
                Assert.True(repository.JobIsInProgress("J1"));
                Assert.False(repository.JobIsInProgress("J3"));
                // An unknown job is neither in progress nor closed.
                Assert.False(repository.JobIsInProgress("NONE"));
                Assert.True(repository.JobIsClosed("J2"));
                Assert.False(repository.JobIsClosed("J1"));
                Assert.False(repository.JobIsClosed("NONE"));
            }
        }

        [Fact]
        public void JobTotalsAreRead()
        {
            using (var folder = new TestFolder())
            {
                folder.Insert(JobCostFile, JobDetailDataMapper.RecordId, new JobDetailDataMapper(), new JobDetail { Job = "J1", JTDWorkBilled = 1000.5, JTDDollarsPaid = 250 });
                var repository = JobMiscTests.Open(folder, JobCostFile);

                IJobDetail detail = repository.GetJobDetail("J1");

                Assert.Equal(1000.5, detail.JTDWorkBilled);
                Assert.Equal(250, detail.JTDDollarsPaid);
                // An unknown job gives null, not empty totals.
                Assert.Null(repository.GetJobDetail("NONE"));
            }
        }

        [Fact]
        public void JobComplianceIsReadUpdatedAndRemoved()
        {
            using (var folder = new TestFolder())
            {
                // The stored day value 7 is read back as DayOfWeek.Saturday, whose enum value is
                // 6.
                InsertCompliance(folder, "J1", 7);
                // The cost controls header sets the flag that GetJCProhibClosedJob reads.
                folder.Header(JobCostFile, JCCostControlsDataMapper.RecordId, new JCCostControlsDataMapper(), new JCCostControls { ProbhibClosedJob = true });
                var repository = JobMiscTests.Open(folder, JobCostFile);

                IJobCompliance compliance = repository.GetJobCompliance("J1");
                Assert.Equal("CA", compliance.Jurisdiction);
                Assert.Equal(DayOfWeek.Saturday, repository.GetDayOfWeekEndForCertifiedReports("J1"));
                Assert.True(repository.GetJCProhibClosedJob());

                compliance.Jurisdiction = "NV";
                Assert.Equal(0, repository.Update(compliance));
                Assert.Equal("NV", repository.GetJobCompliance("J1").Jurisdiction);

                repository.Remove(compliance);
                Assert.Null(repository.GetJobCompliance("J1"));
            }
        }

        [Fact]
        public void JobComplianceWithAStaleStampIsRefusedWithTheStoredRecord()
        {
            using (var folder = new TestFolder())
            {
                InsertCompliance(folder, "J1", 2);
                // Backdating makes first's coming update leave a stamp unlike the one second read.
                folder.BackdateStamps();
                var first = JobMiscTests.Open(folder, JobCostFile);
                var second = JobMiscTests.Open(folder, JobCostFile);
                IJobCompliance current = first.GetJobCompliance("J1");
                IJobCompliance stale = second.GetJobCompliance("J1");
                current.Jurisdiction = "NV";
                Assert.Equal(0, first.Update(current));

                // second read before first's update, so both its update and its removal are
                // refused with the stored NV record attached.
                var conflict = Assert.Throws<DataConflictWithObjectException>(() => second.Update(stale));
                Assert.Equal("NV", ((IJobCompliance)conflict.DataObject).Jurisdiction);
                conflict = Assert.Throws<DataConflictWithObjectException>(() => second.Remove(stale));
                Assert.Equal("NV", ((IJobCompliance)conflict.DataObject).Jurisdiction);

                // The refused session let go of the record, so the first one can remove it.
                first.Remove(current);
                Assert.Null(first.GetJobCompliance("J1"));
                // Once the record is gone, the conflict carries no stored object.
                Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => second.Update(stale)).DataObject);
                // Removing a record that is gone already is no error.
                second.Remove(stale);
            }
        }

        [Fact]
        public void ASecondSessionIsRefusedWhatTheFirstHoldsLocked()
        {
            using (var folder = new TestFolder())
            {
                InsertCompliance(folder, "J1", 2);
                WriteLines(folder, JCMasterDefs.CommitmentRecordNum, "SUB=String:C1\tSVENDOR=String:V1");
                var first = JobMiscTests.Open(folder, JobCostFile);
                var second = JobMiscTests.Open(folder, JobCostFile);
                // second reads before first takes its locks, so its copy is current.
                IJobCompliance compliance = second.GetJobCompliance("J1");
                var date = new DateTime(2024, 4, 5);
                // first locks the compliance record and the commitment record in its own session.
                Assert.True(Lock(first, JobComplianceDataMapper.RecordId, new JobComplianceDataMapper(), new JobCompliance { Job = "J1" }));
                Assert.True(Lock(first, CommitmentComboItemDataMapper.RecordId, new CommitmentComboItemDataMapper(), new CommitmentComboItem { Commitment = "C1" }));

                // A locked record gives a conflict with no stored object, unlike a stale one.
                Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => second.Update(compliance)).DataObject);
                // Removing a locked record throws nothing and does nothing; the record stays.
                second.Remove(compliance);
                Assert.NotNull(second.GetJobCompliance("J1"));
                // A locked commitment makes the date update return -1.
                Assert.Equal(-1, second.UpdateLastCertifiedReportGenDate("C1", date));

                // The lock holder's own update goes through, and second's next update then
                // succeeds, so the commitment is no longer blocked.
                Assert.Equal(0, first.UpdateLastCertifiedReportGenDate("C1", date));
                Assert.Equal(0, second.UpdateLastCertifiedReportGenDate("C1", date.AddDays(1)));
                Assert.Equal(date.AddDays(1), first.GetLastCertifiedReportGenDate("C1"));
            }
        }

        [Fact]
        public void DayOfWeekEndFallsBackToFriday()
        {
            using (var folder = new TestFolder())
            {
                // Day values 0 and 8, like a job with no compliance record, give Friday.
                InsertCompliance(folder, "J0", 0);
                InsertCompliance(folder, "J8", 8);
                var repository = JobMiscTests.Open(folder, JobCostFile);

                Assert.Equal(DayOfWeek.Friday, repository.GetDayOfWeekEndForCertifiedReports("J0"));
                Assert.Equal(DayOfWeek.Friday, repository.GetDayOfWeekEndForCertifiedReports("J8"));
                Assert.Equal(DayOfWeek.Friday, repository.GetDayOfWeekEndForCertifiedReports("NONE"));
            }
        }

        [Fact]
        public void CommitmentFactsAreReadAndTheGenerationDateUpdated()
        {
            using (var folder = new TestFolder())
            {
                // C1 has every field filled; C2 has a DBNull start date and is closed.
                WriteLines(folder, JCMasterDefs.CommitmentRecordNum,
                    "SUB=String:C1\tSDESC=String:Framing\tSVENDOR=String:V1\tSJOB=String:J1\tSACTSD=DateTime:2024-01-15\tSACTCD=DateTime:2024-06-30\tSCRLGDT=DateTime:2024-03-01\tSAMT=Double:5000\tSAPPRCO=Double:250\tSCLOSED=Boolean:False",
                    "SUB=String:C2\tSVENDOR=String:V2\tSACTSD=DBNull:\tSCLOSED=Boolean:True");
                var repository = JobMiscTests.Open(folder, JobCostFile);

                ICommitment detail = repository.GetCommitmentDetail("C1");
                Assert.Equal("J1", detail.Job);
                Assert.Equal(250, detail.ApprovedCOAmount);
                Assert.Equal("V1", repository.GetVendorOnCommitment("C1"));
                Assert.Equal("V2", repository.GetPrimaryVendor("C2"));
                Assert.Equal(new DateTime(2024, 1, 15), repository.GetCommitmentStart("C1"));
                // A DBNull start date reads as null.
                Assert.Null(repository.GetCommitmentStart("C2"));
                Assert.Equal(new DateTime(2024, 6, 30), repository.GetCommitmentCompletionDate("C1"));
                Assert.Equal(new DateTime(2024, 3, 1), repository.GetLastCertifiedReportGenDate("C1"));

                Assert.Equal(0, repository.UpdateLastCertifiedReportGenDate("C1", new DateTime(2024, 4, 5)));
                Assert.Equal(new DateTime(2024, 4, 5), repository.GetLastCertifiedReportGenDate("C1"));
                // Writing the generation date leaves the start date as it was.
                Assert.Equal(new DateTime(2024, 1, 15), repository.GetCommitmentStart("C1"));
                Assert.False(repository.CommitmentIsClosed("C1"));
                Assert.True(repository.CommitmentIsClosed("C2"));

                // An unknown commitment counts as closed, while lookups of it give null and its
                // date update gives -1.
                Assert.True(repository.CommitmentIsClosed("NONE"));
                Assert.Null(repository.GetCommitmentDetail("NONE"));
                Assert.Null(repository.GetPrimaryVendor("NONE"));
                Assert.Equal(-1, repository.UpdateLastCertifiedReportGenDate("NONE", new DateTime(2024, 4, 5)));
            }
        }

        [Fact]
        public void CommitmentPickListsFollowVendorAndJob()
        {
            using (var folder = new TestFolder())
            {
                var mapper = new CommitmentComboItemDataMapper();
                folder.Insert(JobCostFile, CommitmentComboItemDataMapper.RecordId, mapper, new CommitmentComboItem { Commitment = "C1", Description = "Framing", Vendor = "V1" });
                folder.Insert(JobCostFile, CommitmentComboItemDataMapper.RecordId, mapper, new CommitmentComboItem { Commitment = "C2", Description = "Drywall", Vendor = "V2" });
                folder.Insert(JobCostFile, CommitmentComboItemDataMapper.RecordId, mapper, new CommitmentComboItem { Commitment = "C3", Description = "Roofing", Vendor = "V1" });
                // The items tie commitments to jobs for the job-based lists, since the combo items
                // carry only vendors.
                InsertItems(folder);
                var repository = JobMiscTests.Open(folder, JobCostFile);

                Assert.Equal("Roofing", repository.GetCommitmentComboItemByCommitment("C3").Description);
                Assert.Null(repository.GetCommitmentComboItemByCommitment("NONE"));
                Assert.Equal(new[] { "C1", "C3" }, repository.GetAllCommitmentComboItemsForVendor("V1").Select(c => c.Commitment));
                // C3 belongs to V1, but its only item lies on J3, so only C1 remains.
                Assert.Equal(new[] { "C1" }, repository.GetAllCommitmentComboItemsForJobAndVendor("J1", "V1").Select(c => c.Commitment));
                // C2 qualifies through its item 2 on J1, though its other items are on J2.
                Assert.Equal(new[] { "C1", "C2" }, repository.GetAllCommitmentComboItemsForJob("J1").Select(c => c.Commitment));
            }
        }

        [Fact]
        public void CommitmentItemsAndJobsAreExactlyThoseOfTheCommitment()
        {
            using (var folder = new TestFolder())
            {
                InsertItems(folder);
                var repository = JobMiscTests.Open(folder, JobCostFile);

                var items = repository.GetAllCommitmentItemDetailForCommitment("C2").ToList();

                // Only C2's items come back, in item number order, without the neighbouring C1 and
                // C3.
                Assert.Equal(new[] { "C2/1", "C2/2", "C2/3" }, items.Select(i => i.Description));
                Assert.Equal(300, items[2].Amount);
                // Each job is named once, J1 before J2, although item 1 is on J2 and J2 holds two
                // items.
                Assert.Equal(new[] { "J1", "J2" }, repository.GetJobsOnCommitment("C2"));
            }
        }

        [Fact]
        public void RowLevelSecurityCanBeSwitchedAndReadsGoOn()
        {
            using (var folder = new TestFolder())
            {
                WriteLines(folder, JCMasterDefs.JobRecordNum, "JOB=String:J1\tJSTATUS=Int16:2");
                var repository = JobMiscTests.Open(folder, JobCostFile);
                // Each entry pairs the file number with a second number; the test checks only that
                // reads go on after enabling and disabling.
                var list = new ArrayList { new[] { JobCostFile, 7 } };

                repository.EnableRLS(list);
                Assert.Single(repository.GetAllJobComboItems());
                repository.DisableRLS(list);
                Assert.Single(repository.GetAllJobComboItems());
            }
        }

        [Fact]
        public void FileNumberZeroReadsAndWritesNothing()
        {
            using (var folder = new TestFolder())
            {
                WriteLines(folder, JCMasterDefs.JobRecordNum, "JOB=String:J1\tJSTATUS=Int16:2\tJCDWEND=Int16:2");
                WriteLines(folder, JCMasterDefs.CommitmentRecordNum, "SUB=String:C1\tSVENDOR=String:V1\tSACTSD=DateTime:2024-01-15\tSCLOSED=Boolean:False");
                folder.Header(JobCostFile, JCCostControlsDataMapper.RecordId, new JCCostControlsDataMapper(), new JCCostControls { ProbhibClosedJob = true });
                InsertItems(folder);
                // All the data above sits in file 1, while this repository opens file number 0.
                var repository = JobMiscTests.Open(folder, 0);
                var compliance = new JobCompliance { Job = "J1" };

                Assert.Empty(repository.GetAllJobComboItems());
                Assert.Null(repository.GetJobComboItemByJob("J1"));
                Assert.False(repository.JobIsInProgress("J1"));
                Assert.Null(repository.GetJobDetail("J1"));
                Assert.Null(repository.GetJobCompliance("J1"));
                Assert.Equal(DayOfWeek.Friday, repository.GetDayOfWeekEndForCertifiedReports("J1"));
                Assert.False(repository.GetJCProhibClosedJob());
                // The write is refused with -1, and the removal after it throws nothing.
                Assert.Equal(-1, repository.Update(compliance));
                repository.Remove(compliance);
                Assert.Null(repository.GetCommitmentDetail("C1"));
                Assert.Null(repository.GetCommitmentStart("C1"));
                // As with an unknown commitment, C1 counts as closed here.
                Assert.True(repository.CommitmentIsClosed("C1"));
                Assert.Equal(-1, repository.UpdateLastCertifiedReportGenDate("C1", new DateTime(2024, 4, 5)));
                Assert.Null(repository.GetCommitmentComboItemByCommitment("C1"));
                Assert.Empty(repository.GetAllCommitmentComboItemsForVendor("V1"));
                Assert.Empty(repository.GetAllCommitmentComboItemsForJobAndVendor("J1", "V1"));
                Assert.Empty(repository.GetAllCommitmentComboItemsForJob("J1"));
                Assert.Empty(repository.GetAllCommitmentItemDetailForCommitment("C2"));
                Assert.Empty(repository.GetJobsOnCommitment("C2"));
                // Opened on file 1, the same folder still gives J1's compliance, so the removal on
                // file 0 changed nothing.
                Assert.NotNull(JobMiscTests.Open(folder, JobCostFile).GetJobCompliance("J1"));
            }
        }
    }
}
