/*
 * Holds the PREFT settings as plain get/set properties, each backed by its own private field, with
 * no checks on assigned values. It also implements INotifyLoadData with a private flag that
 * BeginLoadData sets and EndLoadData clears, and the property setters do not consult this flag.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using Sage.Data.CRE;
    using System;

    /// <summary>
    /// Public class to modify and view the PREFT Settings
    /// </summary>
    [System.CLSCompliant(false)]
    public class PREFTSettings : IPREFTSettings, INotifyLoadData
    {
        #region Private Fields

        private string _CompanyName;
        private string _OriginatorsID;
        private uint _DestinationDataCentre;
        /// <summary>
        /// The institution IDs are ushort (0 to 65535), and the routing numbers and data centre are
        /// uint, so none of them can hold a negative value.
        /// </summary>
        private ushort _ReturnsInstitutionID;
        private uint _ReturnsBranchRoutingNumber;
        /// <summary>
        /// Kept as a string, so leading zeros stay as entered.
        /// </summary>
        private string _ReturnsAccountNumber;
        private ushort _SettlementInstitutionID;
        private uint _SettlementBranchRoutingNumber;
        /// <summary>
        /// Stored as a byte, so this value holds 0 through 255.
        /// </summary>
        private byte _SettlementAccountNumber;
        private bool _IncludeOptionalHardReturn;
        private bool _IncludeItemTrace;

        #endregion Private Fields

        #region Public Properties

        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        public string OriginatorsID
        {
            get { return _OriginatorsID; }
            set { _OriginatorsID = value; }
        }

        public uint DestinationDataCentre
        {
            get { return _DestinationDataCentre; }
            set { _DestinationDataCentre = value; }
        }

        public ushort ReturnsInstitutionID
        {
            get { return _ReturnsInstitutionID; }
            set { _ReturnsInstitutionID = value; }
        }

        public uint ReturnsBranchRoutingNumber
        {
            get { return _ReturnsBranchRoutingNumber; }
            set { _ReturnsBranchRoutingNumber = value; }
        }

        public string ReturnsAccountNumber
        {
            get { return _ReturnsAccountNumber; }
            set { _ReturnsAccountNumber = value; }
        }

        public ushort SettlementInstitutionID
        {
            get { return _SettlementInstitutionID; }
            set { _SettlementInstitutionID = value; }
        }

        public uint SettlementBranchRoutingNumber
        {
            get { return _SettlementBranchRoutingNumber; }
            set { _SettlementBranchRoutingNumber = value; }
        }

        public byte SettlementAccountNumber
        {
            get { return _SettlementAccountNumber; }
            set { _SettlementAccountNumber = value; }
        }

        public bool IncludeOptionalHardReturn
        {
            get { return _IncludeOptionalHardReturn; }
            set { _IncludeOptionalHardReturn = value; }
        }

        public bool IncludeItemTrace
        {
            get { return _IncludeItemTrace; }
            set { _IncludeItemTrace = value; }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// True only between BeginLoadData and EndLoadData; a new instance starts with false.
        /// </summary>
        private bool _loadingData;

        #endregion Private Methods

        #region INotifyLoadData Members

        public void BeginLoadData()
        {
            _loadingData = true;
        }

        public void EndLoadData()
        {
            _loadingData = false;
        }

        /// <summary>
        /// Returns the loading flag itself, so it yields true while a load is in progress and false
        /// both before BeginLoadData and after EndLoadData.
        /// </summary>
        public bool HasDataLoaded()
        {
            return _loadingData;
        }

        #endregion INotifyLoadData Members
    }
}
