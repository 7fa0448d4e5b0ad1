/*
 * Reads, adds, updates and removes lien waiver quick receive records in a data folder, and draws
 * new record IDs from a counter in a header record. OpenSession must be called first. It opens the
 * folder in shared mode and stores the file number, and every method does nothing, returns an
 * empty list or returns -1 while that number is zero. Update and Remove fetch the stored record by
 * ID and compare its DateTimeStamp with the caller's copy, throwing
 * DataConflictWithObjectException when they differ. Initialize and Add both bump the header
 * counter, and Add also inserts the record. Dispose closes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Sage.CRE300.Accounting.DAL;

namespace Sage.CRE300.Accounting
{
    public class APInvoiceRepository : IAPInvoiceRepository
    {
        private DataFolder _dataFolder;
        private int _fileNum;

        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder, CursorMode.Share, "", "");
            _fileNum = fileNum;
        }

        /// <summary>
        /// Callers get the same folder this repository uses, so disposing the repository closes it
        /// for them too.
        /// </summary>
        public DataFolder GetDataFolder()
        {
            return _dataFolder;
        }


        /// <summary>
        /// Only Initialize uses this mapper. Add reads the same header through the separate
        /// _apiGeneralDataMapper below.
        /// </summary>
        private APIGeneralDataMapper _apiGeneralHeaderDataMapper = null;
        private LienWaiverQuickReceiveDataMapper _apiLienWaiverQuickReceiveDataMapper = null;
        private APIGeneralDataMapper _apiGeneralDataMapper = null;

        #region Header

        private APIGeneralDataMapper APIGeneralHeaderDataMapper
        {
            get
            {
                if (_apiGeneralHeaderDataMapper == null)
                {
                    _apiGeneralHeaderDataMapper = new APIGeneralDataMapper();
                }
                return _apiGeneralHeaderDataMapper;
            }
        }

        private LienWaiverQuickReceiveDataMapper LWQuickReceiveDataMapper
        {
            get
            {
                if (_apiLienWaiverQuickReceiveDataMapper == null)
                {
                    _apiLienWaiverQuickReceiveDataMapper = new LienWaiverQuickReceiveDataMapper();
                }
                return _apiLienWaiverQuickReceiveDataMapper;
            }
        }

        private APIGeneralDataMapper APIGenDataMapper
        {
            get
            {
                if (_apiGeneralDataMapper == null)
                {
                    _apiGeneralDataMapper = new APIGeneralDataMapper();
                }
                return _apiGeneralDataMapper;
            }
        }

        #endregion Header

        /// <summary>
        /// Loads all matches first and then removes each through Remove, so each deletion does its
        /// own fetch by ID and timestamp check. A conflict throws part way through, and records
        /// already removed stay removed.
        /// </summary>
        public void RemoveQuickReceiveLienWaiversByVendorInvoice(string vendor, string invoice)
        {
            IEnumerable<LienWaiverQuickReceive> lwqrList = GetQuickReceiveLienWaiversByVendorInvoice(vendor, invoice);

            foreach (LienWaiverQuickReceive lwqr in lwqrList)
            {
                Remove(lwqr);
            }
        }

        /// <summary>
        /// Seeks on key 54 from the vendor and invoice, then reads forward while both match
        /// without regard to case. Returns an empty list when there is no session or no
        /// match.
        /// </summary>
        public IEnumerable<LienWaiverQuickReceive> GetQuickReceiveLienWaiversByVendorInvoice(string vendor, string invoice)
        {
            List<LienWaiverQuickReceive> lwqrList = new List<LienWaiverQuickReceive>();

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverQuickReceive> lwqr =
                    new GenericRecord<LienWaiverQuickReceive>(_fileNum, _dataFolder, 13, LWQuickReceiveDataMapper);
                lwqr.Data = new LienWaiverQuickReceive();
                lwqr.Data.Invoice = invoice;
                lwqr.Data.PrimaryVendor = vendor;

                for (bool bGoodSeek = lwqr.FetchGE(54, false); bGoodSeek; bGoodSeek = lwqr.FetchNext(54, false))
                {
                    if (string.Compare(lwqr.Data.PrimaryVendor, vendor, true) == 0 &&
                        string.Compare(lwqr.Data.Invoice, invoice, true) == 0)
                    {
                        lwqrList.Add(lwqr.Data);
                        // A fresh object replaces each added one so the next FetchNext does not
                        // fill the instance already in the list. For example, with vendor V1 and
                        // invoice 100, the records V1/100 and v1/100 are returned and the loop
                        // stops at V1/101.
                        lwqr.Data = new LienWaiverQuickReceive();
                    }
                    else
                        break;
                }

            }

            return lwqrList;
        }

        /// <summary>
        /// Reserves the next ID for a record without inserting it. It fetches the header with true,
        /// adds one to LastInvLWQuickReceive, copies that value to LWQuickReceiveId, and then
        /// writes and releases the header. For example, a counter of 41 gives the record ID 42 and
        /// leaves 42 in the header. It throws DataException when the header cannot be fetched.
        /// </summary>
        public void Initialize(LienWaiverQuickReceive lwqr)
        {
            if (_fileNum != 0)
            {
                GenericHeader<APIGeneral> header =
                    new GenericHeader<APIGeneral>(_fileNum, _dataFolder, 1, APIGeneralHeaderDataMapper);
                header.Data = new APIGeneral();

                if (header.FetchCurrent(true))
                {
                    header.Data.LastInvLWQuickReceive += 1;
                    lwqr.LWQuickReceiveId = (uint)header.Data.LastInvLWQuickReceive;
                    header.Update();
                    header.ReleaseCurrent();
                }
                else
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Certified Report ID.");
                }
            }
        }

        /// <summary>
        /// Fetches the stored record by ID on key 0 with true, and deletes it only when its
        /// timestamp equals the caller's. If no record has that ID, it returns without error.
        /// </summary>
        public void Remove(LienWaiverQuickReceive lwqr)
        {
            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverQuickReceive> quickrece =
                    new GenericRecord<LienWaiverQuickReceive>(_fileNum, _dataFolder, 13, LWQuickReceiveDataMapper);
                quickrece.Data = new LienWaiverQuickReceive();
                quickrece.Data.LWQuickReceiveId = lwqr.LWQuickReceiveId;

                if (quickrece.FetchEQ(0, true))
                {
                    if (quickrece.Data.DateTimeStamp.Equals(lwqr.DateTimeStamp))
                    {
                        quickrece.Delete();
                    }
                    else
                    {
                        // Releases what the fetch with true holds before throwing. The exception
                        // carries the stored copy so the caller can see its current values.
                        quickrece.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format("Data Conflict:  Lien waiver quick receive has changed."), quickrece.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 only when the write succeeds and the record can be fetched again, and -1 when
        /// there is no session or that fetch fails. Unlike Remove, a missing record throws, with a
        /// null object in the exception.
        /// </summary>
        public int Update(LienWaiverQuickReceive lwqr)
        {
            int rc = -1;

            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverQuickReceive> quickrece =
                    new GenericRecord<LienWaiverQuickReceive>(_fileNum, _dataFolder, 13, LWQuickReceiveDataMapper);
                quickrece.Data = new LienWaiverQuickReceive();
                quickrece.Data.LWQuickReceiveId = lwqr.LWQuickReceiveId;

                if (quickrece.FetchEQ(0, true))
                {
                    if (quickrece.Data.DateTimeStamp.Equals(lwqr.DateTimeStamp))
                    {
                        // The caller's object replaces the fetched one, so Update writes the
                        // caller's values to the record just fetched.
                        quickrece.Data = lwqr;
                        quickrece.Update();
                        // This second fetch by the same ID confirms the record can be read after
                        // the write, and rc stays -1 when it cannot.
                        if (quickrece.FetchEQ(0, false))
                        {
                            rc = 0;
                        }
                    }
                    else
                    {
                        quickrece.UnlockAllRecords();
                        throw new DataConflictWithObjectException(string.Format("Data Conflict:  Lien waiver quick receive has changed."), quickrece.Data);
                    }
                }
                else
                {
                    throw new DataConflictWithObjectException(string.Format("Data Conflict:  Lien waiver quick receive has changed."), null);
                }
            }

            return rc;
        }

        /// <summary>
        /// The new ID comes from the batch header counter, read with a lock and released once
        /// written; throws if the header cannot be read. The counter is written before the
        /// insert, so an insert that fails still uses up that number. For example, if the last
        /// value was 17, the new record gets 18 and the next Add gets 19.
        /// </summary>
        public void Add(LienWaiverQuickReceive lwqr)
        {
            if (_fileNum != 0)
            {
                GenericRecord<LienWaiverQuickReceive> quickrece =
                    new GenericRecord<LienWaiverQuickReceive>(_fileNum, _dataFolder, 13, LWQuickReceiveDataMapper);
                quickrece.Data = lwqr;

                GenericHeader<APIGeneral> aPIBatchHead =
               new GenericHeader<APIGeneral>(_fileNum, _dataFolder, 1, APIGenDataMapper);
                aPIBatchHead.Data = new APIGeneral();
                if (!aPIBatchHead.FetchCurrent(true))
                {
                    throw new DataException("Data Conflict:  Cannot retrieve last Certified Report ID.");
                }

                aPIBatchHead.Data.LastInvLWQuickReceive += 1;

                // The ID is assigned before the header is written, so the record carries the same
                // number the header now holds.
                quickrece.Data.LWQuickReceiveId = aPIBatchHead.Data.LastInvLWQuickReceive;
                aPIBatchHead.Update();
                aPIBatchHead.ReleaseCurrent();


                try
                {
                    quickrece.Insert();
                }
                catch (Exception) { }

                // Whether the record can be read back by its new ID decides success, and a
                // DataException is thrown when it cannot.
                if (!quickrece.FetchEQ(0, false))
                {
                    throw new DataException(string.Format("Data Conflict: Certified Report could not be added."));
                }
            }
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the folder opened by OpenSession is closed; a repository without a session has
        /// nothing to release.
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
