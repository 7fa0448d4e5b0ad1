/*
 * Stores one payables vendor record as plain settable properties with no validation. Type is a
 * short code whose values are not defined here. ABCompanyID is a plain string, and nothing checks
 * that such a company exists. BeginLoadData and EndLoadData only set and clear the private loading
 * flag around a mapper load.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// A payables vendor: its name, contact e-mails, type and address book company.
    /// </summary>
    public class APVendor : IAPVendor, INotifyLoadData
    {
        private string _Vendor;
        private string _Name;
        /// <summary>
        /// Two separate e-mail slots; nothing here validates their format or requires either one.
        /// </summary>
        private string _Contact1Email;
        private string _Contact2Email;
        private short _Type;
        private string _ABCompanyID;
        private bool _loadingData;

        public string Vendor
        {
            get { return _Vendor; }
            set { _Vendor = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Contact1Email
        {
            get { return _Contact1Email; }
            set { _Contact1Email = value; }
        }
        public string Contact2Email
        {
            get { return _Contact2Email; }
            set { _Contact2Email = value; }
        }
        public short Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string ABCompanyID
        {
            get { return _ABCompanyID; }
            set { _ABCompanyID = value; }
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
