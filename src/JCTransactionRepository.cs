using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Repository for Accounting object J/C Transaction
    /// </summary>
    public class JCTransactionRepository: IJCTransactionRepository, System.IDisposable
    {
        private DataFolder _dataFolder;

        private int _fileNum;

        private JCNewTransactionDataMapper _jcNewTransactionDataMapper;


        /// <summary>
        /// Reads the company data folder and transaction file number for subsequent data access.
        /// </summary>
        /// <param name="dataFolder">The data folder.</param>
        /// <param name="fileNum">The file num.</param>
        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder, CursorMode.None);
            _fileNum = fileNum;
        }

        /// <summary>
        /// Created on first use and reused by every later fetch in this repository.
        /// </summary>
        private JCNewTransactionDataMapper JCNewTransactionDataMapper
        {
            get
            {
                if (_jcNewTransactionDataMapper == null)
                {
                    _jcNewTransactionDataMapper = new JCNewTransactionDataMapper();
                }

                return _jcNewTransactionDataMapper;
            }
        }


        /// <summary>
        /// Gets the total of the paid amount for the commitments with the given number.
        /// It iterates through the JC Transactions file.
        /// </summary>
        /// <param name="commitment">The commitment number</param>
        /// <returns></returns>
        public double GetTransactionsTotalForCommitment(string commitment)
        {
            double total = 0;

            // A file number of 0 reads nothing, so the total stays 0.
            if (_fileNum != 0)
            {
                GenericRecord<JCNewTransaction> record = new GenericRecord<JCNewTransaction>(_fileNum, _dataFolder, JCTransactionDefs.JCTransactionRecordNum, JCNewTransactionDataMapper);
                record.Data = new JCNewTransaction();
                record.Data.Commitment = commitment;
                // The line item and type only seed the starting key for FetchGE. Records are then
                // taken in commitment, item and type key order from that point.
                record.Data.CommitmentLineItem = 1;
                record.Data.TransactionType = JCTransactionDefs.JCT_TransactionType_DollarsPaid;
                bool found;
                // Ends at the first record whose commitment differs, so it relies on the key keeping
                // each commitment's records together.
                for (found = record.FetchGE(JCTransactionDefs.JCT_AltKey_Commitment_Item_TranType, false); found && record.Data.Commitment == commitment; found = record.FetchNext(JCTransactionDefs.JCT_AltKey_Commitment_Item_TranType, false))
                {
                    // Other transaction types inside the commitment are skipped rather than ending
                    // the scan, so only dollars-paid amounts are summed.
                    if (record.Data.TransactionType == JCTransactionDefs.JCT_TransactionType_DollarsPaid)
                    {
                        total += record.Data.Amount;
                    }
                }
            }

            return total;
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
            if (disposing && _dataFolder != null)
            {
                _dataFolder.Close();
            }
        }

        #endregion
    }
}
