/*
 * Stores one commitment line item as plain settable properties: a commitment, an item number, job
 * cost distribution fields and three amounts. Amount, AmountInvoiced and AmountPaid are
 * independent doubles, so nothing here keeps invoiced or paid within the committed amount. The
 * caller must work out any remainder; for example, 1000 committed minus 400 invoiced leaves 600. A
 * mapper brackets loads with BeginLoadData and EndLoadData.
 */
using System;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// A commitment line item with its job cost distribution and amounts.
    /// </summary>
    [CLSCompliant(false)]
    public class CommitmentItemDetail : ICommitmentItemDetail, INotifyLoadData
    {
        private string _Commitment;
        /// <summary>
        /// A ushort, so item numbers run from 0 to 65,535, and it needs CLSCompliant(false).
        /// </summary>
        private ushort _ItemNumber;
        private string _Description;
        private string _Job;
        private string _Extra;
        private string _CostCode;
        private string _Category;
        /// <summary>
        /// Doubles carry binary rounding, so adding 0.1 and 0.2 gives 0.30000000000000004 rather
        /// than exactly 0.3.
        /// </summary>
        private double _Amount;
        private double _AmountInvoiced;
        private double _AmountPaid;
        private string _OperatorStamp;
        private DateTime _DateTimeStamp;
        private bool _loadingData;

		#region Public Properties
		public string Commitment
		{
			get { return _Commitment; }
			set { _Commitment = value; }
		}
        [CLSCompliant(false)]
		public ushort ItemNumber
		{
			get { return _ItemNumber; }
			set { _ItemNumber = value; }
		}
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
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
		public double Amount
		{
			get { return _Amount; }
			set { _Amount = value; }
		}
		public double AmountInvoiced
		{
			get { return _AmountInvoiced; }
			set { _AmountInvoiced = value; }
		}
		public double AmountPaid
		{
			get { return _AmountPaid; }
			set { _AmountPaid = value; }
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
		#endregion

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
