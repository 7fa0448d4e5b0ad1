namespace Sage.CRE300.Accounting.Domain
{
    using System;
    using Sage.Data.CRE;

    /// <summary>
    /// Open Distribution entity.
    /// </summary>
	public class OpenDistribution : IOpenDistribution, INotifyLoadData
    {
        #region Private Instance Variables

        /// <summary>
        /// This class is plain storage: no setter validates its value or raises a change event, and
        /// the class does not implement INotifyPropertyChanged. It implements INotifyLoadData, but
        /// nothing here reads the loading flag.
        /// </summary>
        private string _Vendor;
        private string _Invoice;
        /// <summary>
        /// UInt16 limits the sequence to 0 through 65535. Unsigned types are not CLS-compliant, so
        /// the property carries CLSCompliant(false).
        /// </summary>
        private UInt16 _DistSequence;
        private string _Description;
        private Int16 _Status;
        /// <summary>
        /// Amounts are stored exactly as given; nothing in this class rounds them, checks their
        /// sign, or compares them with one another.
        /// </summary>
        private Double _DistributionAmount;
        private string _Job;
        private string _Extra;
        private string _CostCode;
        private string _Category;
        private string _Commitment;
        /// <summary>
        /// UInt32 allows 0 through 4294967295, and the property carries the same
        /// CLSCompliant(false) marking.
        /// </summary>
        private UInt32 _CommitmentLineItem;
        private string _Draw;
        private string _Equipment;
        /// <summary>
        /// Stored as a byte, so only 0 through 255 fit.
        /// </summary>
        private byte _MemoCostCode;
        private string _BankAccount;
        private string _JointPayee;
        private Double _SecondaryVendorId;
        private string _AllocationName;
        /// <summary>
        /// Also a byte, so 0 through 255.
        /// </summary>
        private byte _OnHoldStatus;
        /// <summary>
        /// Six lien waiver ids are kept separately: Post, Select and Override, each with a
        /// conditional and an unconditional one. All are Double and start at 0, and nothing here
        /// keeps them in step.
        /// </summary>
        private Double _PostCondLienWaiverId;
        private Double _PostUncondLienWaiverId;
        private Double _SelectCondLienWaiverId;
        private Double _SelectUncondLienWaiverId;
        private bool _IncludedForPayment;
        /// <summary>
        /// Every Payment field below has an Override counterpart, and IncludedForPayment is paired
        /// with OverrideIncludedforPmt. The class stores both sets independently and never copies,
        /// compares or totals one against the other.
        /// </summary>
        private Double _PaymentAmount;
        private Double _PaymentRetainagetoPay;
        private Double _PaymentDisctoApply;
        private Double _PaymentRetainagetoHold;
        private Double _PaymentWorkersCompDeduct;
        private Double _OverrideCondLienWaiverId;
        private Double _OverrideUncondLienWaiverId;
        private bool _OverrideIncludedforPmt;
        private Double _OverridePmtAmount;
        private Double _OverridePmtRetainagetoPay;
        private Double _OverridePmtDiscounttoApply;
        private Double _OverridePmtRetainagetoHold;
        private Double _OverridePmtWorkrsCmpDedct;
        private Double _MiscDeduction2Percent;
        /// <summary>
        /// This is only a flag: setting it changes no lien waiver type or id in this class.
        /// </summary>
        private bool _LienWaiverMakeFinal;
        /// <summary>
        /// Int16, like Status. The class attaches no range or meaning to its values.
        /// </summary>
        private Int16 _DefaultPaymentType;
        /// <summary>
        /// Not nullable, so an instance whose stamp is never set holds DateTime.MinValue.
        /// </summary>
        private DateTime _DateTimeStamp;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Vendor.
        /// </summary>
        /// <value>The Vendor.</value>
        public string Vendor
        {
            // Vendor, Invoice and DistSequence are stored as given. This class does not require
            // them to be set or check them for duplicates.
            get { return _Vendor; }
            set { _Vendor = value; }
        }

        /// <summary>
        /// Gets or sets the Invoice.
        /// </summary>
        /// <value>The Invoice.</value>
        public string Invoice
        {
            get { return _Invoice; }
            set { _Invoice = value; }
        }

        /// <summary>
        /// Gets or sets the DistSequence.
        /// </summary>
        /// <value>The DistSequence.</value>
        [CLSCompliant(false)]
        public UInt16 DistSequence
        {
            get { return _DistSequence; }
            set { _DistSequence = value; }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value>The Status.</value>
        public Int16 Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Gets or sets the DistributionAmount.
        /// </summary>
        /// <value>The DistributionAmount.</value>
        public Double DistributionAmount
        {
            get { return _DistributionAmount; }
            set { _DistributionAmount = value; }
        }

        /// <summary>
        /// Gets or sets the Job.
        /// </summary>
        /// <value>The Job.</value>
        public string Job
        {
            get { return _Job; }
            set { _Job = value; }
        }

        /// <summary>
        /// Gets or sets the Extra.
        /// </summary>
        /// <value>The Extra.</value>
        public string Extra
        {
            get { return _Extra; }
            set { _Extra = value; }
        }

        /// <summary>
        /// Gets or sets the CostCode.
        /// </summary>
        /// <value>The CostCode.</value>
        public string CostCode
        {
            get { return _CostCode; }
            set { _CostCode = value; }
        }

        /// <summary>
        /// Gets or sets the Category.
        /// </summary>
        /// <value>The Category.</value>
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        /// <summary>
        /// Gets or sets the Commitment.
        /// </summary>
        /// <value>The Commitment.</value>
        public string Commitment
        {
            get { return _Commitment; }
            set { _Commitment = value; }
        }

        /// <summary>
        /// Gets or sets the CommitmentLineItem.
        /// </summary>
        /// <value>The CommitmentLineItem.</value>
        [CLSCompliant(false)]
        public UInt32 CommitmentLineItem
        {
            get { return _CommitmentLineItem; }
            set { _CommitmentLineItem = value; }
        }

        /// <summary>
        /// Gets or sets the Draw.
        /// </summary>
        /// <value>The Draw.</value>
        public string Draw
        {
            get { return _Draw; }
            set { _Draw = value; }
        }

        /// <summary>
        /// Gets or sets the Equipment.
        /// </summary>
        /// <value>The Equipment.</value>
        public string Equipment
        {
            get { return _Equipment; }
            set { _Equipment = value; }
        }

        /// <summary>
        /// Gets or sets the MemoCostCode.
        /// </summary>
        /// <value>The MemoCostCode.</value>
        public byte MemoCostCode
        {
            get { return _MemoCostCode; }
            set { _MemoCostCode = value; }
        }

        /// <summary>
        /// Gets or sets the BankAccount.
        /// </summary>
        /// <value>The BankAccount.</value>
        public string BankAccount
        {
            get { return _BankAccount; }
            set { _BankAccount = value; }
        }

        /// <summary>
        /// Gets or sets the JointPayee.
        /// </summary>
        /// <value>The JointPayee.</value>
        public string JointPayee
        {
            get { return _JointPayee; }
            set { _JointPayee = value; }
        }

        /// <summary>
        /// Gets or sets the SecondaryVendorId.
        /// </summary>
        /// <value>The SecondaryVendorId.</value>
        public Double SecondaryVendorId
        {
            get { return _SecondaryVendorId; }
            set { _SecondaryVendorId = value; }
        }

        /// <summary>
        /// Gets or sets the AllocationName.
        /// </summary>
        /// <value>The AllocationName.</value>
        public string AllocationName
        {
            get { return _AllocationName; }
            set { _AllocationName = value; }
        }

        /// <summary>
        /// Gets or sets the OnHoldStatus.
        /// </summary>
        /// <value>The OnHoldStatus.</value>
        public byte OnHoldStatus
        {
            get { return _OnHoldStatus; }
            set { _OnHoldStatus = value; }
        }

        /// <summary>
        /// Gets or sets the PostCondLienWaiverId.
        /// </summary>
        /// <value>The PostCondLienWaiverId.</value>
        public Double PostCondLienWaiverId
        {
            get { return _PostCondLienWaiverId; }
            set { _PostCondLienWaiverId = value; }
        }

        /// <summary>
        /// Gets or sets the PostUncondLienWaiverId.
        /// </summary>
        /// <value>The PostUncondLienWaiverId.</value>
        public Double PostUncondLienWaiverId
        {
            get { return _PostUncondLienWaiverId; }
            set { _PostUncondLienWaiverId = value; }
        }

        /// <summary>
        /// Gets or sets the SelectCondLienWaiverId.
        /// </summary>
        /// <value>The SelectCondLienWaiverId.</value>
        public Double SelectCondLienWaiverId
        {
            get { return _SelectCondLienWaiverId; }
            set { _SelectCondLienWaiverId = value; }
        }

        /// <summary>
        /// Gets or sets the SelectUncondLienWaiverId.
        /// </summary>
        /// <value>The SelectUncondLienWaiverId.</value>
        public Double SelectUncondLienWaiverId
        {
            get { return _SelectUncondLienWaiverId; }
            set { _SelectUncondLienWaiverId = value; }
        }

        /// <summary>
        /// Gets or sets the IncludedForPayment.
        /// </summary>
        /// <value>The IncludedForPayment.</value>
        public bool IncludedForPayment
        {
            get { return _IncludedForPayment; }
            set { _IncludedForPayment = value; }
        }

        /// <summary>
        /// Gets or sets the PaymentAmount.
        /// </summary>
        /// <value>The PaymentAmount.</value>
        public Double PaymentAmount
        {
            get { return _PaymentAmount; }
            set { _PaymentAmount = value; }
        }

        /// <summary>
        /// Gets or sets the PaymentRetainagetoPay.
        /// </summary>
        /// <value>The PaymentRetainagetoPay.</value>
        public Double PaymentRetainagetoPay
        {
            get { return _PaymentRetainagetoPay; }
            set { _PaymentRetainagetoPay = value; }
        }

        /// <summary>
        /// Gets or sets the PaymentDisctoApply.
        /// </summary>
        /// <value>The PaymentDisctoApply.</value>
        public Double PaymentDisctoApply
        {
            get { return _PaymentDisctoApply; }
            set { _PaymentDisctoApply = value; }
        }

        /// <summary>
        /// Gets or sets the PaymentRetainagetoHold.
        /// </summary>
        /// <value>The PaymentRetainagetoHold.</value>
        public Double PaymentRetainagetoHold
        {
            get { return _PaymentRetainagetoHold; }
            set { _PaymentRetainagetoHold = value; }
        }

        /// <summary>
        /// Gets or sets the PaymentWorkersCompDeduct.
        /// </summary>
        /// <value>The PaymentWorkersCompDeduct.</value>
        public Double PaymentWorkersCompDeduct
        {
            get { return _PaymentWorkersCompDeduct; }
            set { _PaymentWorkersCompDeduct = value; }
        }

        /// <summary>
        /// Gets or sets the OverrideCondLienWaiverId.
        /// </summary>
        /// <value>The OverrideCondLienWaiverId.</value>
        public Double OverrideCondLienWaiverId
        {
            get { return _OverrideCondLienWaiverId; }
            set { _OverrideCondLienWaiverId = value; }
        }

        /// <summary>
        /// Gets or sets the OverrideUncondLienWaiverId.
        /// </summary>
        /// <value>The OverrideUncondLienWaiverId.</value>
        public Double OverrideUncondLienWaiverId
        {
            get { return _OverrideUncondLienWaiverId; }
            set { _OverrideUncondLienWaiverId = value; }
        }

        /// <summary>
        /// Gets or sets the OverrideIncludedforPmt.
        /// </summary>
        /// <value>The OverrideIncludedforPmt.</value>
        public bool OverrideIncludedforPmt
        {
            get { return _OverrideIncludedforPmt; }
            set { _OverrideIncludedforPmt = value; }
        }

        /// <summary>
        /// Gets or sets the OverridePmtAmount.
        /// </summary>
        /// <value>The OverridePmtAmount.</value>
        public Double OverridePmtAmount
        {
            get { return _OverridePmtAmount; }
            set { _OverridePmtAmount = value; }
        }

        /// <summary>
        /// Gets or sets the OverridePmtRetainagetoPay.
        /// </summary>
        /// <value>The OverridePmtRetainagetoPay.</value>
        public Double OverridePmtRetainagetoPay
        {
            get { return _OverridePmtRetainagetoPay; }
            set { _OverridePmtRetainagetoPay = value; }
        }

        /// <summary>
        /// Gets or sets the OverridePmtDiscounttoApply.
        /// </summary>
        /// <value>The OverridePmtDiscounttoApply.</value>
        public Double OverridePmtDiscounttoApply
        {
            get { return _OverridePmtDiscounttoApply; }
            set { _OverridePmtDiscounttoApply = value; }
        }

        /// <summary>
        /// Gets or sets the OverridePmtRetainagetoHold.
        /// </summary>
        /// <value>The OverridePmtRetainagetoHold.</value>
        public Double OverridePmtRetainagetoHold
        {
            get { return _OverridePmtRetainagetoHold; }
            set { _OverridePmtRetainagetoHold = value; }
        }

        /// <summary>
        /// Gets or sets the OverridePmtWorkrsCmpDedct.
        /// </summary>
        /// <value>The OverridePmtWorkrsCmpDedct.</value>
        public Double OverridePmtWorkrsCmpDedct
        {
            get { return _OverridePmtWorkrsCmpDedct; }
            set { _OverridePmtWorkrsCmpDedct = value; }
        }

        /// <summary>
        /// Gets or sets the MiscDeduction2Percent.
        /// </summary>
        /// <value>The MiscDeduction2Percent.</value>
        public Double MiscDeduction2Percent
        {
            get { return _MiscDeduction2Percent; }
            set { _MiscDeduction2Percent = value; }
        }

        /// <summary>
        /// Gets or sets the DefaultPaymentType.
        /// </summary>
        /// <value>The DefaultPaymentType.</value>
        public Int16 DefaultPaymentType
        {
            get { return _DefaultPaymentType; }
            set { _DefaultPaymentType = value; }
        }

        /// <summary>
        /// Gets or sets the LienWaiverMakeFinal.
        /// </summary>
        /// <value>The LienWaiverMakeFinal.</value>
        public bool LienWaiverMakeFinal
        {
            get { return _LienWaiverMakeFinal; }
            set { _LienWaiverMakeFinal = value; }
        }

        /// <summary>
        /// Gets or sets the DateTimeStamp.
        /// </summary>
        /// <value>The DateTimeStamp.</value>
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set { _DateTimeStamp = value; }
        }

        #endregion

        // private data members
        private bool _loadingData = false;
        /// <summary>
        /// Begins the load data.
        /// </summary>
        public void BeginLoadData()
        {
            // Setting the flag has no other effect, because the setters above ignore it.
            _loadingData = true;
        }

        /// <summary>
        /// Ends the load data.
        /// </summary>
        public void EndLoadData()
        {
            _loadingData = false;
        }

        /// <summary>
        /// Determines whether the specified object has data loaded.
        /// </summary>
        /// <returns>
        /// If the specified object has data loaded; otherwise, <c>false</c>.
        /// </returns>
        public bool HasDataLoaded()
        {
            // Returns true only between BeginLoadData and EndLoadData, and false both before
            // loading starts and after it ends.
            return _loadingData;
        }
    }
}
