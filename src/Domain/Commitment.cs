using System;
using System.ComponentModel;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>A Commitment</summary>
	internal class Commitment : ICommitment, INotifyPropertyChanged, INotifyLoadData
	{
		#region Fields

		private string _Commitment;
		private string _Vendor;
		private string _Job;
		private DateTime? _ActualStartDate;
		private DateTime? _ActualCompletionDate;
		private DateTime? _CertReportLastGenDate;
		private double _OriginalAmount;
		private double _TaxAmount;
		/// <summary>
		/// Not part of ICommitment, so it is reachable only through this class, yet it feeds
		/// RevisedAmount.
		/// </summary>
		private double _ApprovedCOAmount;
		private double _AmountInvoiced;
		private double _AmountPaid;
		private bool _MasterComplianceApproval;

		//data loading var
		private bool _loadingData;
		#endregion

		#region INotifyPropertyChanged fields

		/// <summary>See help for System.ComponentModel.INotifyPropertyChanged</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Properties

		/// <summary>See ICommitment interface help</summary>
		public string CommitmentKey
		{
			get { return _Commitment; }
			set
			{
				_Commitment = value;
				// The notification is raised under the name "Commitment", so listeners must watch
				// that name rather than "CommitmentKey".
				OnPropertyChanged("Commitment");
			}
		}

		/// <summary>See ICommitment interface help</summary>
		public string Vendor
		{
			get { return _Vendor; }
			set
			{
				_Vendor = value;
				OnPropertyChanged("Vendor");
			}
		}

		/// <summary>See ICommitment interface help</summary>
		public string Job
		{
			get { return _Job; }
			set
			{
				_Job = value;
				OnPropertyChanged("Job");
			}
		}

		/// <summary>See ICommitment interface help</summary>
		public DateTime? ActualStartDate
		{
			// The dates and amounts from here down raise no PropertyChanged, except
			// CertReportLastGenDate. Bindings do not refresh when they change.
			get { return _ActualStartDate; }
			set { _ActualStartDate = value; }
		}

		/// <summary>See ICommitment interface help</summary>
		public DateTime? ActualCompletionDate
		{
			get { return _ActualCompletionDate; }
			set { _ActualCompletionDate = value; }
		}

		/// <summary>See ICommitment interface help</summary>
		public DateTime? CertReportLastGenDate
		{
			get { return _CertReportLastGenDate; }
			set
			{
				_CertReportLastGenDate = value;
				OnPropertyChanged("CertReportLastGenDate");
			}
		}

		/// <summary>See ICommitment interface help</summary>
		public double RevisedAmount
		{
			// Original amount plus approved change orders; TaxAmount is not added. For example,
			// 10,000 original and 2,500 approved gives 12,500. It is computed on each read and
			// never notified, so changing either part raises no event for it.
			get { return _OriginalAmount + _ApprovedCOAmount; }
		}

		/// <summary>See ICommitment interface help</summary>
		public double OriginalAmount
		{
			get { return _OriginalAmount; }
			set { _OriginalAmount = value; }
		}

		/// <summary>See ICommitment interface help</summary>
		public double TaxAmount
		{
			get { return _TaxAmount; }
			set { _TaxAmount = value; }
		}

		/// <summary>See ICommitment interface help</summary>
		public double ApprovedCOAmount
		{
			get { return _ApprovedCOAmount; }
			set { _ApprovedCOAmount = value; }
		}

		/// <summary>See ICommitment interface help</summary>
		public double AmountInvoiced
		{
			get { return _AmountInvoiced; }
			set { _AmountInvoiced = value; }
		}

		/// <summary>See ICommitment interface help</summary>
		public double AmountPaid
		{
			get { return _AmountPaid; }
			set { _AmountPaid = value; }
		}

		/// <summary>See ICommitment interface help</summary>
		public bool MasterComplianceApproval
		{
			get { return _MasterComplianceApproval; }
			set { _MasterComplianceApproval = value; }
		}

		#endregion

		#region INotifyLoadData methods

		/// <summary>See help for Sage.Data.CRE.INotifyLoadData</summary>
		public void BeginLoadData()
		{
			_loadingData = true;
		}

		/// <summary>See help for Sage.Data.CRE.INotifyLoadData</summary>
		public void EndLoadData()
		{
			_loadingData = false;
		}

		/// <summary>See help for Sage.Data.CRE.INotifyLoadData</summary>
		public bool HasDataLoaded()
		{
			// True only between BeginLoadData and EndLoadData.
			return _loadingData;
		}
		#endregion

		#region INotifyPropertyChanged method

		/// <summary>Raise the Property changed event</summary>
		/// <param name="name">name of the parameter to change</param>
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}
}
