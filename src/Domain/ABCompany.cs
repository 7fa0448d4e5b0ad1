/*
 * Stores one address book company record as plain settable properties, with no validation or
 * change tracking. Each setter stores the value given, so strings stay null and the timestamp
 * stays DateTime.MinValue until something sets them. Through INotifyLoadData a mapper can bracket
 * a record load with BeginLoadData and EndLoadData, and those two methods only set and clear the
 * private loading flag.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// An address book company: its name, type, primary contact, phone, fax and e-mail.
    /// </summary>
    public class ABCompany : IABCompany, INotifyLoadData
    {
        private string _ContactID;
        private string _CompanyName;
        private string _SortAs;
        private string _Type;
        /// <summary>
        /// Stored as a plain string, and nothing here checks that it names an existing contact.
        /// </summary>
        private string _PrimaryContactID;
        private string _PrimaryPhone;
        private string _PrimaryFax;
        private string _EmailAddress;
        private bool _Inactive;
        private string _OperatorStamp;
        private DateTime _DataTimeStamp;
        /// <summary>
        /// True between BeginLoadData and EndLoadData; the setters store values the same way
        /// whether or not it is set.
        /// </summary>
        private bool _loadingData;

        public string ContactID
        {
            get { return _ContactID; }
            set { _ContactID = value; }
        }
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }
        public string SortAs
        {
            get { return _SortAs; }
            set { _SortAs = value; }
        }
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public string PrimaryContactID
        {
            get { return _PrimaryContactID; }
            set { _PrimaryContactID = value; }
        }
        public string PrimaryPhone
        {
            get { return _PrimaryPhone; }
            set { _PrimaryPhone = value; }
        }
        public string PrimaryFax
        {
            get { return _PrimaryFax; }
            set { _PrimaryFax = value; }
        }
        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }
        public bool Inactive
        {
            get { return _Inactive; }
            set { _Inactive = value; }
        }
        public string OperatorStamp
        {
            get { return _OperatorStamp; }
            set { _OperatorStamp = value; }
        }
        public DateTime DataTimeStamp
        {
            get { return _DataTimeStamp; }
            set { _DataTimeStamp = value; }
        }

        /// <summary>
        /// Sets the flag without keeping any count, so two calls leave it true and a single
        /// EndLoadData clears it.
        /// </summary>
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
