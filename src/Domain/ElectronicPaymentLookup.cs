/*
 * Pairs a payment ID with a bank account and electronic reference number as plain stored values
 * that raise no events; BeginLoadData and EndLoadData set and clear a flag that HasDataLoaded
 * returns unchanged.
 */
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    public class ElectronicPaymentLookup : IElectronicPaymentLookup, INotifyLoadData
    {
        private double _PaymentID;
        private string _BankAccount;
        private string _ElectronicReferenceNum;
        private bool _loadingData;


        public double PaymentID
        {
            get { return _PaymentID; }
            set { _PaymentID = value; }
        }
        public string BankAccount
        {
            get { return _BankAccount; }
            set { _BankAccount = value; }
        }
        public string ElectronicReferenceNum
        {
            get { return _ElectronicReferenceNum; }
            set { _ElectronicReferenceNum = value; }
        }

		/// <summary>
		/// Calls do not nest: one EndLoadData after two BeginLoadData calls already clears the
		/// flag.
		/// </summary>
		public void BeginLoadData()
		{
			_loadingData = true;
		}

		public void EndLoadData()
		{
			_loadingData = false;
		}

		public bool HasDataLoaded()
		{
			return _loadingData;
		}
    }
}
