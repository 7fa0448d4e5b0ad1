/*
 * Stores one address book person record as plain properties with no validation or formatting.
 * Phone, fax, extension and e-mail strings are kept exactly as given, and an unset string stays
 * null. CompanyContactID refers to a company by value only, so nothing here checks the link.
 * BeginLoadData and EndLoadData, from INotifyLoadData, only set and clear a private flag around a
 * mapper load.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// An address book person: name, phones, e-mail and the company contact the person works for.
    /// </summary>
    public class ABPerson : IABPerson, INotifyLoadData
    {
        private string _ContactID;
        private string _PersonName;
        private string _SortAs;
        private string _BusinessPhone;
        private string _BusinessFax;
        private string _MobilePhone;
        private string _EmailAddress;
        /// <summary>
        /// A contact id string with no check against any company, so a null or unknown id is
        /// accepted.
        /// </summary>
        private string _CompanyContactID;
        private bool _Inactive;
        /// <summary>
        /// Kept apart from BusinessPhone, so code that shows a full number has to join the two
        /// itself.
        /// </summary>
        private string _BusinessExtension;
        private string _OperatorStamp;
        private DateTime _DateTimeStamp;
        /// <summary>
        /// Set only by BeginLoadData and cleared only by EndLoadData.
        /// </summary>
        private bool _loadingData;

        public string ContactID
        {
            get { return _ContactID; }
            set { _ContactID = value; }
        }
        public string PersonName
        {
            get { return _PersonName; }
            set { _PersonName = value; }
        }
        public string SortAs
        {
            get { return _SortAs; }
            set { _SortAs = value; }
        }
        public string BusinessPhone
        {
            get { return _BusinessPhone; }
            set { _BusinessPhone = value; }
        }
        public string BusinessFax
        {
            get { return _BusinessFax; }
            set { _BusinessFax = value; }
        }
        public string MobilePhone
        {
            get { return _MobilePhone; }
            set { _MobilePhone = value; }
        }
        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }
        public string CompanyContactID
        {
            get { return _CompanyContactID; }
            set { _CompanyContactID = value; }
        }
        public bool Inactive
        {
            get { return _Inactive; }
            set { _Inactive = value; }
        }
        public string BusinessExtension
        {
            get { return _BusinessExtension; }
            set { _BusinessExtension = value; }
        }
        public string OperatorStamp
        {
            get { return _OperatorStamp; }
            set { _OperatorStamp = value; }
        }
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set { _DateTimeStamp = value; }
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
