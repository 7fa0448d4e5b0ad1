using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>Shared attributes between Job Misc and Job Financial</summary>
	public class JobDetail : IJobDetail, INotifyLoadData
	{
		#region Fields

		/// <summary>
		/// Plain fields with no change notification. This class does not implement
		/// INotifyPropertyChanged, so bound views do not see later updates.
		/// </summary>
		private string _Job;
		private double _JTDWorkBilled;
		private double _JTDDollarsPaid;
		/// <summary>
		/// True only between BeginLoadData and EndLoadData, as HasDataLoaded reports.
		/// </summary>
		private bool _loadingData;

		#endregion

		#region Properties

		/// <summary>See Sage.CRE300.Accounting.Domain.JobDetail help</summary>
		public string Job
		{
			get { return _Job; }
			set
			{
				_Job = value;
			}
		}
		/// <summary>See Sage.CRE300.Accounting.Domain.JobDetail help</summary>
		public double JTDWorkBilled
		{
			get { return _JTDWorkBilled; }
			set
			{
				_JTDWorkBilled = value;
			}
		}
		/// <summary>See Sage.CRE300.Accounting.Domain.JobDetail help</summary>
		public double JTDDollarsPaid
		{
			get { return _JTDDollarsPaid; }
			set
			{
				_JTDDollarsPaid = value;
			}
		}

		#endregion

		#region Public methods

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
			return _loadingData;
		}

		#endregion
	}
}
