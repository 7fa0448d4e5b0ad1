/*
 * Holds one accounts-payable invoice record as a flat set of fields. Each field is exposed through
 * a property whose setter stores the value and then raises PropertyChanged with the property's
 * name, so bound views or listeners see every assignment. BeginLoadData sets a separate load flag,
 * EndLoadData clears it, and HasDataLoaded reports it. The property setters never consult that
 * flag, so notifications still fire while data is being loaded. Nothing in the class validates or
 * relates values, so totals such as Amount, AmountPaid and the Pmt fields stay consistent only if
 * the code that sets them keeps them so.
 */
using System;
using System.ComponentModel;
using Sage.Data.CRE;


namespace Sage.CRE300.Accounting.Domain
{
    public class APInvoice : IAPInvoice, INotifyPropertyChanged, INotifyLoadData
    {
        /// <summary>
        /// Backing fields start at type defaults: strings null, numbers zero, bools false and
        /// nullable dates null.
        /// </summary>
        private string _Vendor;
        private string _Invoice;
        private string _Description;
        private short _Status;
        private double _Amount;
        private double _Tax;
        private double _DiscountOffered;
        private double _Retainage;
        private double _WorkersComp;
        private double _AmountPaid;
        private double _TaxPaid;
        private double _DiscountTaken;
        private double _DiscountLost;
        private double _RetainageHeld;
        private double _RetainagePaid;
        private double _WorkersCompApplied;
        private double _MiscDeduction2Deducted;
        private DateTime? _InvoiceDate;
        private DateTime? _DateReceived;
        private DateTime? _DiscountDate;
        private DateTime? _PaymentDate;
        private DateTime? _AccountingDate;
        private string _Createdby;
        private string _ApplofOrigin;
        private string _Batch;
        private short _BatchSource;
        private string _DPLocation;
        private string _DPMapID;
        private uint _Run;
        private uint _Sequence;
        private bool _PendingInvoice;
        private string _Session;
        private DateTime? _DueBackDate;
        private bool _Completed;
        private bool _Approved;
        private string _InvoiceCode1;
        private string _InvoiceCode2;
        private byte _Journal;
        private string _SmryPayeeName;
        private string _SmryPayeeAddress1;
        private string _SmryPayeeAddress2;
        private string _SmryPayeeCity;
        private string _SmryPayeeState;
        private string _SmryPayeeZIP;
        private DateTime? _GenerateDate;
        private byte _OnholdStatus;
        private bool _IncludedforPmt;
        private double _PmtAmount;
        private double _PmtRetainagetoPay;
        private double _PmtDisctoApply;
        private double _PmtRetainagetoHold;
        private double _PmtWorkersCompDeduct;
        private string _PaymentMemo;
        private bool _SkipAmountVerifications;
        private string _OperatorStamp;
        private DateTime _DateTimeStamp;
        /// <summary>
        /// True only between a BeginLoadData call and the next EndLoadData call; read solely by
        /// HasDataLoaded.
        /// </summary>
        private bool _loadingData;

		#region Public Properites
	    /// <summary>
	    /// Every setter in this region assigns first and notifies second, with no equality check,
	    /// so assigning the value a property already holds still raises PropertyChanged; listeners
	    /// reading the property inside the handler see the new value.
	    /// </summary>
	    public string Vendor
	    {
		    get { return _Vendor; }
		    // The name passed to OnPropertyChanged is a literal string that must match the
		    // property name exactly; renaming a property without changing its string leaves
		    // listeners that filter by name waiting for a name that is no longer raised.
		    set { _Vendor = value; OnPropertyChanged("Vendor"); }
	    }
	    public string Invoice
	    {
		    get { return _Invoice; }
		    set { _Invoice = value; OnPropertyChanged("Invoice"); }
	    }
	    public string Description
	    {
		    get { return _Description; }
		    set { _Description = value; OnPropertyChanged("Description"); }
	    }
        public short Status
        {
            get { return _Status; }
            set { _Status = value; OnPropertyChanged("Status"); }
        }
        /// <summary>
        /// Money values are double, so decimal fractions are approximated in binary; for example
        /// 0.1 + 0.2 gives 0.30000000000000004, so code comparing sums of these fields should allow
        /// a small tolerance rather than test exact equality.
        /// </summary>
        public double Amount
        {
            get { return _Amount; }
            set { _Amount = value; OnPropertyChanged("Amount"); }
        }
        public double Tax
        {
            get { return _Tax; }
            set { _Tax = value; OnPropertyChanged("Tax"); }
        }
        public double DiscountOffered
        {
            get { return _DiscountOffered; }
            set { _DiscountOffered = value; OnPropertyChanged("DiscountOffered"); }
        }
        public double Retainage
        {
            get { return _Retainage; }
            set { _Retainage = value; OnPropertyChanged("Retainage"); }
        }
        public double WorkersComp
        {
            get { return _WorkersComp; }
            set { _WorkersComp = value; OnPropertyChanged("WorkersComp"); }
        }
        /// <summary>
        /// AmountPaid, TaxPaid and the other paid, taken and held figures are independent fields;
        /// setting one does not adjust Amount or any other property.
        /// </summary>
        public double AmountPaid
        {
            get { return _AmountPaid; }
            set { _AmountPaid = value; OnPropertyChanged("AmountPaid"); }
        }
        public double TaxPaid
        {
            get { return _TaxPaid; }
            set { _TaxPaid = value; OnPropertyChanged("TaxPaid"); }
        }
        public double DiscountTaken
        {
            get { return _DiscountTaken; }
            set { _DiscountTaken = value; OnPropertyChanged("DiscountTaken"); }
        }
        public double DiscountLost
        {
            get { return _DiscountLost; }
            set { _DiscountLost = value; OnPropertyChanged("DiscountLost"); }
        }
        public double RetainageHeld
        {
            get { return _RetainageHeld; }
            set { _RetainageHeld = value; OnPropertyChanged("RetainageHeld"); }
        }
        public double RetainagePaid
        {
            get { return _RetainagePaid; }
            set { _RetainagePaid = value; OnPropertyChanged("RetainagePaid"); }
        }
        public double WorkersCompApplied
        {
            get { return _WorkersCompApplied; }
            set { _WorkersCompApplied = value; OnPropertyChanged("WorkersCompApplied"); }
        }
        public double MiscDeduction2Deducted
        {
            get { return _MiscDeduction2Deducted; }
            set { _MiscDeduction2Deducted = value; OnPropertyChanged("MiscDeduction2Deducted"); }
        }
        /// <summary>
        /// Null here means no date was supplied, which the non-nullable DateTimeStamp further down
        /// cannot express.
        /// </summary>
        public DateTime? InvoiceDate
        {
            get { return _InvoiceDate; }
            set { _InvoiceDate = value; OnPropertyChanged("InvoiceDate"); }
        }
        public DateTime? DateReceived
        {
            get { return _DateReceived; }
            set { _DateReceived = value; OnPropertyChanged("DateReceived"); }
        }
        public DateTime? DiscountDate
        {
            get { return _DiscountDate; }
            set { _DiscountDate = value; OnPropertyChanged("DiscountDate"); }
        }
        public DateTime? PaymentDate
        {
            get { return _PaymentDate; }
            set { _PaymentDate = value; OnPropertyChanged("PaymentDate"); }
        }
        public DateTime? AccountingDate
        {
            get { return _AccountingDate; }
            set { _AccountingDate = value; OnPropertyChanged("AccountingDate"); }
        }
        public string Createdby
        {
            get { return _Createdby; }
            set { _Createdby = value; OnPropertyChanged("Createdby"); }
        }
        public string ApplofOrigin
        {
            get { return _ApplofOrigin; }
            set { _ApplofOrigin = value; OnPropertyChanged("ApplofOrigin"); }
        }
        public string Batch
        {
            get { return _Batch; }
            set { _Batch = value; OnPropertyChanged("Batch"); }
        }
        public short BatchSource
        {
            get { return _BatchSource; }
            set { _BatchSource = value; OnPropertyChanged("BatchSource"); }
        }
        public string DPLocation
        {
            get { return _DPLocation; }
            set { _DPLocation = value; OnPropertyChanged("DPLocation"); }
        }
        public string DPMapID
        {
            get { return _DPMapID; }
            set { _DPMapID = value; OnPropertyChanged("DPMapID"); }
        }
        /// <summary>
        /// uint is not a CLS-compliant type, so the attribute marks this member as usable only from
        /// languages that support unsigned integers; Sequence, and the ushort and uint members in
        /// the other domain classes, carry it for the same reason.
        /// </summary>
        [CLSCompliant(false)]
        public uint Run
        {
            get { return _Run; }
            set { _Run = value; OnPropertyChanged("Run"); }
        }
        [CLSCompliant(false)]
        public uint Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; OnPropertyChanged("Sequence"); }
        }
        public bool PendingInvoice
        {
            get { return _PendingInvoice; }
            set { _PendingInvoice = value; OnPropertyChanged("PendingInvoice"); }
        }
        public string Session
        {
            get { return _Session; }
            set { _Session = value; OnPropertyChanged("Session"); }
        }
        public DateTime? DueBackDate
        {
            get { return _DueBackDate; }
            set { _DueBackDate = value; OnPropertyChanged("DueBackDate"); }
        }
        public bool Completed
        {
            get { return _Completed; }
            set { _Completed = value; OnPropertyChanged("Completed"); }
        }
        public bool Approved
        {
            get { return _Approved; }
            set { _Approved = value; OnPropertyChanged("Approved"); }
        }
        public string InvoiceCode1
        {
            get { return _InvoiceCode1; }
            set { _InvoiceCode1 = value; OnPropertyChanged("InvoiceCode1"); }
        }
        public string InvoiceCode2
        {
            get { return _InvoiceCode2; }
            set { _InvoiceCode2 = value; OnPropertyChanged("InvoiceCode2"); }
        }
        public byte Journal
        {
            get { return _Journal; }
            set { _Journal = value; OnPropertyChanged("Journal"); }
        }
        public string SmryPayeeName
        {
            get { return _SmryPayeeName; }
            set { _SmryPayeeName = value; OnPropertyChanged("SmryPayeeName"); }
        }
        public string SmryPayeeAddress1
        {
            get { return _SmryPayeeAddress1; }
            set { _SmryPayeeAddress1 = value; OnPropertyChanged("SmryPayeeAddress1"); }
        }
        public string SmryPayeeAddress2
        {
            get { return _SmryPayeeAddress2; }
            set { _SmryPayeeAddress2 = value; OnPropertyChanged("SmryPayeeAddress2"); }
        }
        public string SmryPayeeCity
        {
            get { return _SmryPayeeCity; }
            set { _SmryPayeeCity = value; OnPropertyChanged("SmryPayeeCity"); }
        }
        public string SmryPayeeState
        {
            get { return _SmryPayeeState; }
            set { _SmryPayeeState = value; OnPropertyChanged("SmryPayeeState"); }
        }
        public string SmryPayeeZIP
        {
            get { return _SmryPayeeZIP; }
            set { _SmryPayeeZIP = value; OnPropertyChanged("SmryPayeeZIP"); }
        }
        public DateTime? GenerateDate
        {
            get { return _GenerateDate; }
            set { _GenerateDate = value; OnPropertyChanged("GenerateDate"); }
        }
        /// <summary>
        /// OnholdStatus and Journal are bytes, so they hold only 0 through 255; a wider value must
        /// be cast by the caller and wraps silently in an unchecked context, for example 256
        /// becomes 0.
        /// </summary>
        public byte OnholdStatus
        {
            get { return _OnholdStatus; }
            set { _OnholdStatus = value; OnPropertyChanged("OnholdStatus"); }
        }
        /// <summary>
        /// IncludedforPmt and the Pmt fields after it are stored like every other field; nothing
        /// here ties PmtAmount to IncludedforPmt or checks it against Amount or AmountPaid.
        /// </summary>
        public bool IncludedforPmt
        {
            get { return _IncludedforPmt; }
            set { _IncludedforPmt = value; OnPropertyChanged("IncludedforPmt"); }
        }
        public double PmtAmount
        {
            get { return _PmtAmount; }
            set { _PmtAmount = value; OnPropertyChanged("PmtAmount"); }
        }
        public double PmtRetainagetoPay
        {
            get { return _PmtRetainagetoPay; }
            set { _PmtRetainagetoPay = value; OnPropertyChanged("PmtRetainagetoPay"); }
        }
        public double PmtDisctoApply
        {
            get { return _PmtDisctoApply; }
            set { _PmtDisctoApply = value; OnPropertyChanged("PmtDisctoApply"); }
        }
        public double PmtRetainagetoHold
        {
            get { return _PmtRetainagetoHold; }
            set { _PmtRetainagetoHold = value; OnPropertyChanged("PmtRetainagetoHold"); }
        }
        public double PmtWorkersCompDeduct
        {
            get { return _PmtWorkersCompDeduct; }
            set { _PmtWorkersCompDeduct = value; OnPropertyChanged("PmtWorkersCompDeduct"); }
        }
        public string PaymentMemo
        {
            get { return _PaymentMemo; }
            set { _PaymentMemo = value; OnPropertyChanged("PaymentMemo"); }
        }
        /// <summary>
        /// Only stored and announced here; nothing in this class reads this flag.
        /// </summary>
        public bool SkipAmountVerifications
        {
            get { return _SkipAmountVerifications; }
            set { _SkipAmountVerifications = value; OnPropertyChanged("SkipAmountVerifications"); }
        }
        public string OperatorStamp
        {
            get { return _OperatorStamp; }
            set { _OperatorStamp = value; OnPropertyChanged("OperatorStamp"); }
        }
        /// <summary>
        /// Non-nullable, unlike the other dates, so a freshly constructed invoice reports
        /// DateTime.MinValue here rather than null.
        /// </summary>
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set { _DateTimeStamp = value; OnPropertyChanged("DateTimeStamp"); }
        }
		#endregion

		/// <summary>
		/// Only raises the load flag; it does not suspend PropertyChanged, so a loader that assigns
		/// properties between BeginLoadData and EndLoadData still produces one event per
		/// assignment.
		/// </summary>
		public void BeginLoadData()
		{
			_loadingData = true;
		}

		/// <summary>
		/// Clears the flag unconditionally, so calling it without a matching BeginLoadData, or
		/// twice, just leaves the flag false; calls do not nest.
		/// </summary>
		public void EndLoadData()
		{
			_loadingData = false;
		}

		/// <summary>
		/// Returns the load flag as stored: true after BeginLoadData until EndLoadData, false on a
		/// new instance and after EndLoadData.
		/// </summary>
		public bool HasDataLoaded()
		{
			return _loadingData;
		}
		#region Event handlers
		/// <summary>
		/// Raised by every property setter with the property name; a null event means there are no
		/// subscribers.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			// Copying the delegate to a local before the null test keeps a subscriber that
			// unsubscribes on another thread, between the test and the call, from turning the call
			// into a null dereference.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				// The sender is this invoice and the args carry only the name, so handlers must
				// read the property again to get the new value.
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
    }
}
