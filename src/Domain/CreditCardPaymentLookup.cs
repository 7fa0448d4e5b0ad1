/*
 * Pairs a payment ID with a credit card ID, reference number and vendor as plain stored values
 * without change notification, plus the load flag whose HasDataLoaded result is true only between
 * BeginLoadData and EndLoadData.
 */
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    public class CreditCardPaymentLookup : ICreditCardPaymentLookup, INotifyLoadData
    {
        /// <summary>
        /// Both IDs are doubles and compare exactly only while they stay whole numbers no larger
        /// than 2^53.
        /// </summary>
        private double _PaymentID;
        private double _CreditCardID;
        private string _CreditCardReferenceNum;
        private string _CreditCardVendor;
        private bool _loadingData;
        
        public double PaymentID
        {
            get { return _PaymentID; }
            set { _PaymentID = value; }
        }
        public double CreditCardID
        {
            get { return _CreditCardID; }
            set { _CreditCardID = value; }
        }
        public string CreditCardReferenceNum
        {
            get { return _CreditCardReferenceNum; }
            set { _CreditCardReferenceNum = value; }
        }
        public string CreditCardVendor
        {
            get { return _CreditCardVendor; }
            set { _CreditCardVendor = value; }
        }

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
