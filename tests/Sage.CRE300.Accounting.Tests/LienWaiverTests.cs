/*
 * Tests lien waiver storage in JCMasterRepository. New waiver ids come from the LastLienWaiver
 * counter of the JC control header. The tests also check that stored waivers read back with their
 * defaults, that each query filters on its key fields and flags, and that stale, missing or locked
 * data is refused. Waiver builds records with explicit ids and flags. Ids reduces query results to
 * id arrays, so both membership and order can be compared. Sessions come from JobMiscTests.Open on
 * file 1; a second session or a header handle on the same folder creates the conflicts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class LienWaiverTests
    {
        /// <summary>
        /// Waiver type codes passed to the Waiver helper. The type text check below expects
        /// UnconditionalFinal to read "Unconditional Final".
        /// </summary>
        private const short Partial = 1;
        private const short ConditionalFinal = 3;
        private const short UnconditionalFinal = 4;

        /// <summary>
        /// An id of 0 makes Add number the waiver from the header, as the first test shows.
        /// secondary and primary link a waiver to a secondary vendor id and to a primary waiver id,
        /// which the secondary queries use.
        /// </summary>
        private static LienWaiverCompliance Waiver(double id, string job, string vendor, string commitment = "C1", short type = Partial,
            bool received = false, bool voided = false, double secondary = 0, double primary = 0)
        {
            return new LienWaiverCompliance
            {
                LienWaiverId = id, Job = job, PrimaryVendor = vendor, Commitment = commitment, LienWaiverType = type,
                Received = received, Voided = voided, SecondaryVendorId = secondary, PrimaryLienWaiverId = primary
            };
        }

        private static double[] Ids(IEnumerable<ILienWaiverCompliance> waivers)
        {
            return waivers.Select(w => w.LienWaiverId).ToArray();
        }

        [Fact]
        public void WaiversAreNumberedFromTheControlHeaderWrittenChangedAndRemoved()
        {
            using (var folder = new TestFolder())
            {
                // The header counter starts at 41, so the next three numbers are handed out in
                // call order. The Initialize and Add pair takes 42, Add of a waiver with id 0
                // takes 43, and ReserveLienWaiverID takes 44.
                folder.Header(1, JCProcessingControlsDataMapper.RecordId, new JCProcessingControlsDataMapper(), new JCProcessingControls { LastLienWaiver = 41 });
                JCMasterRepository repository = JobMiscTests.Open(folder);
                var validator = new LienWaiverValidator();

                var waiver = new LienWaiverCompliance();
                repository.Initialize(waiver);
                // A freshly initialized waiver fails validation first on its missing job.
                Assert.Equal("Job is required.", validator.GetFirstError(waiver));
                waiver.Job = "J1";
                waiver.PrimaryVendor = "V1";
                waiver.DateIssued = waiver.ThroughDate = new DateTime(2024, 5, 31);
                Assert.True(validator.IsValid(waiver));
                repository.Add(waiver);
                LienWaiverCompliance unnumbered = Waiver(0, "J1", "V1");
                repository.Add(unnumbered);
                var reserved = new LienWaiverCompliance();
                Assert.Equal(0, repository.ReserveLienWaiverID(ref reserved));
                Assert.Equal(new[] { 42.0, 43, 44 }, new[] { waiver.LienWaiverId, unnumbered.LienWaiverId, reserved.LienWaiverId });

                var stored = (LienWaiverCompliance)repository.GetLienWaiver(42);
                // Initialize gave the waiver PaymentType None and VendorLevel Primary. The stored
                // record keeps the through date set above.
                Assert.Equal(new object[] { "V1", LienWaiverCompliance.PaymentTypeItems.None, LienWaiverCompliance.VendorLevelItems.Primary, new DateTime(2024, 5, 31) }, new object[] { stored.PrimaryVendor, stored.PaymentType, stored.VendorLevel, stored.ThroughDate });
                // The type text helper gives the Initialize default "Conditional Partial" and maps
                // 0 to an empty string.
                Assert.Equal(new[] { "Conditional Partial", "Unconditional Final", "[567I]", "" },
                    new short[] { stored.LienWaiverType, UnconditionalFinal, LienWaiverCompliance.LienWaiverTypeItems.PreLien, 0 }.Select(LienWaiverComplianceHelper.GetLienWaiverTypeItemText));
                stored.Received = true;
                Assert.Equal(0, repository.Update(stored));
                Assert.True(repository.GetLienWaiver(42).Received);
                repository.Remove(stored);

                Assert.Null(repository.GetLienWaiver(42));
                // Only 43 is left for J1. Id 44 was reserved but never added, so no record exists
                // for it.
                Assert.Equal(new[] { 43.0 }, Ids(repository.GetLienWaiversByJob("J1", true)));
            }
        }

        [Fact]
        public void EachQueryReturnsExactlyTheWaiversOfItsKey()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository repository = JobMiscTests.Open(folder);
                // Six waivers: 6 is on commitment C0, 1 is received, 2 is voided, and 5 is on job
                // J2. Waivers 3 and 4 are V2 final waivers for secondary vendor 7 under primary
                // waiver 1, and 4 is also received and voided.
                foreach (LienWaiverCompliance waiver in new[]
                {
                    Waiver(6, "J1", "V1", "C0"),
                    Waiver(1, "J1", "V1", received: true),
                    Waiver(2, "J1", "V1", voided: true),
                    Waiver(3, "J1", "V2", "C2", ConditionalFinal, received: true, secondary: 7, primary: 1),
                    Waiver(4, "J1", "V2", "C2", UnconditionalFinal, true, true, secondary: 7, primary: 1),
                    Waiver(5, "J2", "V1", "C3", received: true),
                })
                {
                    repository.Add(waiver);
                }

                // Results come back in id order rather than insertion order. Leaving voided
                // waivers out drops 2 and 4 from J1.
                Assert.Equal(new double[] { 1, 3, 6 }, Ids(repository.GetLienWaiversByJob("J1", false)));
                Assert.Equal(new double[] { 1, 2, 3, 4, 6 }, Ids(repository.GetLienWaiversByJob("J1", true)));
                Assert.Equal(new double[] { 1, 6 }, Ids(repository.GetAllLienWaiversByJobVendor("J1", "V1", false)));
                Assert.Equal(new double[] { 1, 2, 6 }, Ids(repository.GetAllLienWaiversByJobVendor("J1", "V1", true)));
                // The third flag picks received or not-received waivers, and the fourth lets
                // voided ones in. Not received and not voided leaves only 6; letting voided in
                // adds 2.
                Assert.Equal(new double[] { 6 }, Ids(repository.GetLienWaiversByJobVendorReceived("J1", "V1", false, false)));
                Assert.Equal(new double[] { 2, 6 }, Ids(repository.GetLienWaiversByJobVendorReceived("J1", "V1", false, true)));
                // An empty vendor matches every vendor of the job. Received and not voided gives 1
                // and 3, because 4 is voided.
                Assert.Equal(new double[] { 1, 3 }, Ids(repository.GetLienWaiversByJobVendorReceived("J1", "", true, false)));
                Assert.Equal(new double[] { 2 }, Ids(repository.GetLienWaiversByJobVendorVoided("J1", "V1", true)));
                Assert.Equal(new double[] { 3 }, Ids(repository.GetLienWaiversByJobVendorVoided("J1", "V2", false)));
                // A null vendor also matches all vendors, so the voided waivers of both V1 and V2
                // come back.
                Assert.Equal(new double[] { 2, 4 }, Ids(repository.GetLienWaiversByJobVendorVoided("J1", null, true)));
                // The expected order 6, 1, 2, 5 shows this query does not sort by id. Waiver 6, on
                // commitment C0, comes first.
                Assert.Equal(new double[] { 6, 1, 2, 5 }, Ids(repository.GetLienWaiversByVendor("V1")));
                // Of the secondary waivers under primary 1, only 3 is returned unless voided ones
                // are included.
                Assert.Equal(new double[] { 3 }, Ids(repository.GetSecondaryLienWaivers(1, false)));
                Assert.Equal(new double[] { 3, 4 }, Ids(repository.GetSecondaryLienWaivers(1, true)));
                // With the fourth argument true, a final waiver exists for V2, J1, C2 and
                // secondary vendor 7. With false, or with secondary id 8, neither 3 nor 4 matches.
                Assert.True(repository.FinalLienWaiverExists("V2", "J1", "C2", true, 7));
                Assert.False(repository.FinalLienWaiverExists("V2", "J1", "C2", false, 7));
                Assert.False(repository.FinalLienWaiverExists("V2", "J1", "C2", true, 8));
                Assert.True(repository.SecondaryVendorLienWaiverExists(7));
                Assert.False(repository.SecondaryVendorLienWaiverExists(8));
            }
        }

        [Fact]
        public void StaleOrMissingWaiversAreReportedAndALockedHeaderRefusesANumber()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository first = JobMiscTests.Open(folder);
                JCMasterRepository second = JobMiscTests.Open(folder);
                first.Add(Waiver(5, "J1", "V1"));
                // BackdateStamps runs after the add and before both reads, so the second session's
                // save leaves the first session's copy out of date.
                folder.BackdateStamps();
                var stale = (LienWaiverCompliance)first.GetLienWaiver(5);
                var current = (LienWaiverCompliance)second.GetLienWaiver(5);
                current.Invoice = "INV-2";
                Assert.Equal(0, second.Update(current));

                var changed = Assert.Throws<DataConflictWithObjectException>(() => first.Update(stale));
                // The conflict message names the record type and id.
                Assert.Equal("Data Conflict:  Lien Waiver 5 has changed.", changed.Message);
                Assert.Equal("INV-2", ((ILienWaiverCompliance)changed.DataObject).Invoice);
                // After a second change, the refused Remove attaches INV-3, the newest saved copy,
                // not the one seen at the first conflict.
                current.Invoice = "INV-3";
                Assert.Equal(0, second.Update(current));
                var notRemoved = Assert.Throws<DataConflictWithObjectException>(() => first.Remove(stale));
                Assert.Equal("INV-3", ((ILienWaiverCompliance)notRemoved.DataObject).Invoice);
                second.Remove(current);
                // Once the record is deleted, the stale Update still throws, but with no stored
                // record. The stale Remove that follows does not throw.
                Assert.Null(Assert.Throws<DataConflictWithObjectException>(() => first.Update(stale)).DataObject);
                first.Remove(stale);

                // A header handle opened on the second session's data folder fetches the control
                // header with true, holding it. While it is held, the first session's
                // ReserveLienWaiverID throws DataException instead of returning a number.
                var header = new GenericHeader<JCProcessingControls>(1, second.GetDataFolder(), JCProcessingControlsDataMapper.RecordId,
                    new JCProcessingControlsDataMapper()) { Data = new JCProcessingControls() };
                Assert.True(header.FetchCurrent(true));
                var waiver = new LienWaiverCompliance();
                Assert.Throws<DataException>(() => first.ReserveLienWaiverID(ref waiver));
            }
        }

        [Fact]
        public void FileNumberZeroReadsAndWritesNoWaiver()
        {
            using (var folder = new TestFolder())
            {
                JCMasterRepository opened = JobMiscTests.Open(folder);
                opened.Add(Waiver(5, "J1", "V1", secondary: 7, primary: 1));
                var stored = (LienWaiverCompliance)opened.GetLienWaiver(5);
                // A second session on file 0 of the same folder. None of its calls may see or
                // change waiver 5, which is stored in file 1.
                JCMasterRepository closed = JobMiscTests.Open(folder, 0);
                var waiver = new LienWaiverCompliance();

                closed.Initialize(waiver);
                closed.Add(waiver);
                closed.Remove(stored);
                // Both the reserve and the update report -1 on file 0.
                Assert.Equal(new[] { -1, -1 }, new[] { closed.ReserveLienWaiverID(ref waiver), closed.Update(stored) });
                // Initialize on file 0 leaves both the id and the type at 0.
                Assert.Equal(new double[] { 0, 0 }, new double[] { waiver.LienWaiverId, waiver.LienWaiverType });
                Assert.Null(closed.GetLienWaiver(5));
                Assert.Empty(closed.GetLienWaiversByJob("J1", true).Concat(closed.GetAllLienWaiversByJobVendor("J1", "V1", true))
                    .Concat(closed.GetLienWaiversByJobVendorReceived("J1", "V1", false, true)).Concat(closed.GetLienWaiversByJobVendorVoided("J1", "V1", false))
                    .Concat(closed.GetLienWaiversByVendor("V1")).Concat(closed.GetSecondaryLienWaivers(1, true)));

                // The file 1 session still finds waiver 5, so the file 0 Remove had no effect.
                Assert.Equal(new double[] { 5 }, Ids(opened.GetLienWaiversByJob("J1", true)));
            }
        }
    }
}
