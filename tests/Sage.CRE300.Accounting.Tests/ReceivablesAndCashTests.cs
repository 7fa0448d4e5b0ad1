/*
 * Checks the receivables, cash-management and control-file repositories against a temporary
 * TestFolder. Records are seeded through data mappers or, for bank accounts, as tab-separated text
 * lines written straight into the folder. The tests cover list ordering, the active-customer
 * count, and which bank accounts each module sees. They also cover the last-number counter's
 * write, lock, read, update and unlock cycle, and how one session's locks block a second session
 * on the same folder. The final test opens sessions on file number 0 and expects each read, lookup
 * and lock there to come back empty, null, zero or false.
 */
using System.IO;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.DAL.DataMappers;
using Sage.CRE300.Accounting.Domain;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class ReceivablesAndCashTests
    {
        /// <summary>
        /// Writes three accounts as NAME=Type:value fields separated by tabs. B1 and B2 have
        /// BAPVALD True and B3 False, while B1 and B3 have BRECVLD True and B2 False. Only B1 has
        /// BMLTCSH True. The list and GL-cash assertions depend on these flags.
        /// </summary>
        private static void WriteBanks(TestFolder folder)
        {
            File.WriteAllLines(Path.Combine(folder.Path, "11-1.txt"), new[]
            {
                "BANKACC=String:B1\tBDESC=String:Operating\tBRECVLD=Boolean:True\tBAPVALD=Boolean:True\tBMLTCSH=Boolean:True\tBRCCASH=String:1010\tBGENCSH=String:1000",
                "BANKACC=String:B2\tBDESC=String:Payables\tBRECVLD=Boolean:False\tBAPVALD=Boolean:True\tBMLTCSH=Boolean:False\tBRCCASH=String:1025\tBGENCSH=String:1020",
                "BANKACC=String:B3\tBDESC=String:Deposits\tBRECVLD=Boolean:True\tBAPVALD=Boolean:False\tBMLTCSH=Boolean:False\tBRCCASH=String:1035\tBGENCSH=String:1030",
            });
        }

        [Fact]
        public void CustomersAreListedAndOnlyActiveOnesCounted()
        {
            using (var folder = new TestFolder())
            {
                var mapper = new ARCustomerDataMapper();
                // The customers are inserted out of order, C2 first. The two Status 1 customers
                // count as active and the Status 2 one does not, so the count is 2. The list still
                // returns all three, ordered Alpha, Beta, Gamma.
                folder.Insert(10, 1, mapper, new ARCustomer { Customer = "C2", Name = "Beta", Status = 2 });
                folder.Insert(10, 1, mapper, new ARCustomer { Customer = "C1", Name = "Alpha", Status = 1 });
                folder.Insert(10, 1, mapper, new ARCustomer { Customer = "C3", Name = "Gamma", Status = 1 });
                var repository = new ARMasterRepository();

                repository.OpenSession(folder.Path, 10);

                Assert.Equal(2, repository.GetActiveCustomerCount());
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, repository.GetAllARCustomers().Select(c => c.Name));
            }
        }

        [Fact]
        public void BankAccountListsFollowTheirModuleFlagsAndCountersAreKept()
        {
            using (var folder = new TestFolder())
            {
                WriteBanks(folder);
                var repository = new CMMasterRepository();
                repository.OpenSession(folder.Path, 11);

                Assert.Equal(new[] { "B1", "B2" }, repository.GetAPBankAccountListItems().Select(b => b.BankAccount));
                Assert.Equal(new[] { "B1", "B3" }, repository.GetARBankAccountListItems().Select(b => b.BankAccount));
                Assert.Equal("Payables", repository.GetAPBankAccountListItemByBankAccount("B2").Description);
                // B1, with BMLTCSH True, is expected to give its BRCCASH value 1010. B3, with
                // BMLTCSH False, gives its BGENCSH value 1030.
                Assert.Equal("1010", repository.GetGLCashAccountByARBank("B1"));
                Assert.Equal("1030", repository.GetGLCashAccountByARBank("B3"));

                double value;
                // The counter cycle is: write a starting value, lock, read, write the next value,
                // then unlock. Unlock reports true because this session holds the lock, and the
                // later read sees 100 + 1 = 101.
                repository.WriteLastNumber("CHECK", 100);
                Assert.True(repository.LockLastNumber("CHECK"));
                Assert.True(repository.ReadLastNumber("CHECK", out value));
                repository.UpdateLastNumber("CHECK", value + 1);
                Assert.True(repository.UnlockLastNumber());
                Assert.True(repository.ReadLastNumber("CHECK", out value));
                Assert.Equal(101, value);
            }
        }

        [Fact]
        public void FileLocationsAreAllListed()
        {
            using (var folder = new TestFolder())
            {
                var mapper = new ControlFileLocationsDataMapper();
                // JC is inserted before AP and has the lower FileCode (1 against 6), yet AP is
                // listed first. The order therefore follows the abbreviation.
                folder.Insert(12, 1, mapper, new ControlFileLocations { FileAbbreviation = "JC", FileCode = 1, DataPath = "/data/jc" });
                folder.Insert(12, 1, mapper, new ControlFileLocations { FileAbbreviation = "AP", FileCode = 6, AskName = true, DataPath = "/data/ap" });
                var repository = new CTLRepository();

                repository.OpenSession(folder.Path, 12);
                var locations = repository.GetFileLocations().ToList();

                Assert.Equal(new[] { "AP", "JC" }, locations.Select(l => l.FileAbbreviation));
                Assert.Equal((ushort)6, locations[0].FileCode);
                Assert.True(locations[0].AskName);
                Assert.Equal("/data/jc", locations[1].DataPath);
            }
        }

        [Fact]
        public void LocksAreRefusedToASecondSessionUntilUnlocked()
        {
            using (var folder = new TestFolder())
            {
                WriteBanks(folder);
                var first = new CMMasterRepository();
                var second = new CMMasterRepository();
                first.OpenSession(folder.Path, 11);
                // Both repositories open file 11 in the same folder, so locks taken through first
                // must block second.
                second.OpenSession(folder.Path, 11);
                first.WriteLastNumber("CHECK", 100);

                Assert.True(first.LockBankAccount("B1"));
                Assert.True(first.LockLastNumber("CHECK"));
                Assert.False(second.LockBankAccount("B1"));
                Assert.False(second.LockLastNumber("CHECK"));
                // Second holds no lock on CHECK, so its update to 500 has no effect: once first
                // releases, second reads 100. Its UnlockBankAccount reports false because it
                // locked nothing.
                second.UpdateLastNumber("CHECK", 500);
                Assert.False(second.UnlockBankAccount());

                Assert.True(first.UnlockBankAccount());
                Assert.True(first.UnlockLastNumber());
                Assert.True(second.LockBankAccount("B1"));
                Assert.True(second.LockLastNumber("CHECK"));
                double value;
                Assert.True(second.ReadLastNumber("CHECK", out value));
                Assert.Equal(100, value);
            }
        }

        [Fact]
        public void ALockedCounterStaysLockedFromItsUpdateUntilItsUnlock()
        {
            using (var folder = new TestFolder())
            {
                var first = new CMMasterRepository();
                var second = new CMMasterRepository();
                first.OpenSession(folder.Path, 11);
                second.OpenSession(folder.Path, 11);
                first.WriteLastNumber("CHECK", 100);

                Assert.True(first.LockLastNumber("CHECK"));
                // Updating while locked keeps the lock. Second is still refused after 101 is
                // written, and only after first unlocks can it lock and read the last value, 102.
                first.UpdateLastNumber("CHECK", 101);
                Assert.False(second.LockLastNumber("CHECK"));
                first.UpdateLastNumber("CHECK", 102);
                Assert.True(first.UnlockLastNumber());
                Assert.True(second.LockLastNumber("CHECK"));
                double value;
                Assert.True(second.ReadLastNumber("CHECK", out value));
                Assert.Equal(102, value);
            }
        }

        [Fact]
        public void MissingCountersAndFileNumberZeroReadNothing()
        {
            using (var folder = new TestFolder())
            {
                WriteBanks(folder);
                // Files 10, 11 and 12 all hold records, so the empty results below come from
                // opening file 0, not from missing data.
                folder.Insert(10, 1, new ARCustomerDataMapper(), new ARCustomer { Customer = "C1", Status = 1 });
                folder.Insert(12, 1, new ControlFileLocationsDataMapper(), new ControlFileLocations { FileAbbreviation = "JC" });
                var cash = new CMMasterRepository();
                cash.OpenSession(folder.Path, 11);
                double value;

                // An unknown counter reads false and sets the out value to 0.
                Assert.False(cash.ReadLastNumber("NONE", out value));
                Assert.Equal(0, value);

                var receivables = new ARMasterRepository();
                var control = new CTLRepository();
                receivables.OpenSession(folder.Path, 0);
                control.OpenSession(folder.Path, 0);
                // The counter written while the session is on file 0 is not found afterwards,
                // neither under file 0 nor after switching back to file 11.
                cash.OpenSession(folder.Path, 0);
                cash.WriteLastNumber("NONE", 1);

                Assert.Equal(0, receivables.GetActiveCustomerCount());
                Assert.Empty(control.GetFileLocations());
                Assert.Empty(cash.GetAPBankAccountListItems());
                Assert.Null(cash.GetAPBankAccountListItemByBankAccount("B1"));
                // When nothing is found, the GL cash lookup returns an empty string rather than
                // null.
                Assert.Equal(string.Empty, cash.GetGLCashAccountByARBank("B1"));
                Assert.False(cash.LockBankAccount("B1"));
                Assert.False(cash.ReadLastNumber("NONE", out value));
                cash.OpenSession(folder.Path, 11);
                Assert.False(cash.ReadLastNumber("NONE", out value));
            }
        }
    }
}
