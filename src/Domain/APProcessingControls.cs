/*
 * Keeps the payables file's last-issued counters as a plain record. Each setter stores the value
 * given, with no increment and no check that a new value is greater than the old one. The numeric
 * ids are doubles, which hold whole numbers exactly only up to 2^53 (9,007,199,254,740,992).
 * LastRun is a uint and needs CLSCompliant(false), because unsigned types are not CLS-compliant. A
 * mapper brackets loads with BeginLoadData and EndLoadData.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// The last run, batch and ids issued in the payables file.
    /// </summary>
    [CLSCompliant(false)]
    public class APProcessingControls : IAPProcessingControls, INotifyLoadData
    {
        /// <summary>
        /// Ranges from 0 to 4,294,967,295, so a uint cannot hold a negative run number.
        /// </summary>
        private uint _LastRun;
        private string _LastBatch;
        private double _LastPaymentID;
        private double _LastCreditCardID;
        private double _LastLienWaiverID;
        private double _LastVendorMiscID;
        private string _LastElectronicPmtRef;
        private bool _loadingData;

        [CLSCompliant(false)]
        public uint LastRun
        {
            get { return _LastRun; }
            set { _LastRun = value; }
        }
        public string LastBatch
        {
            get { return _LastBatch; }
            set { _LastBatch = value; }
        }
        public double LastPaymentID
        {
            get { return _LastPaymentID; }
            set { _LastPaymentID = value; }
        }
        public double LastCreditCardID
        {
            get { return _LastCreditCardID; }
            set { _LastCreditCardID = value; }
        }
        public double LastLienWaiverID
        {
            get { return _LastLienWaiverID; }
            set { _LastLienWaiverID = value; }
        }
        public double LastVendorMiscID
        {
            get { return _LastVendorMiscID; }
            set { _LastVendorMiscID = value; }
        }
        public string LastElectronicPmtRef
        {
            get { return _LastElectronicPmtRef; }
            set { _LastElectronicPmtRef = value; }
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
