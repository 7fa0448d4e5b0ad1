/*
 * Exercises the payroll repositories against a temporary TestFolder that each test disposes. EFT
 * settings are written into a master header through a data mapper and read back through
 * PRMasterRepository. The remaining tests drive Aatrix groups and items through PRSystemRepository
 * sessions opened with a file number and two record numbers.
 */
using System;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class PayrollTests
    {
        [Fact]
        public void EftSettingsComeFromTheMasterHeader()
        {
            using (var folder = new TestFolder())
            {
                // The settings are written under file number 2, the same number the session below
                // opens, so the read goes through the repository's own mapping.
                folder.Header(2, PRMasterDefs.PRControlsHeaderNum, new PREFTSettingsDataMapper(),
                    new PREFTSettings { OriginatorsID = "ORIG01", DestinationDataCentre = 8600, IncludeItemTrace = true });
                var repository = new PRMasterRepository();

                repository.OpenSession(folder.Path, 2);
                IPREFTSettings settings = repository.GetPREFTSettings();

                Assert.Equal("ORIG01", settings.OriginatorsID);
                Assert.Equal(8600u, settings.DestinationDataCentre);
                Assert.True(settings.IncludeItemTrace);
            }
        }

        [Fact]
        public void AatrixGroupsAndItemsAreAddedReadUpdatedAndRemoved()
        {
            using (var folder = new TestFolder())
            {
                var repository = new PRSystemRepository();
                // The two numbers after file 5 pick the records this session uses; another pair
                // gives a separate set, as OtherRecordNumbersReadOtherRecords checks.
                repository.OpenSession(folder.Path, 5, 24, 25);
                var group = new PRAatrixGroup { AatrixGroupId = "G1", GroupDescription = "State wages", State = "CA" };
                // Only G1 and I1 go through Initialize before Add; G1 is later expected to read
                // back as active.
                repository.Initialize(group);
                repository.Add(group);
                repository.Add(new PRAatrixGroup { AatrixGroupId = "G2", GroupDescription = "Local" });
                var item = new PRAatrixGroupItem { AatrixGroupId = "G1", PRItemId = "I1", TaxLevel = 1 };
                repository.Initialize(item);
                repository.Add(item);
                repository.Add(new PRAatrixGroupItem { AatrixGroupId = "G1", PRItemId = "I2", TaxLevel = 2 });
                repository.Add(new PRAatrixGroupItem { AatrixGroupId = "G2", PRItemId = "I3", TaxLevel = 1 });

                group.GroupDescription = "State wages 2";
                // Update returns 0 when the stored row is replaced, as the reads below confirm.
                Assert.Equal(0, repository.Update(group));
                item.TaxLevel = 2;
                Assert.Equal(0, repository.Update(item));

                Assert.True(repository.GetAatrixGroup("G1").GroupIsActive);
                Assert.Equal("State wages 2", repository.GetAatrixGroup("G1").GroupDescription);
                Assert.Equal(new[] { "G1", "G2" }, Ids(repository.GetAatrixGroups(), g => g.AatrixGroupId));
                Assert.Equal(2, repository.GetAatrixGroupItem("G1", "I1").TaxLevel);
                // I3 belongs to G2, so it must not appear among G1's items.
                Assert.Equal(new[] { "I1", "I2" }, Ids(repository.GetAatrixGroupItems("G1"), i => i.PRItemId));

                repository.Remove(item);
                // After removal both reads return null, and updating either removed object throws
                // instead of recreating it.
                repository.Remove(group);
                Assert.Null(repository.GetAatrixGroup("G1"));
                Assert.Null(repository.GetAatrixGroupItem("G1", "I1"));
                Assert.Throws<Sage.Data.CRE.DataConflictWithObjectException>(() => repository.Update(group));
                Assert.Throws<Sage.Data.CRE.DataConflictWithObjectException>(() => repository.Update(item));
            }
        }

        [Fact]
        public void AnAatrixGroupAddedTwiceIsRefused()
        {
            using (var folder = new TestFolder())
            {
                var repository = new PRSystemRepository();
                repository.OpenSession(folder.Path, 5, 24, 25);
                repository.Add(new PRAatrixGroup { AatrixGroupId = "G1", GroupDescription = "First" });

                // The duplicate key throws, and the stored description stays First.
                Assert.ThrowsAny<Exception>(() => repository.Add(new PRAatrixGroup { AatrixGroupId = "G1", GroupDescription = "Second" }));
                Assert.Equal("First", repository.GetAatrixGroup("G1").GroupDescription);
            }
        }

        [Fact]
        public void OtherRecordNumbersReadOtherRecords()
        {
            using (var folder = new TestFolder())
            {
                var repository = new PRSystemRepository();
                try
                {
                    repository.OpenSession(folder.Path, 5, 24, 25);
                    repository.Add(new PRAatrixGroup { AatrixGroupId = "G1" });
                    // Switching the same repository to record numbers 40 and 41 lists only G9; G1
                    // stays under 24 and 25.
                    repository.OpenSession(folder.Path, 5, 40, 41);
                    repository.Add(new PRAatrixGroup { AatrixGroupId = "G9" });

                    Assert.Equal(new[] { "G9" }, Ids(repository.GetAatrixGroups(), g => g.AatrixGroupId));
                }
                finally
                {
                    // Puts the session back on 24 and 25 whether or not the assertion threw.
                    repository.OpenSession(folder.Path, 5, 24, 25);
                }
            }
        }

        /// <summary>
        /// Materialises the ids as an array so Assert.Equal compares them element by element, in
        /// order.
        /// </summary>
        private static string[] Ids<T>(System.Collections.Generic.IEnumerable<T> items, Func<T, string> id)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(items, id));
        }
    }
}
