/*
 * Looks up address book contacts, companies and persons in a data folder and returns them as
 * domain objects, with null or an empty list when nothing is found. OpenSession must run first. It
 * opens the folder in shared mode and stores the file number that each lookup passes to
 * GenericRecord. While that number is zero, every lookup returns null or an empty list without
 * reading. Each entity type gets its own data mapper, created on first use and kept for later
 * lookups. Dispose closes the folder the session opened.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Sage.CRE300.Accounting;
using Sage.CRE300.Accounting.DAL;

namespace Sage.CRE300.Accounting
{
    public class ABMasterRepository : IABMasterRepository
    {
        /// <summary>
        /// Null until OpenSession runs; Dispose closes it.
        /// </summary>
        private DataFolder _dataFolder;
        /// <summary>
        /// Zero means no open session, and each lookup checks it before reading.
        /// </summary>
        private int _fileNum;

        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder, CursorMode.Share, "", "");
            _fileNum = fileNum;
        }

        #region ABContact

        private ABContactDataMapper _abContactDataMapper = null;
        /// <summary>
        /// The mapper is built on first access and reused, so every contact read in this repository
        /// shares one instance.
        /// </summary>
        private ABContactDataMapper ABContactDataMapper
        {
            get
            {
                if (_abContactDataMapper == null)
                {
                    _abContactDataMapper = new ABContactDataMapper();
                }
                return _abContactDataMapper;
            }
        }
        /// <summary>
        /// Fills a search record with only the contact ID and fetches an exact match on key 0. It
        /// returns that filled record when one is found, and null when none matches or no session
        /// is open.
        /// </summary>
        public IABContact GetABContact(string abContactGUID)
        {
            if (_fileNum != 0)
            {
                GenericRecord<ABContact> abContact =
                    new GenericRecord<ABContact>(_fileNum, _dataFolder, 1, ABContactDataMapper);

                abContact.Data = new ABContact();
                abContact.Data.ContactID = abContactGUID;

                if (abContact.FetchEQ(0, false))
                {
                    return abContact.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Seeks the first record at or after the name on key 1, then reads forward while the name
        /// still matches ignoring case, and stops at the first different name. For example, with
        /// Smith (active), smith (inactive) and Smithe in order and bIncludeInactive false, only
        /// the first is returned and the loop ends at Smithe.
        /// </summary>
        public IEnumerable<IABContact> GetABContactsbyContactName(string contactName, bool bIncludeInactive)
        {
            List<IABContact> abContactList = new List<IABContact>();

            if (_fileNum != 0)
            {
                GenericRecord<ABContact> abContact = new GenericRecord<ABContact>(_fileNum, _dataFolder, 1, ABContactDataMapper);
                abContact.Data = new ABContact();
                // The seek record carries Inactive as false alongside the name, and both are part
                // of the record used for the key 1 seek.
                abContact.Data.Inactive = false;
                abContact.Data.ContactName = contactName;

                for (bool bGoodSeek = abContact.FetchGE(1, false); bGoodSeek; bGoodSeek = abContact.FetchNext(1, false))
                {
                    if (string.Compare(abContact.Data.ContactName, contactName, true) == 0)
                    {
                        if (bIncludeInactive || !abContact.Data.Inactive)
                        {
                            abContactList.Add(abContact.Data);
                            // Each added record gets a fresh object in its place, so the next
                            // FetchNext fills a new ABContact rather than the one already in the
                            // list. Skipped inactive records keep theirs.
                            abContact.Data = new ABContact();
                        }
                    }
                    else
                        break;
                }
            }
            return abContactList;
        }

        #endregion ABContact

        #region ABCompany

        private ABCompanyDataMapper _abCompanyDataMapper = null;
        private ABCompanyDataMapper ABCompanyDataMapper
        {
            get
            {
                if (_abCompanyDataMapper == null)
                {
                    _abCompanyDataMapper = new ABCompanyDataMapper();
                }
                return _abCompanyDataMapper;
            }
        }
        /// <summary>
        /// Uses the same exact lookup by contact ID on key 0 as GetABContact, but with record
        /// argument 2 and the company mapper. It returns null when nothing matches.
        /// </summary>
        public IABCompany GetABCompany(string abContactGUID)
        {
            if (_fileNum != 0)
            {
                GenericRecord<ABCompany> abCompany =
                    new GenericRecord<ABCompany>(_fileNum, _dataFolder, 2, ABCompanyDataMapper);

                abCompany.Data = new ABCompany();
                abCompany.Data.ContactID = abContactGUID;

                if (abCompany.FetchEQ(0, false))
                {
                    return abCompany.Data;
                }
            }

            return null;
        }

        #endregion ABCompany

        #region ABPerson

        private ABPersonDataMapper _abPersonDataMapper = null;
        private ABPersonDataMapper ABPersonDataMapper
        {
            get
            {
                if (_abPersonDataMapper == null)
                {
                    _abPersonDataMapper = new ABPersonDataMapper();
                }
                return _abPersonDataMapper;
            }
        }
        /// <summary>
        /// Follows the same pattern again, with record argument 6 and the person mapper.
        /// </summary>
        public IABPerson GetABPerson(string abContactGUID)
        {
            if (_fileNum != 0)
            {
                GenericRecord<ABPerson> abPerson =
                    new GenericRecord<ABPerson>(_fileNum, _dataFolder, 6, ABPersonDataMapper);

                abPerson.Data = new ABPerson();
                abPerson.Data.ContactID = abContactGUID;

                if (abPerson.FetchEQ(0, false))
                {
                    return abPerson.Data;
                }
            }

            return null;
        }

        #endregion ABPerson

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// A repository whose session was never opened has a null folder, so disposing it does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }

        #endregion IDisposable
    }
}
