/*
 * Carries one commitment item key made of a commitment, its item number and a job, and raises
 * PropertyChanged with the property name on each assignment. It uses the same load flag pattern as
 * the invoice class, where HasDataLoaded returns true only between BeginLoadData and EndLoadData.
 */
using System;
using System.ComponentModel;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    public class CommitmentItemLookup : ICommitmentItemLookup, INotifyPropertyChanged, INotifyLoadData
    {
        private string _Commitment;
        private ushort _ItemNumber;
        private string _Job;
        private bool _loadingData;

		#region Public Properties
		public string Commitment
		{
			get { return _Commitment; }
			set { _Commitment = value; OnPropertyChanged("Commitment"); }
		}
        /// <summary>
        /// ItemNumber is ushort, so it ranges from 0 to 65535.
        /// </summary>
        [CLSCompliant(false)]
		public ushort ItemNumber
		{
			get { return _ItemNumber; }
			set { _ItemNumber = value; OnPropertyChanged("ItemNumber"); }
		}
        public string Job
		{
			get { return _Job; }
			set { _Job = value; OnPropertyChanged("Job"); }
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

		public bool HasDataLoaded()
		{
			return _loadingData;
		}
		#region Event handlers
		public event PropertyChangedEventHandler PropertyChanged;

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
