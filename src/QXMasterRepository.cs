/*
 * Counts security users and displayed security roles by scanning records of one security file.
 * OpenSession must be called first to set the data folder and file number. While the file number
 * is zero, both counts return 0 without reading anything. Each count builds a GenericRecord over
 * its own record number and walks it with FetchFirst on key 0, then FetchNext, until no record is
 * found. Mappers are created lazily and kept for the repository's lifetime, and Dispose closes the
 * folder opened by OpenSession.
 */
using Sage.Data.CRE.Transactional;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    public class QXMasterRepository : IQXMasterRepository, System.IDisposable
    {
        private DataFolder _dataFolder;

        private int _fileNum;

        private SecurityUserDataMapper _securityUserDataMapper;

        private SecurityRoleDataMapper _securityRoleDataMapper;

        /// <summary>
        /// Reads the company data folder and security file number for subsequent data access.
        /// </summary>
        /// <param name="dataFolder">The data folder.</param>
        /// <param name="fileNum">The file num.</param>
        public void OpenSession(string dataFolder, int fileNum)
        {
            // The folder is held until Dispose closes it, and a file number of 0 makes every count
            // skip reading.
            _dataFolder = new DataFolder(dataFolder, CursorMode.None);
            _fileNum = fileNum;
        }

        private SecurityUserDataMapper SecurityUserDataMapper
        {
            get
            {
                // Created on first use and reused by every later GetUserCount call.
                if (_securityUserDataMapper == null)
                {
                    _securityUserDataMapper = new SecurityUserDataMapper();
                }
                return _securityUserDataMapper;
            }
        }


        /// <summary>
        /// Gets a count of all users.
        /// </summary>
        public int GetUserCount()
        {
            int count = 0;
            if (_fileNum != 0)
            {
                // One SecurityUser instance is reused across fetches, since only the count is
                // kept. For example, three users give 3, and an empty file makes FetchFirst false
                // so the result is 0.
                GenericRecord<SecurityUser> record = new GenericRecord<SecurityUser>(_fileNum, _dataFolder, 1, SecurityUserDataMapper);
                record.Data = new SecurityUser();
                bool found = record.FetchFirst(0, false);

                while (found)
                {
                    count++;
                    found = record.FetchNext();
                }
            }

            return count;
        }

        private SecurityRoleDataMapper SecurityRoleDataMapper
        {
            get
            {
                if (_securityRoleDataMapper == null)
                {
                    _securityRoleDataMapper = new SecurityRoleDataMapper();
                }
                return _securityRoleDataMapper;
            }
        }

        /// <summary>
        /// Gets a count of all displayed roles.
        /// </summary>
        public int GetRoleCount()
        {
            int count = 0;
            if (_fileNum != 0)
            {
                GenericRecord<SecurityRole> record = new GenericRecord<SecurityRole>(_fileNum, _dataFolder, 4, SecurityRoleDataMapper);
                record.Data = new SecurityRole();
                bool found = record.FetchFirst(0, false);

                while (found)
                {
                    // Every role is visited, but only those with Displayed set are counted. For
                    // example, five roles with two hidden give 3.
                    if (record.Data.Displayed)
                    {
                        count++;
                    }
                    found = record.FetchNext();
                }
            }

            return count;
        }
        #region IDisposable Members

        /// <summary>
        /// Releases all resources used.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all resources used by this Component.
        /// </summary>
        /// <param name="disposing">Indicator to determine if resources should be released.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The null check covers a repository disposed before OpenSession was ever called.
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }

        #endregion

    }
}
