/*
 * Checks that the security, general ledger and job cost repositories count or sum the records they
 * find in a temporary data folder once OpenSession is given that folder and a file number. Each
 * test first writes records into the folder, either through TestFolder.Insert with a mapper or as
 * a raw text file, and then opens a new repository on it. The last test shows that file number 0
 * gives empty results.
 */
using System.IO;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class SecurityAndLedgerTests
    {
        [Fact]
        public void SecurityCountsUsersAndOnlyDisplayedRoles()
        {
            using (var folder = new TestFolder())
            {
                folder.Insert(7, 1, new SecurityUserDataMapper(), new SecurityUser { SecurityUserId = "ANN", UserName = "Ann" });
                folder.Insert(7, 1, new SecurityUserDataMapper(), new SecurityUser { SecurityUserId = "BOB", UserName = "Bob" });
                // Roles are written as record 4 of file 7 and users as record 1. The hidden role
                // is there so the role count can show that only Displayed roles are counted.
                folder.Insert(7, 4, new SecurityRoleDataMapper(), new SecurityRole { SecurityRoleId = "ADMIN", Displayed = true });
                folder.Insert(7, 4, new SecurityRoleDataMapper(), new SecurityRole { SecurityRoleId = "HIDDEN", Displayed = false });
                var repository = new QXMasterRepository();

                repository.OpenSession(folder.Path, 7);

                Assert.Equal(2, repository.GetUserCount());
                Assert.Equal(1, repository.GetRoleCount());
            }
        }

        [Fact]
        public void GeneralLedgerCountsTransactions()
        {
            using (var folder = new TestFolder())
            {
                // Writes the ledger file directly as two tab-separated lines of Name=Type:value
                // fields. The amounts cancel out, so the assertion depends on the number of lines,
                // not on any total.
                File.WriteAllLines(Path.Combine(folder.Path, "3-1.txt"), new[] { "GJRNL=String:GJ\tGAMT=Double:10", "GJRNL=String:GJ\tGAMT=Double:-10" });
                var repository = new GLTransactionRepository();

                repository.OpenSession(folder.Path, 3);

                Assert.Equal(2, repository.GetTransactionCount());
            }
        }

        [Fact]
        public void DollarsPaidSumOnlyPaidTransactionsOfTheCommitment()
        {
            using (var folder = new TestFolder())
            {
                var mapper = new JCNewTransactionDataMapper();
                folder.Insert(4, 1, mapper, new JCNewTransaction { Job = "J1", Commitment = "C1", CommitmentLineItem = 1, TransactionType = 15, Sequence = 1, Amount = 100 });
                folder.Insert(4, 1, mapper, new JCNewTransaction { Job = "J1", Commitment = "C1", CommitmentLineItem = 2, TransactionType = 15, Sequence = 2, Amount = 50.5 });
                folder.Insert(4, 1, mapper, new JCNewTransaction { Job = "J1", Commitment = "C1", CommitmentLineItem = 2, TransactionType = 14, Sequence = 3, Amount = 999 });
                folder.Insert(4, 1, mapper, new JCNewTransaction { Job = "J1", Commitment = "C2", CommitmentLineItem = 1, TransactionType = 15, Sequence = 4, Amount = 7 });
                var repository = new JCTransactionRepository();

                repository.OpenSession(folder.Path, 4);

                // Only the C1 rows with TransactionType 15 add up: 100 + 50.5 = 150.5. The 999 row
                // has type 14, and the 7 belongs to C2.
                Assert.Equal(150.5, repository.GetTransactionsTotalForCommitment("C1"));
            }
        }

        [Fact]
        public void NothingIsReadWithoutAFileNumber()
        {
            using (var folder = new TestFolder())
            {
                folder.Insert(7, 1, new SecurityUserDataMapper(), new SecurityUser { SecurityUserId = "ANN" });
                var security = new QXMasterRepository();
                var ledger = new GLTransactionRepository();
                var payroll = new PRMasterRepository();

                // File number 0 is passed even though the folder holds a user record in file 7.
                // Empty results therefore show that the number, not the folder, decides whether
                // anything is read.
                security.OpenSession(folder.Path, 0);
                ledger.OpenSession(folder.Path, 0);
                payroll.OpenSession(folder.Path, 0);

                Assert.Equal(0, security.GetUserCount());
                Assert.Equal(0, ledger.GetTransactionCount());
                Assert.Null(payroll.GetPREFTSettings());
            }
        }
    }
}
