/*
 * Holds one transaction record as plain stored values, grouping a job, extra, cost code and
 * category with dates, units and amounts and with vendor, invoice, commitment and payment fields.
 * Setters only store, with no change events and no validation, so Amount is not derived from Units
 * and UnitCost, and only callers keep the three consistent. The load flag follows the same pattern
 * as the other domain classes: BeginLoadData sets it, EndLoadData clears it, and HasDataLoaded
 * returns it.
 */
using System;
using Sage.Data.CRE;


namespace Sage.CRE300.Accounting.Domain
{
    public class JCNewTransaction : IJCNewTransaction, INotifyLoadData
    {
        /// <summary>
        /// Strings default to null and numeric fields to zero, so an unset TransactionType,
        /// CommitmentType or PaymentType reads as 0.
        /// </summary>
        private string _Job;
        private string _Extra;
        private string _CostCode;
        private string _Category;
        private short _TransactionType;
        /// <summary>
        /// Run and Sequence are uint, 0 to 4294967295, and DistSequence and CommitmentLineItem are
        /// ushort, 0 to 65535; a negative value from a signed source wraps when cast unchecked, so
        /// -1 becomes 4294967295.
        /// </summary>
        private uint _Run;
        private uint _Sequence;
        private DateTime? _TransactionDate;
        private DateTime? _AccountingDate;
        private string _Description;
        private double _Units;
        private double _UnitCost;
        private double _Amount;
        private string _Vendor;
        private string _Invoice;
        private ushort _DistSequence;
        private short _CommitmentType;
        private string _Commitment;
        private ushort _CommitmentLineItem;
        private string _ChangeOrder;
        private string _CommitmentCO;
        private double _APPaymentID;
        private short _PaymentType;
        private string _BankAccount;
        private uint _Check;
        private DateTime _DateTimeStamp;
        private bool _loadingData;

        #region Public Properites
        public string Job
        {
            get { return _Job; }
            set { _Job = value; }
        }
        public string Extra
        {
            get { return _Extra; }
            set { _Extra = value; }
        }
        public string CostCode
        {
            get { return _CostCode; }
            set { _CostCode = value; }
        }
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        public short TransactionType
        {
            get { return _TransactionType; }
            set { _TransactionType = value; }
        }
        [CLSCompliant(false)]
        public uint Run
        {
            get { return _Run; }
            set { _Run = value; }
        }
        [CLSCompliant(false)]
        public uint Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }
        public DateTime? TransactionDate
        {
            get { return _TransactionDate; }
            set { _TransactionDate = value; }
        }
        public DateTime? AccountingDate
        {
            get { return _AccountingDate; }
            set { _AccountingDate = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public double Units
        {
            get { return _Units; }
            set { _Units = value; }
        }
        /// <summary>
        /// UnitCost, Units and Amount are separate doubles; for example Units 3 and UnitCost 12.5
        /// leave Amount at whatever was assigned, not 37.5.
        /// </summary>
        public double UnitCost
        {
            get { return _UnitCost; }
            set { _UnitCost = value; }
        }
        public double Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public string Vendor
        {
            get { return _Vendor; }
            set { _Vendor = value; }
        }
        public string Invoice
        {
            get { return _Invoice; }
            set { _Invoice = value; }
        }
        [CLSCompliant(false)]
        public ushort DistSequence
        {
            get { return _DistSequence; }
            set { _DistSequence = value; }
        }
        public short CommitmentType
        {
            get { return _CommitmentType; }
            set { _CommitmentType = value; }
        }
        public string Commitment
        {
            get { return _Commitment; }
            set { _Commitment = value; }
        }
        [CLSCompliant(false)]
        public ushort CommitmentLineItem
        {
            get { return _CommitmentLineItem; }
            set { _CommitmentLineItem = value; }
        }
        public string ChangeOrder
        {
            get { return _ChangeOrder; }
            set { _ChangeOrder = value; }
        }
        public string CommitmentCO
        {
            get { return _CommitmentCO; }
            set { _CommitmentCO = value; }
        }
        /// <summary>
        /// APPaymentID is a double, like the payment IDs in the lookup classes, and matches them
        /// exactly only for whole numbers up to 2^53.
        /// </summary>
        public double APPaymentID
        {
            get { return _APPaymentID; }
            set { _APPaymentID = value; }
        }
        public short PaymentType
        {
            get { return _PaymentType; }
            set { _PaymentType = value; }
        }
        public string BankAccount
        {
            get { return _BankAccount; }
            set { _BankAccount = value; }
        }
        [CLSCompliant(false)]
        public uint Check
        {
            get { return _Check; }
            set { _Check = value; }
        }
        /// <summary>
        /// Non-nullable, so an instance never assigned a stamp reports DateTime.MinValue, while the
        /// two nullable dates report null.
        /// </summary>
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set { _DateTimeStamp = value; }
        }


        #endregion

		/// <summary>
		/// Only sets the flag; since no setter here raises events, the flag affects nothing in this
		/// class except the result of HasDataLoaded.
		/// </summary>
		public void BeginLoadData()
		{
			_loadingData = true;
		}

		public void EndLoadData()
		{
			_loadingData = false;
		}

		/// <summary>
		/// True from BeginLoadData until EndLoadData, false on a new instance.
		/// </summary>
		public bool HasDataLoaded()
		{
			return _loadingData;
		}
    }
}
