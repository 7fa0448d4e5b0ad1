/*
 * Counts the records in one file of a data folder: OpenSession opens the folder with a local
 * cursor and remembers the file number, and GetTransactionCount reads that file's transaction
 * record. Dispose closes the folder opened by OpenSession.
 */
namespace Sage.CRE300.Accounting
{
    using System;
    using Sage.CRE300.Accounting.DAL;
    using Sage.Data.CRE;
    using Sage.Data.CRE.Transactional;

    public class GLTransactionRepository : IGLTransactionRepository, IDisposable
    {
        private DataFolder _dataFolder = null;
        private int _fileNum = 0;

        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder, CursorMode.Local, "", "");
            _fileNum = fileNum;
        }

        public int GetTransactionCount()
        {
            int results = 0;

            // A file number of 0, including the state before OpenSession, returns 0 without
            // touching the data folder.
            if (_fileNum != 0)
            {
                XioRecord transactionRecord = new XioRecord(_dataFolder, _fileNum, GLTransactionDefs.TransactionRecordNum,
                    new XioDictionary(_dataFolder, _fileNum));
                results = transactionRecord.NumRecords;
            }

            return results;
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern. 
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed folder is closed; with disposing false, or before any session,
            // nothing happens.
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }
        #endregion
    }
}
