namespace Sage.CRE300.Accounting
{
    using Sage.CRE300.Accounting.DAL.DataMappers;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE.Transactional;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Reads the customers of the receivables master file. Nothing is read while the file number
    /// is 0.
    /// </summary>
    public class ARMasterRepository : IARMasterRepository, IDisposable
    {
        private const int CustomerIndex = 1;

        private const int PrimaryKey = 0;

        /// <summary>
        /// Stored customer status value. GetActiveCustomerCount counts the customers that have it.
        /// </summary>
        private const short CUSTOMER_STATUS_ACTIVE = 1;

        private DataFolder _dataFolder;
        private int _fileNum;
        private ARCustomerDataMapper _arCustomerDataMapper;

        /// <summary>
        /// Must be called before any other member. Until then _fileNum stays 0 and nothing is read.
        /// </summary>
        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder);
            _fileNum = fileNum;
        }

        private ARCustomerDataMapper ARCustomerDataMapper
        {
            get
            {
                if (_arCustomerDataMapper == null)
                {
                    _arCustomerDataMapper = new ARCustomerDataMapper();
                }

                return _arCustomerDataMapper;
            }
        }

        /// <summary>
        /// Counts the customers whose status is active.
        /// </summary>
        public int GetActiveCustomerCount()
        {
            int count = 0;

            foreach (ARCustomer customer in GetAllARCustomers())
            {
                if (customer.Status == CUSTOMER_STATUS_ACTIVE)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Every customer, in customer code order.
        /// </summary>
        public IEnumerable<ARCustomer> GetAllARCustomers()
        {
            var customers = new List<ARCustomer>();

            if (_fileNum != 0)
            {
                var cust = new GenericRecord<ARCustomer>(_fileNum, _dataFolder, CustomerIndex, ARCustomerDataMapper) { Data = new ARCustomer() };
                var found = cust.FetchFirst(PrimaryKey, false);

                while (found)
                {
                    customers.Add(cust.Data);
                    cust.Data = new ARCustomer();
                    found = cust.FetchNext(PrimaryKey, false);
                }
            }

            return customers;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the data folder OpenSession opened. The override point is kept for derived types.
        /// </summary>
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
