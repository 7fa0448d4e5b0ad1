/*
 * Checks the address book repository against contact, company and person records written to a test
 * folder. The tests cover lookups by contact id, the exact-name search with its switch for
 * inactive contacts, and whether a zero file number reads anything. Open writes the same records
 * into both file 9 and file 0, so when a zero file number finds nothing, the cause is the zero
 * itself and not an empty file.
 */
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Xunit;

namespace Sage.CRE300.Accounting.Tests
{
    public class AddressBookTests
    {
        private const int ABFile = 9;

        [Fact]
        public void ContactsCompaniesAndPeopleAreReadByContactId()
        {
            using (var folder = new TestFolder())
            {
                ABMasterRepository repository = Open(folder, ABFile);

                Assert.Equal("Acme Supply", repository.GetABContact("C1").ContactName);
                Assert.Equal(2, repository.GetABContact("P1").Type);
                // C9 was never written, so this lookup gives null; P1 has no company record
                // either, because record 2 holds only C1.
                Assert.Null(repository.GetABContact("C9"));
                Assert.Equal("P1", repository.GetABCompany("C1").PrimaryContactID);
                Assert.Equal("555-0100", repository.GetABCompany("C1").PrimaryPhone);
                Assert.Null(repository.GetABCompany("P1"));
                Assert.Equal("C1", repository.GetABPerson("P1").CompanyContactID);
                Assert.Equal("ann@acme.test", repository.GetABPerson("P1").EmailAddress);
            }
        }

        [Fact]
        public void TheNameSearchFindsOnlyThatNameAndInactiveContactsOnlyWhenAsked()
        {
            using (var folder = new TestFolder())
            {
                ABMasterRepository repository = Open(folder, ABFile);

                // Only an exact name matches: C3, named Acme Supply Co, is left out, and the
                // prefix Acme finds nothing. The inactive C2 appears only when the flag is true.
                // It is expected after C1 even though it was written first, because Assert.Equal
                // compares order.
                Assert.Equal(new[] { "C1" }, repository.GetABContactsbyContactName("Acme Supply", false).Select(c => c.ContactID));
                Assert.Equal(new[] { "C1", "C2" }, repository.GetABContactsbyContactName("Acme Supply", true).Select(c => c.ContactID));
                Assert.Empty(repository.GetABContactsbyContactName("Acme", true));
            }
        }

        [Fact]
        public void NothingIsReadWhileTheFileNumberIsZero()
        {
            using (var folder = new TestFolder())
            {
                // File 0 holds the very same records as file 9, so the empty results below come
                // from the zero file number, not from missing data.
                ABMasterRepository repository = Open(folder, 0);

                Assert.Null(repository.GetABContact("C1"));
                Assert.Empty(repository.GetABContactsbyContactName("Acme Supply", true));
                Assert.Null(repository.GetABCompany("C1"));
                Assert.Null(repository.GetABPerson("P1"));
            }
        }

        /// <summary>
        /// Writes the same records in file 9 and in file 0, the inactive Acme Supply first, and
        /// opens the repository on one of them.
        /// </summary>
        private static ABMasterRepository Open(TestFolder folder, int fileNum)
        {
            // Record 1 holds contacts, record 2 companies and record 6 persons, and both files
            // receive all six records before the repository opens.
            foreach (int file in new[] { ABFile, 0 })
            {
                folder.Insert(file, 1, new ABContactDataMapper(), new ABContact { ContactID = "C2", ContactName = "Acme Supply", Type = 1, Inactive = true });
                folder.Insert(file, 1, new ABContactDataMapper(), new ABContact { ContactID = "C1", ContactName = "Acme Supply", Type = 1 });
                folder.Insert(file, 1, new ABContactDataMapper(), new ABContact { ContactID = "C3", ContactName = "Acme Supply Co", Type = 1 });
                folder.Insert(file, 1, new ABContactDataMapper(), new ABContact { ContactID = "P1", ContactName = "Ann Lee", Type = 2 });
                folder.Insert(file, 2, new ABCompanyDataMapper(), new ABCompany { ContactID = "C1", CompanyName = "Acme Supply", PrimaryContactID = "P1", PrimaryPhone = "555-0100" });
                folder.Insert(file, 6, new ABPersonDataMapper(), new ABPerson { ContactID = "P1", PersonName = "Ann Lee", CompanyContactID = "C1", EmailAddress = "ann@acme.test" });
            }
            var repository = new ABMasterRepository();
            repository.OpenSession(folder.Path, fileNum);
            return repository;
        }
    }
}
