using System.Collections;
using System.Collections.Generic;
using System.Data;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Repository for Aatrix groups and their items kept in the system file. Every method reads or
    /// writes nothing when the file number is 0: lookups return null, lists come back empty and
    /// Update returns -1.
    /// </summary>
    public class PRSystemRepository : IPRSystemRepository, System.IDisposable
    {
        /// <summary>
        /// Key index used for every fetch in this class. For items it is searched with both the
        /// group id and the item id set.
        /// </summary>
        private const int PRIMARY_KEY = 0;

        private DataFolder _dataFolder;

        private int _fileNum;

        private PRAatrixGroupDataMapper _aatrixGroupDataMapper;

        private PRAatrixGroupItemDataMapper _aatrixGroupItemDataMapper;

        /// <summary>
        /// Reads the company data folder and system file number for subsequent data access.
        /// </summary>
        /// <param name="dataFolder">The data folder.</param>
        /// <param name="fileNum">The file num.</param>
        public void OpenSession(string dataFolder, int fileNum)
        {
            // This overload leaves the PRSystemDefs record numbers as they are, so they must
            // already have been set.
            _dataFolder = new DataFolder(dataFolder, CursorMode.None);
            _fileNum = fileNum;
        }

        /// <summary>
        /// Opens the session.
        /// </summary>
        /// <param name="dataFolder">The data folder.</param>
        /// <param name="fileNum">The file num.</param>
        /// <param name="aatrixGroupRecordNumber">The aatrix group record number.</param>
        /// <param name="aatrixGroupItemRecordNumber">The aatrix group item record number.</param>
        public void OpenSession(string dataFolder, int fileNum, int aatrixGroupRecordNumber, int aatrixGroupItemRecordNumber)
        {
            _dataFolder = new DataFolder(dataFolder, CursorMode.None);
            _fileNum = fileNum;
            // These are set on PRSystemDefs, not on this instance, so they affect every repository
            // that reads them, not just this session.
            PRSystemDefs.AatrixGroupRecordNum = aatrixGroupRecordNumber;
            PRSystemDefs.AatrixGroupItemRecordNum = aatrixGroupItemRecordNumber;
        }

        /// <summary>
        /// Gets the data folder.
        /// </summary>
        /// <returns></returns>
        public DataFolder GetDataFolder()
        {
            return _dataFolder;
        }

        /// <summary>
        /// Needs an open session. The XioRecord is built on the group record number, whichever file
        /// list is passed.
        /// </summary>
        public void EnableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers)
        {
            XioRecord xioRecord = new XioRecord(_dataFolder, _fileNum, PRSystemDefs.AatrixGroupRecordNum, new XioDictionary(_dataFolder, _fileNum));
            xioRecord.EnableRLS(listOfFileAndAuthNumbers);
        }

        public void DisableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers)
        {
            XioRecord xioRecord = new XioRecord(_dataFolder, _fileNum, PRSystemDefs.AatrixGroupRecordNum, new XioDictionary(_dataFolder, _fileNum));
            xioRecord.DisableRLS(listOfFileAndAuthNumbers);
        }


        private PRAatrixGroupDataMapper PRAatrixGroupDataMapper
        {
            get
            {
                if (_aatrixGroupDataMapper == null)
                {
                    _aatrixGroupDataMapper = new PRAatrixGroupDataMapper();
                }
                return _aatrixGroupDataMapper;
            }
        }
        /// <summary>
        /// Gets the aatrix group.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <returns></returns>
        [System.CLSCompliant(false)]
        public IPRAatrixGroup GetAatrixGroup(string groupId)
        {
            if (_fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> record = new GenericRecord<PRAatrixGroup>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);

                record.Data = new PRAatrixGroup();

                // Fetch using primary key
                record.Data.AatrixGroupId = groupId;
                if (record.FetchEQ(PRIMARY_KEY))
                {
                    return record.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the aatrix groups.
        /// </summary>
        /// <returns></returns>
        [System.CLSCompliant(false)]
        public IEnumerable<IPRAatrixGroup> GetAatrixGroups()
        {
            List<IPRAatrixGroup> returnList = new List<IPRAatrixGroup>();
            if (_fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> record = new GenericRecord<PRAatrixGroup>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);

                record.Data = new PRAatrixGroup();

                // Walks the whole group record from the first key, so groups come back in primary
                // key order.
                bool found = record.FetchFirst(PRIMARY_KEY, false);

                while (found)
                {
                    returnList.Add(record.Data);
                    // need to get a new data instance, since the returnList must have distinct entries
                    record.Data = new PRAatrixGroup();
                    found = record.FetchNext();
                }
            }
            return returnList;
        }


        /// <summary>
        /// Initializes the aatrix group for add.
        /// </summary>
        /// <param name="group">The group.</param>
        public void Initialize(PRAatrixGroup group)
        {
            if (_fileNum != 0)
            {
                // New groups start active. The flag is left alone when no session file is open.
                group.GroupIsActive = true;
            }
        }

        /// <summary>
        /// Removes the specified group.
        /// </summary>
        /// <param name="group">The group.</param>
        public void Remove(PRAatrixGroup group)
        {
            if (_fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> record = new GenericRecord<PRAatrixGroup>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);

                record.Data = new PRAatrixGroup();

                // Fetch using primary key
                record.Data.AatrixGroupId = group.AatrixGroupId;
                // A group that no longer exists is ignored; no exception is raised.
                if (record.FetchEQ(PRIMARY_KEY, true))
                {
                    record.Delete();
                }
            }
        }

        /// <summary>
        /// Updates the specified group.
        /// </summary>
        /// <param name="group">The group.</param>
        public int Update(PRAatrixGroup group)
        {
            // Stays -1 when no session is open or the record cannot be re-read after the update.
            // It is 0 only when that re-read succeeds.
            int returnValue = -1;

            if (_fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> record = new GenericRecord<PRAatrixGroup>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);

                record.Data = new PRAatrixGroup();

                // Fetch using primary key
                record.Data.AatrixGroupId = group.AatrixGroupId;
                // A missing record is treated as a conflict and throws, unlike Remove, which
                // ignores it.
                if (record.FetchEQ(PRIMARY_KEY, true))
                {
                    // update
                    record.Data = group;
                    record.Update();
                    if (record.FetchEQ(PRIMARY_KEY))
                    {
                        returnValue = 0;
                    }
                }
                else
                {
                    // record being updated does not exist
                    throw new DataConflictWithObjectException(string.Format("Data Conflict:  Aatrix Group {0} has been deleted.", group.AatrixGroupId), null);
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Adds the specified group.
        /// </summary>
        /// <param name="group">The group.</param>
        public void Add(PRAatrixGroup group)
        {
            // A group with a null or empty id is skipped without error, so nothing is inserted.
            if (_fileNum != 0 && !string.IsNullOrEmpty(group.AatrixGroupId))
            {
                // add 
                GenericRecord<PRAatrixGroup> record = new GenericRecord<PRAatrixGroup>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);

                record.Data = group;
                record.Insert();

                // it is hard to detect if the add failed do to key already existing until it is attempted
                if (!record.FetchEQ(PRIMARY_KEY))
                {
                    // Can't find the one just added.  Throw exception.
                    throw new DataException(string.Format("Data Conflict:  Aatrix Group {0} could not be added.", group.AatrixGroupId));
                }
            }
        }

        #region aatrix items

        private PRAatrixGroupItemDataMapper PRAatrixGroupItemDataMapper
        {
            get
            {
                if (_aatrixGroupItemDataMapper == null)
                {
                    _aatrixGroupItemDataMapper = new PRAatrixGroupItemDataMapper();
                }
                return _aatrixGroupItemDataMapper;
            }
        }
        /// <summary>
        /// Gets the aatrix group item.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <param name="itemId">The item id.</param>
        /// <returns></returns>
        [System.CLSCompliant(false)]
        public IPRAatrixGroupItem GetAatrixGroupItem(string groupId, string itemId)
        {
            if (_fileNum != 0)
            {
                // Items are read from their own record number, kept apart from the groups.
                GenericRecord<PRAatrixGroupItem> record = new GenericRecord<PRAatrixGroupItem>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);

                record.Data = new PRAatrixGroupItem();

                // Fetch using primary key
                record.Data.AatrixGroupId = groupId;
                record.Data.PRItemId = itemId;
                if (record.FetchEQ(PRIMARY_KEY))
                {
                    return record.Data;
                }
            }

            return null;
        }


        /// <summary>
        /// Gets the aatrix group items.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <returns></returns>
        [System.CLSCompliant(false)]
        public IEnumerable<IPRAatrixGroupItem> GetAatrixGroupItems(string groupId)
        {
            List<IPRAatrixGroupItem> returnList = new List<IPRAatrixGroupItem>();
            if (_fileNum != 0)
            {
                GenericRecord<PRAatrixGroupItem> record = new GenericRecord<PRAatrixGroupItem>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);

                record.Data = new PRAatrixGroupItem();

                // Fetch using primary key
                record.Data.AatrixGroupId = groupId;
                // An empty item id seeds the lowest key under this group, so FetchGE lands on the
                // group's first item.
                record.Data.PRItemId = string.Empty;

                bool found = record.FetchGE(PRIMARY_KEY, false);

                // Stops at the first item of another group or at the end of the file. A group with
                // no items yields an empty list.
                while (found && record.Data.AatrixGroupId == groupId)
                {
                    returnList.Add(record.Data);
                    // need to get a new data instance, since the returnList must have distinct entries
                    record.Data = new PRAatrixGroupItem();
                    found = record.FetchNext();
                    // Fetching past that last item
                    if (found && !record.Data.AatrixGroupId.Equals(groupId))
                    {
                        found = false;
                    }
                }
            }
            return returnList;
        }


        /// <summary>
        /// Initializes the aatrix group item for add.
        /// </summary>
        /// <param name="groupItem">The group item.</param>
        public void Initialize(PRAatrixGroupItem groupItem)
        {
        }

        /// <summary>
        /// Removes the specified group item.
        /// </summary>
        /// <param name="groupItem">The group item.</param>
        public void Remove(PRAatrixGroupItem groupItem)
        {
            if (_fileNum != 0)
            {
                GenericRecord<PRAatrixGroupItem> record = new GenericRecord<PRAatrixGroupItem>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);

                record.Data = new PRAatrixGroupItem();

                // Fetch using primary key
                record.Data.AatrixGroupId = groupItem.AatrixGroupId;
                record.Data.PRItemId = groupItem.PRItemId;
                // An item that no longer exists is ignored; no exception is raised.
                if (record.FetchEQ(PRIMARY_KEY, true))
                {
                    record.Delete();
                }
            }
        }

        /// <summary>
        /// Updates the specified group item.
        /// </summary>
        /// <param name="groupItem">The group item.</param>
        public int Update(PRAatrixGroupItem groupItem)
        {
            int returnValue = -1;

            if (_fileNum != 0)
            {
                GenericRecord<PRAatrixGroupItem> record = new GenericRecord<PRAatrixGroupItem>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);

                record.Data = new PRAatrixGroupItem();

                // Fetch using primary key
                record.Data.AatrixGroupId = groupItem.AatrixGroupId;
                record.Data.PRItemId = groupItem.PRItemId;
                // A missing item throws a conflict, as the group Update does.
                if (record.FetchEQ(PRIMARY_KEY, true))
                {
                    // update
                    record.Data = groupItem;
                    record.Update();
                    if (record.FetchEQ(PRIMARY_KEY))
                    {
                        returnValue = 0;
                    }
                }
                else
                {
                    // record being updated does not exist
                    throw new DataConflictWithObjectException(string.Format("Data Conflict:  Aatrix Group Item {0} {1} has been deleted.", groupItem.AatrixGroupId, groupItem.PRItemId), null);
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Adds the specified group item.
        /// </summary>
        /// <param name="groupItem">The group item.</param>
        public void Add(PRAatrixGroupItem groupItem)
        {
            // Both ids must be non-empty. Otherwise nothing is inserted and no error is raised.
            if (_fileNum != 0 && !string.IsNullOrEmpty(groupItem.AatrixGroupId) && !string.IsNullOrEmpty(groupItem.PRItemId))
            {
                // add 
                GenericRecord<PRAatrixGroupItem> record = new GenericRecord<PRAatrixGroupItem>(_fileNum, _dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);

                record.Data = groupItem;
                record.Insert();

                // it is hard to detect if the add failed do to key already existing until it is attempted
                if (!record.FetchEQ(PRIMARY_KEY))
                {
                    // Can't find the one just added.  Throw exception.
                    throw new DataException(string.Format("Data Conflict:  Aatrix Group Item {0} {1} could not be added.", groupItem.AatrixGroupId, groupItem.PRItemId));
                }
            }
        }
        #endregion 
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
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }

        #endregion

    }
}
