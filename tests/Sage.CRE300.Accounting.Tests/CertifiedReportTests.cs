/*
 * Exercises the job cost repository's certified reports: adding, creating, updating and removing
 * them, the filter of each query, the checks for final reports and secondary vendors, the
 * generator run over commitments, and id reservation from the processing-control header. Each test
 * builds a fresh folder and opens the repository through JobMiscTests.Open. Ids come from
 * Initialize or CreateCertifiedReport, so the order of those calls fixes every expected id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE.Transactional;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class CertifiedReportTests
    {
        /// <summary>
        /// Initialize before Add reserves the report's id. Without a seeded header the ids start at
        /// 1, so successive calls give 1, 2, 3 and so on.
        /// </summary>
        private static void Add(JCMasterRepository repository, string job, string vendor, string commitment, bool final, bool compliant, double secondaryVendor = 0)
        {
            var report = new CertifiedReport { Job = job, PrimaryVendor = vendor, Commitment = commitment, Final = final, Compliant = compliant, SecondaryVendorId = secondaryVendor };
            repository.Initialize(report);
            repository.Add(report);
        }

        private static double[] Ids(IEnumerable<ICertifiedReport> reports)
        {
            return reports.Select(r => r.CertifiedReportId).ToArray();
        }

        [Fact]
        public void CertifiedReportIsAddedCreatedUpdatedAndRemoved()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository repository = JobMiscTests.Open(folder);
                var report = new CertifiedReport { Job = "J1", PrimaryVendor = "V1", Commitment = "C1", WeekEndingDate = new DateTime(2024, 5, 4) };
                repository.Initialize(report);
                // Initialize sets the vendor level to Primary. With job, vendor, commitment and
                // week ending date filled in, the validator accepts the report.
                Assert.Equal(CertifiedReport.VendorLevelItems.Primary, report.VendorLevel);
                Assert.True(new CertifiedReportValidator().IsValid(report));
                repository.Add(report);
                var created = new CertifiedReport { Job = "J1", PrimaryVendor = "V1", Commitment = "C1", Final = true };
                // CreateCertifiedReport reserves an id and stores the report in one call, so this
                // report gets id 2 after the initialized one took id 1.
                repository.CreateCertifiedReport(created);

                Assert.Equal(new[] { 1.0, 2.0 }, Ids(repository.GetAllCertifiedReportsByJob("J1")));
                report.Compliant = true;
                // Update returns 0 here. Afterwards only report 1 is compliant, because the
                // created report was left non-compliant.
                Assert.Equal(0, repository.Update(report));
                Assert.Equal(new[] { 1.0 }, Ids(repository.GetAllCertifiedReportsByJobCompliant("J1", true)));
                // Once report 1 is removed, only report 2 remains on commitment C1.
                repository.Remove(report);
                Assert.Equal(new[] { 2.0 }, Ids(repository.GetAllCertifiedReportsByCommitment("C1")));
            }
        }

        [Fact]
        public void EachQueryReturnsExactlyItsReports()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository repository = JobMiscTests.Open(folder);
                // These become reports 1 to 4 in this order. Report 3 is the only one with a
                // secondary vendor (7), and report 4 is the only one on job J2.
                Add(repository, "J1", "V1", "C1", false, true);
                Add(repository, "J1", "V1", "C1", true, false);
                Add(repository, "J1", "V2", "C2", false, false, 7);
                Add(repository, "J2", "V1", "C3", false, true);

                Assert.Equal(new[] { 1.0, 2, 3 }, Ids(repository.GetAllCertifiedReportsByJob("J1")));
                Assert.Equal(new[] { 1.0, 2 }, Ids(repository.GetAllCertifiedReportsByJobVendor("J1", "V1")));
                Assert.Equal(new[] { 1.0 }, Ids(repository.GetAllCertifiedReportsByJobVendorFinal("J1", "V1", false)));
                Assert.Equal(new[] { 2.0 }, Ids(repository.GetAllCertifiedReportsByJobVendorFinal("J1", "V1", true)));
                Assert.Equal(new[] { 2.0, 3 }, Ids(repository.GetAllCertifiedReportsByJobCompliant("J1", false)));
                Assert.Equal(new[] { 2.0 }, Ids(repository.GetAllCertifiedReportsByJobVendorCompliant("J1", "V1", false)));
                Assert.Equal(new[] { 1.0, 2, 4 }, Ids(repository.GetAllCertifiedReportsByPrimaryVendor("V1")));
                Assert.Equal(new[] { 1.0, 2 }, Ids(repository.GetAllCertifiedReportsByCommitment("C1")));
                // Report 2 is final on C1, V1 and J1 with secondary vendor 0, so this check is
                // true. Report 3 matches C2, V2, 7 and J1 but is not final, so the next check is
                // false.
                Assert.True(repository.FinalCertifiedReportExists("C1", "V1", 0, "J1"));
                Assert.False(repository.FinalCertifiedReportExists("C2", "V2", 7, "J1"));
                Assert.True(repository.SecondaryVendorCertifiedReportExists(7));
                Assert.False(repository.SecondaryVendorCertifiedReportExists(5));
            }
        }

        [Fact]
        public void AFinalReportCountsOnlyForItsOwnSecondaryVendor()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository repository = JobMiscTests.Open(folder);
                // The only report is final but carries secondary vendor 401, so checks for vendor
                // 0 and for vendor 300 both find no final report.
                Add(repository, "J1", "V1", "C1", true, false, 401);

                Assert.False(repository.FinalCertifiedReportExists("C1", "V1", 0, "J1"));
                Assert.False(repository.FinalCertifiedReportExists("C1", "V1", 300, "J1"));
            }
        }

        [Fact]
        public void TheGeneratorIsCalledForEveryCommitmentInKeyOrder()
        {
            using (var folder = new TestFolder())
            {
                // Commitments are written out of key order and C3 is closed. The generator is
                // still expected to run for all three, in ascending key order C1, C2, C3, and to
                // receive the same repository instances that were passed in.
                foreach (string commitment in new[] { "C2", "C1", "C3" })
                {
                    folder.Insert(1, CommitmentComboItemDataMapper.RecordId, new CommitmentComboItemDataMapper(), new CommitmentComboItem { Commitment = commitment, Closed = commitment == "C3" });
                }
                JCMasterRepository jc = JobMiscTests.Open(folder);
                var ap = new APMasterRepository();
                var calls = new List<string>();

                JCMasterRepository.GenerateCertifiedReportsForAllCommitments((commitment, jcmr, apmr) =>
                {
                    Assert.Same(jc, jcmr);
                    Assert.Same(ap, apmr);
                    calls.Add(commitment);
                }, jc, ap);

                Assert.Equal(new[] { "C1", "C2", "C3" }, calls);
            }
        }

        [Fact]
        public void StaleCertifiedReportIsRefusedWithTheStoredRecord()
        {
            using (var folder = new TestFolder())
            {
                Add(JobMiscTests.Open(folder), "J1", "V1", "C1", false, false);

                // The helper is given how to fetch the stored report, how to change it, how to
                // update and remove it, and how to read ReceivedBy back.
                JobMiscTests.AssertStaleCopyRefused<ICertifiedReport>(folder, r => r.GetAllCertifiedReportsByJob("J1").SingleOrDefault(), cr => cr.ReceivedBy = "Ann",
                    (r, cr) => r.Update(cr), (r, cr) => r.Remove(cr), cr => cr.ReceivedBy);
            }
        }

        [Fact]
        public void IdsAreReservedInSequenceFromTheControlHeader()
        {
            using (var folder = new TestFolder())
            {
                // The header's last numbers are 9, 20 and 30, and each kind of id counts on from
                // its own number: job misc 10 and 11, certified reports 21 and 22, secondary
                // vendor 31. The interleaved calls below do not disturb these sequences.
                folder.Header(1, JCProcessingControlsDataMapper.SingleRecordNumber, new JCProcessingControlsDataMapper(),
                    new JCProcessingControls { LastJobMiscCompliance = 9, LastCertifiedReport = 20, LastSecondaryVendor = 30 });
                JCMasterRepository repository = JobMiscTests.Open(folder);
                var jm = new[] { new JobMisc(), new JobMisc() };
                var cr = new[] { new CertifiedReport(), new CertifiedReport { Job = "J1" } };
                var sv = new JCSecondaryVendor();
                repository.Initialize(jm[0]);
                repository.Initialize(cr[0]);
                repository.Initialize(sv);
                repository.Initialize(jm[1]);
                repository.CreateCertifiedReport(cr[1]);

                Assert.Equal(new[] { 10.0, 11, 21, 22, 31 }, new[] { jm[0].JobMiscComplianceId, jm[1].JobMiscComplianceId, cr[0].CertifiedReportId, cr[1].CertifiedReportId, sv.SecondaryVendorId });
                // Only cr[1], which CreateCertifiedReport stored, is on job J1, and it has id 22.
                Assert.Equal(new[] { 22.0 }, Ids(repository.GetAllCertifiedReportsByJob("J1")));

                // A new DataFolder is a separate session. While it holds the header lock, every id
                // reservation, CreateCertifiedReport included, fails with DataException until
                // ReleaseCurrent is called.
                var header = new GenericHeader<JCProcessingControls>(1, new DataFolder(folder.Path), JCProcessingControlsDataMapper.SingleRecordNumber, new JCProcessingControlsDataMapper());
                header.Data = new JCProcessingControls();
                Assert.True(header.FetchCurrent(true));
                Assert.Throws<DataException>(() => repository.Initialize(new JobMisc()));
                Assert.Throws<DataException>(() => repository.Initialize(new CertifiedReport()));
                Assert.Throws<DataException>(() => repository.Initialize(new JCSecondaryVendor()));
                Assert.Throws<DataException>(() => repository.CreateCertifiedReport(new CertifiedReport { Job = "J2" }));
                header.ReleaseCurrent();

                // These objects never went through Initialize, and after Add none of them can be
                // found by job or commitment.
                repository.Add(new JobMisc { Job = "J2" });
                repository.Add(new CertifiedReport { Job = "J2" });
                repository.Add(new JCSecondaryVendor { Commitment = "C2" });
                Assert.Empty(repository.GetAllJobMiscByJob("J2"));
                Assert.Empty(repository.GetAllCertifiedReportsByJob("J2"));
                Assert.Empty(repository.GetSecondaryVendors("C2"));
            }
        }
    }
}
