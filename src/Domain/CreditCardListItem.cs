/*
 * Holds one credit card list row with plain get/set properties that raise no change events; its
 * only behavior is the load flag, which BeginLoadData sets, EndLoadData clears and HasDataLoaded
 * returns as is.
 */
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    public class CreditCardListItem : ICreditCardListItem, INotifyLoadData
    {
        /// <summary>
        /// The ID is stored as a double, so whole-number IDs are exact only up to 2^53
        /// (9007199254740992); larger values lose their low digits.
        /// </summary>
        private double _CreditCardID;
        private string _CreditCard;
        private string _Name;
        private string _Vendor;
        private bool _Inactive;
        private bool _loadingData;

        public double CreditCardID
        {
            get { return _CreditCardID; }
            set { _CreditCardID = value; }
        }
        public string CreditCard
        {
            get { return _CreditCard; }
            set { _CreditCard = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Vendor
        {
            get { return _Vendor; }
            set { _Vendor = value; }
        }
        public bool Inactive
        {
            get { return _Inactive; }
            set { _Inactive = value; }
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
