/*
 * Holds the compliance settings for one job as plain private fields behind public properties. The
 * settings come in four parallel groups, for subcontractors, suppliers, others and equipment
 * suppliers. Each group has the same kinds of flags and minimum amounts. Only some setters raise
 * PropertyChanged. The Req*, Produce*, Use* and Min* setters just store the value. There is no
 * edit snapshot. The load flag is switched by BeginLoadData and EndLoadData, is reported by
 * HasDataLoaded and is read nowhere else in this class.
 */
using System;
using System.ComponentModel;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// Summary description for JobCompliance.
	/// </summary>
	public class JobCompliance : IJobCompliance, INotifyPropertyChanged, INotifyLoadData
	{
		#region Private Fields

		private string _Job = null;
		private DateTime? _ActualStartDate = null;
		/// <summary>
		/// Convert.ToByte(false) is 0, so LastDayofMonth starts at 0. The property is a byte, not a
		/// bool, and accepts any value from 0 to 255.
		/// </summary>
		private byte _LastDayofMonth = Convert.ToByte(false);
		/// <summary>
		/// These short fields and the double fields below have no initializer, so they start at 0.
		/// </summary>
		private short _LWConditionalThruDate;
		private short _LWUncondThruDate;
		private string _Jurisdiction = null;
		private double _MasterCmplncTolerance;
		/// <summary>
		/// Certified-report requirement flags, one per group. Their setters raise no
		/// PropertyChanged.
		/// </summary>
		private bool _ReqSubcntrctrCrtfdRpts = false;
		private bool _ReqSupplierCertifdRpts = false;
		private bool _ReqOtherCertifiedRpts = false;
		private bool _ReqEqpSupplrCrtfdRpts = false;
		/// <summary>
		/// Starts at 0. The setter stores any short without a range check.
		/// </summary>
		private short _DayofWeekEndCertRpt;

        // Subcontractor
		private bool _ProduceSubcntrctrLnWvr = false;
		/// <summary>
		/// Each group repeats the same five settings: produce waivers, use the commitment amount, a
		/// commitment minimum, a plain minimum, and require approval. None of their setters raise
		/// change events.
		/// </summary>
		private bool _UseSbcntrctrCommLWAmn = false;
		private double _MinSbcntrctrCommLWAmn;
		private double _MinSubcontractorLWAmnt;
		private bool _ReqSbcntrctrMstrApprvl = false;

        // Supplier
		private bool _ProduceSupplierLienWvr = false;
		private bool _UseSupplrCommtmnLWAmn = false;
		private double _MinSupplrCommtmnLWAmn;
		private double _MinSupplierLWAmount;
		private bool _ReqSupplierMastrApprvl = false;

        // Other
		private bool _ProduceOtherLienWaiver = false;
		private bool _UseOthrCommtmntLWAmnt = false;
		private double _MinOthrCommtmntLWAmnt;
		private double _MinOtherLWAmount;
		private bool _ReqOtherMasterApproval = false;

        // Equipment
		private bool _ProduceEqpSupplrLnWvr = false;
		private bool _UseEqpSupplrComLWAmn = false;
		private double _MinEqpSupplrComLWAmn;
		private double _MinEquipSupplrLWAmunt;
		private bool _ReqEqpSupplrMstrApprv = false;
        /// <summary>
        /// A non-nullable DateTime, so it reads DateTime.MinValue until set.
        /// </summary>
        private DateTime _DateTimeStamp;
        /// <summary>
        /// True only between BeginLoadData and EndLoadData.
        /// </summary>
        private bool _loadingData = false;
		#endregion Private Fields

		#region Public Properties
        /// <summary>
        /// Setters in this style raise PropertyChanged with the property's name on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public string Job
        {
            get { return _Job; }
            set
            {
                _Job = value;
                this.OnPropertyChanged("Job");
            }
        }
		public DateTime? ActualStartDate
		{
			get { return _ActualStartDate; }
			set
			{
				_ActualStartDate = value;
				this.OnPropertyChanged("ActualStartDate");
			}
		}
		public byte LastDayofMonth
		{
			get { return _LastDayofMonth; }
			set
			{
				_LastDayofMonth = value;
				this.OnPropertyChanged("LastDayofMonth");
			}
		} 
		public short LWConditionalThruDate
		{
			get { return _LWConditionalThruDate; }
			set
			{
				_LWConditionalThruDate = value;
				this.OnPropertyChanged("LWConditionalThruDate");
			}
		}
		public short LWUncondThruDate
		{
			get { return _LWUncondThruDate; }
			set
			{
				_LWUncondThruDate = value;
				this.OnPropertyChanged("LWUncondThruDate");
			}
		}
		public string Jurisdiction
		{
			get { return _Jurisdiction; }
			set
			{
				_Jurisdiction = value;
				this.OnPropertyChanged("Jurisdiction");
			}
		}
		public double MasterCmplncTolerance
		{
			get { return _MasterCmplncTolerance; }
			set
			{
				_MasterCmplncTolerance = value;
				this.OnPropertyChanged("MasterCmplncTolerance");
			}
		}
		/// <summary>
		/// From here the setters only store the value. Listeners bound to these properties get no
		/// PropertyChanged when they change.
		/// </summary>
		public bool ReqSubcntrctrCrtfdRpts
		{
			get { return _ReqSubcntrctrCrtfdRpts; }
			set {_ReqSubcntrctrCrtfdRpts = value; }
		}
		public bool ReqSupplierCertifdRpts
		{
			get { return _ReqSupplierCertifdRpts; }
			set { _ReqSupplierCertifdRpts = value; }
		}
		public bool ReqOtherCertifiedRpts
		{
			get { return _ReqOtherCertifiedRpts; }
			set { _ReqOtherCertifiedRpts = value;}
		}
		public bool ReqEqpSupplrCrtfdRpts
		{
			get { return _ReqEqpSupplrCrtfdRpts; }
			set { _ReqEqpSupplrCrtfdRpts = value; }
		}
		/// <summary>
		/// This setter raises PropertyChanged, unlike the plain flags around it.
		/// </summary>
		public short DayofWeekEndCertRpt
		{
			get { return _DayofWeekEndCertRpt; }
			set
			{
				_DayofWeekEndCertRpt = value;
				this.OnPropertyChanged("DayofWeekEndCertRpt");
			}
		}
		public bool ProduceSubcntrctrLnWvr
		{
			get { return _ProduceSubcntrctrLnWvr; }
			set { _ProduceSubcntrctrLnWvr = value; }
		}
		public bool UseSbcntrctrCommLWAmn
		{
			get { return _UseSbcntrctrCommLWAmn; }
			set { _UseSbcntrctrCommLWAmn = value;}
		}
		public double MinSbcntrctrCommLWAmn
		{
			get { return _MinSbcntrctrCommLWAmn; }
			set { _MinSbcntrctrCommLWAmn = value; }
		}
		public double MinSubcontractorLWAmnt
		{
			get { return _MinSubcontractorLWAmnt; }
			set { _MinSubcontractorLWAmnt = value;}
		}
		public bool ReqSbcntrctrMstrApprvl
		{
			get { return _ReqSbcntrctrMstrApprvl; }
			set { _ReqSbcntrctrMstrApprvl = value; }
		}
		public bool ProduceSupplierLienWvr
		{
			get { return _ProduceSupplierLienWvr; }
			set { _ProduceSupplierLienWvr = value; }
		}
		public bool UseSupplrCommtmnLWAmn
		{
			get { return _UseSupplrCommtmnLWAmn; }
			set { _UseSupplrCommtmnLWAmn = value; }
		}
		public double MinSupplrCommtmnLWAmn
		{
			get { return _MinSupplrCommtmnLWAmn; }
			set {_MinSupplrCommtmnLWAmn = value; }
		}
		public double MinSupplierLWAmount
		{
			get { return _MinSupplierLWAmount; }
			set { _MinSupplierLWAmount = value; }
		}
		public bool ReqSupplierMastrApprvl
		{
			get { return _ReqSupplierMastrApprvl; }
			set { _ReqSupplierMastrApprvl = value; }
		}
		public bool ProduceOtherLienWaiver
		{
			get { return _ProduceOtherLienWaiver; }
			set {_ProduceOtherLienWaiver = value; }
		}
		public bool UseOthrCommtmntLWAmnt
		{
			get { return _UseOthrCommtmntLWAmnt; }
			set { _UseOthrCommtmntLWAmnt = value; }
		}
		public double MinOthrCommtmntLWAmnt
		{
			get { return _MinOthrCommtmntLWAmnt; }
			set { _MinOthrCommtmntLWAmnt = value; }
		}
		public double MinOtherLWAmount
		{
			get { return _MinOtherLWAmount; }
			set {_MinOtherLWAmount = value; }
		}
		public bool ReqOtherMasterApproval
		{
			get { return _ReqOtherMasterApproval; }
			set {_ReqOtherMasterApproval = value; }
		}
		public bool ProduceEqpSupplrLnWvr
		{
			get { return _ProduceEqpSupplrLnWvr; }
			set { _ProduceEqpSupplrLnWvr = value; }
		}
		public bool UseEqpSupplrComLWAmn
		{
			get { return _UseEqpSupplrComLWAmn; }
			set {_UseEqpSupplrComLWAmn = value; }
		}
		public double MinEqpSupplrComLWAmn
		{
			get { return _MinEqpSupplrComLWAmn; }
			set {_MinEqpSupplrComLWAmn = value; }
		}
		public double MinEquipSupplrLWAmunt
		{
			get { return _MinEquipSupplrLWAmunt; }
			set { _MinEquipSupplrLWAmunt = value;}
		}
		public bool ReqEqpSupplrMstrApprv
		{
			get { return _ReqEqpSupplrMstrApprv; }
			set { _ReqEqpSupplrMstrApprv = value;}
		}
		/// <summary>
		/// Raises PropertyChanged. This is the last property that does.
		/// </summary>
		public DateTime DateTimeStamp
		{
			get { return _DateTimeStamp; }
			set
			{
				_DateTimeStamp = value;
				this.OnPropertyChanged("DateTimeStamp");
			}
		}
        #endregion Public Properties

		#region INotifyLoadData Members
		public void BeginLoadData()
		{
			this._loadingData = true;
		}

		public void EndLoadData()
		{
			this._loadingData = false;
		}

		public bool HasDataLoaded()
		{
			// Returns the loading flag as it stands: false before BeginLoadData and after
			// EndLoadData.
			return this._loadingData;
		}
		#endregion

		#region INotifyPropertyChanged Members
		private PropertyChangedEventHandler PropertyChangedEvent;
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Handlers are kept in PropertyChangedEvent. Combine with null returns the added
			// handler, and removing the last handler leaves null.
			add{PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedEvent,value);}
			remove{PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(PropertyChangedEvent,value);}
		}

		protected void OnPropertyChanged(string name)
		{			
			// When no handler is attached the field is null, and no event is raised.
			if (PropertyChangedEvent!=null) 
				PropertyChangedEvent(this,new PropertyChangedEventArgs(name));
		}
		#endregion DOW INotifyPropertyChanged Members


    }
}
