/*
 * Stores one address book contact record as settable properties with no validation, and Inactive
 * defaults to false. Through INotifyLoadData a mapper brackets each record load with BeginLoadData
 * and EndLoadData, which only set and clear the private loading flag.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// An address book contact: its id, name, type and whether it is inactive.
    /// </summary>
    public class ABContact : IABContact, INotifyLoadData
    {
        private string _ContactID;
        private string _ContactName;
        /// <summary>
        /// A numeric type code, unlike the string Type on ABCompany; its values are not defined
        /// here and it is 0 until set.
        /// </summary>
        private short _Type;
        private bool _Inactive;
        private string _OperatorStamp;
        private DateTime _DateTimeStamp;
        private bool _loadingData;

        public string ContactID
        {
            get { return _ContactID; }
            set { _ContactID = value; }
        }
        public string ContactName
        {
            get { return _ContactName; }
            set { _ContactName = value; }
        }
        public short Type
        {
            get { return _Type; }
            set { _Type = value; }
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
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set { _DateTimeStamp = value; }
        }

        /// <summary>
        /// Sets the flag unconditionally and keeps no count of calls.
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
