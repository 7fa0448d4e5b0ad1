/*
 * Links a payment id to a bank account and check number as plain settable properties;
 * BeginLoadData and EndLoadData only toggle a private flag.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Links a payment to the bank account and check that paid it.
    /// </summary>
    [CLSCompliant(false)]
    public class CheckPaymentLookup : ICheckPaymentLookup, INotifyLoadData
    {
        private string _BankAccount;
        /// <summary>
        /// A uint check number from 0 to 4,294,967,295, which is why the class and the property
        /// carry CLSCompliant(false).
        /// </summary>
        private uint _Check;
        private double _PaymentID;
        private bool _loadingData;

        public string BankAccount
        {
            get { return _BankAccount; }
            set { _BankAccount = value; }
        }
        [CLSCompliant(false)]
        public uint Check
        {
            get { return _Check; }
            set { _Check = value; }
        }
        public double PaymentID
        {
            get { return _PaymentID; }
            set { _PaymentID = value; }
        }

        public void BeginLoadData()
        {
            _loadingData = true;
        }

        public void EndLoadData()
        {
            _loadingData = false;
        }
    }
}
