namespace Sage.CRE300.Accounting
{
    using Sage.CRE300.Accounting.DAL;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE.Transactional;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Reads the bank accounts of the cash management file and keeps its last-number counters.
    /// Nothing is read or written while the file number is 0. Each lock taken here is kept until
    /// the matching Unlock releases it.
    /// </summary>
    public class CMMasterRepository : ICMMasterRepository, IDisposable
    {
        private const int BankAccountIndex = 1;
        private const int LastNumberIndex = 2;

        private const int PrimaryKey = 0;

        private DataFolder _dataFolder;
        private int _fileNum;
        private BankAccountListItemDataMapper _bankAccountListItemDataMapper;
        private BankAccountGLAccountsDataMapper _bankAccountGLAccountsDataMapper;
        private CMLastNumberDataMapper _cmLastNumberDataMapper;
        private GenericRecord<BankAccountListItem> _lockedBankAccount;
        private GenericRecord<CMLastNumber> _lockedLastNumber;

        /// <summary>
        /// Must be called before any other member. Until then _fileNum stays 0 and nothing is read.
        /// </summary>
        public void OpenSession(string dataFolder, int fileNum)
        {
            _dataFolder = new DataFolder(dataFolder);
            _fileNum = fileNum;
        }

        /// <summary>
        /// Releases the session's locks on the record type of a Lock member and forgets it. False
        /// when nothing is locked.
        /// </summary>
        private static bool Unlock<T>(ref GenericRecord<T> locked)
        {
            bool result = locked != null;

            if (result)
            {
                locked.UnlockAllRecords();
                locked = null;
            }

            return result;
        }

        #region Bank accounts

        private BankAccountListItemDataMapper BankAccountListItemDataMapper
        {
            get
            {
                if (_bankAccountListItemDataMapper == null)
                {
                    _bankAccountListItemDataMapper = new BankAccountListItemDataMapper();
                }

                return _bankAccountListItemDataMapper;
            }
        }

        private BankAccountGLAccountsDataMapper BankAccountGLAccountsDataMapper
        {
            get
            {
                if (_bankAccountGLAccountsDataMapper == null)
                {
                    _bankAccountGLAccountsDataMapper = new BankAccountGLAccountsDataMapper();
                }

                return _bankAccountGLAccountsDataMapper;
            }
        }

        private GenericRecord<BankAccountListItem> BankAccountRecord(string bankAccount)
        {
            var bank = new GenericRecord<BankAccountListItem>(_fileNum, _dataFolder, BankAccountIndex, BankAccountListItemDataMapper) { Data = new BankAccountListItem() };

            bank.Data.BankAccount = bankAccount;
            return bank;
        }

        /// <summary>
        /// The bank accounts for which valid is true, in bank account order.
        /// </summary>
        private IEnumerable<IBankAccountListItem> GetBankAccountListItems(Func<IBankAccountListItem, bool> valid)
        {
            var banks = new List<IBankAccountListItem>();

            if (_fileNum != 0)
            {
                var bank = BankAccountRecord(null);
                var found = bank.FetchFirst(PrimaryKey, false);

                while (found)
                {
                    if (valid(bank.Data))
                    {
                        banks.Add(bank.Data);
                        bank.Data = new BankAccountListItem();
                    }

                    found = bank.FetchNext(PrimaryKey, false);
                }
            }

            return banks;
        }

        /// <summary>
        /// The bank accounts valid for payables.
        /// </summary>
        public IEnumerable<IBankAccountListItem> GetAPBankAccountListItems()
        {
            return GetBankAccountListItems(b => b.ValidAPBankAccount);
        }

        public IBankAccountListItem GetAPBankAccountListItemByBankAccount(string bankAccount)
        {
            if (_fileNum != 0)
            {
                var bank = BankAccountRecord(bankAccount);

                if (bank.FetchEQ(PrimaryKey, false))
                {
                    return bank.Data;
                }
            }

            return null;
        }

        /// <summary>
        /// The bank accounts valid for receivables.
        /// </summary>
        public IEnumerable<IBankAccountListItem> GetARBankAccountListItems()
        {
            return GetBankAccountListItems(b => b.ValidRcvblsBankAcct);
        }

        /// <summary>
        /// The cash GL account receivables post to for the bank: its receivables cash account when
        /// the bank keeps several cash accounts, else its general one. Empty when the bank is not
        /// found.
        /// </summary>
        public string GetGLCashAccountByARBank(string bankAccount)
        {
            string account = string.Empty;

            if (_fileNum != 0)
            {
                var bank = new GenericRecord<BankAccountGLAccounts>(_fileNum, _dataFolder, BankAccountIndex, BankAccountGLAccountsDataMapper) { Data = new BankAccountGLAccounts() };

                bank.Data.BankAccount = bankAccount;
                if (bank.FetchEQ(PrimaryKey, false))
                {
                    account = bank.Data.MultipleCashAccounts ? bank.Data.ReceivablesGLAccount : bank.Data.GeneralGLAccount;
                }
            }

            return account;
        }

        /// <summary>
        /// False when the session has no file number, the bank account is not found or another
        /// session holds it.
        /// </summary>
        public bool LockBankAccount(string bankAccount)
        {
            bool result = false;

            if (_fileNum != 0)
            {
                var bank = BankAccountRecord(bankAccount);

                result = bank.LockRecord();
                if (result)
                {
                    _lockedBankAccount = bank;
                }
            }

            return result;
        }

        /// <summary>
        /// Releases the bank account LockBankAccount locked; false when it holds none.
        /// </summary>
        public bool UnlockBankAccount()
        {
            return Unlock(ref _lockedBankAccount);
        }

        #endregion

        #region Last numbers

        private CMLastNumberDataMapper CMLastNumberDataMapper
        {
            get
            {
                if (_cmLastNumberDataMapper == null)
                {
                    _cmLastNumberDataMapper = new CMLastNumberDataMapper();
                }

                return _cmLastNumberDataMapper;
            }
        }

        private GenericRecord<CMLastNumber> LastNumberRecord(string key)
        {
            var last = new GenericRecord<CMLastNumber>(_fileNum, _dataFolder, LastNumberIndex, CMLastNumberDataMapper) { Data = new CMLastNumber() };

            last.Data.Key = key;
            return last;
        }

        /// <summary>
        /// value is 0 when the result is false: no session file number, or no counter of that key.
        /// </summary>
        public bool ReadLastNumber(string key, out double value)
        {
            bool found = false;

            value = 0;
            if (_fileNum != 0)
            {
                var last = LastNumberRecord(key);

                found = last.FetchEQ(PrimaryKey, false);
                if (found)
                {
                    value = last.Data.Value;
                }
            }

            return found;
        }

        /// <summary>
        /// Adds a new counter; the engine refuses a key that already exists.
        /// </summary>
        public void WriteLastNumber(string key, double value)
        {
            if (_fileNum != 0)
            {
                var last = LastNumberRecord(key);

                last.Data.Value = value;
                last.Insert();
            }
        }

        /// <summary>
        /// Rewrites an existing counter. The fetch locks it, so a counter another session holds is
        /// left as it is; the write releases the lock, but the counter this session holds through
        /// LockLastNumber stays locked until UnlockLastNumber.
        /// </summary>
        public void UpdateLastNumber(string key, double value)
        {
            if (_fileNum != 0)
            {
                var last = LastNumberRecord(key);

                if (last.FetchEQ(PrimaryKey, true))
                {
                    last.Data.Value = value;
                    last.Update();
                    if (_lockedLastNumber != null)
                    {
                        _lockedLastNumber.LockRecord();
                    }
                }
            }
        }

        /// <summary>
        /// False when the session has no file number, the counter is not found or another session
        /// holds it.
        /// </summary>
        public bool LockLastNumber(string key)
        {
            bool result = false;

            if (_fileNum != 0)
            {
                var last = LastNumberRecord(key);

                result = last.FetchEQ(PrimaryKey, true);
                if (result)
                {
                    _lockedLastNumber = last;
                }
            }

            return result;
        }

        /// <summary>
        /// Releases the counter LockLastNumber locked; false when it holds none.
        /// </summary>
        public bool UnlockLastNumber()
        {
            return Unlock(ref _lockedLastNumber);
        }

        #endregion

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
