/*
 * Provides cash management access: payables and receivables bank account lists, the GL cash
 * account for a receivables bank, and last-number counters stored by key.
 */
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    public interface ICMMasterRepository
    {
        IEnumerable<IBankAccountListItem> GetAPBankAccountListItems();
        IBankAccountListItem GetAPBankAccountListItemByBankAccount(string bankAccount);
        IEnumerable<IBankAccountListItem> GetARBankAccountListItems();
        string GetGLCashAccountByARBank(string bankAccount);
        bool LockBankAccount(string bankAccount);
        bool UnlockBankAccount();
        /// <summary>
        /// ReadLastNumber returns the value through an out parameter and a bool result. The unlock
        /// calls take no key, unlike their lock partners.
        /// </summary>
        bool ReadLastNumber(string key, out double value);
        void WriteLastNumber(string key, double value);
        void UpdateLastNumber(string key, double value);
        bool LockLastNumber(string key);
        bool UnlockLastNumber();

    }
}
