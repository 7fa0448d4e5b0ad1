/*
 * Holds one certified-report record and lets a bound editor change it and then keep or roll back
 * the changes. Every property reads and writes a single CRData struct, currentData. BeginEdit
 * copies that struct into backupData, CancelEdit copies it back, and EndEdit discards the copy.
 * Each setter raises PropertyChanged with its own name, and CopyData pulls another instance's
 * values in through those same setters. A load flag is switched by BeginLoadData and EndLoadData
 * and reported by HasDataLoaded. No code in this class reads that flag.
 */
using System;
using System.ComponentModel;
using System.Collections;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// Summary description for CertifiedReport.
	/// </summary>
	public class CertifiedReport : ICertifiedReport, INotifyPropertyChanged, INotifyLoadData, IEditableObject
	{
		#region Optional Ctor

		/// <summary>
		/// Leaves currentData at its defaults: strings and nullable dates null, numbers zero, bools
		/// false and DateTimeStamp at DateTime.MinValue. Callers then fill it through the setters,
		/// each of which raises PropertyChanged.
		/// </summary>
		public CertifiedReport()
		{ }

		/// <summary>
		/// Writes straight into currentData, so no PropertyChanged is raised. CertifiedReportId,
		/// OperatorStamp, DateTimeStamp, Links and Notes keep their defaults of 0, null,
		/// DateTime.MinValue, null and null. The overrideComplianceCheck argument is stored as
		/// Override.
		/// </summary>
		public CertifiedReport(
			string primaryVendor,
			double secondaryVendorId,
			string secondaryVendorRelationship,
			string job,
			string commitment,
			short vendorLevel,
			bool received,
			DateTime? dateReceived,
			string receivedBy,
			bool overrideComplianceCheck,
			bool noWork,
			bool compliant,
			bool final,
			DateTime? weekEndingDate
			)
		{
			this.currentData._PrimaryVendor = primaryVendor;
			this.currentData._SecondaryVendorId = secondaryVendorId;
			this.currentData._SecondaryVendorRelationship = secondaryVendorRelationship;
			this.currentData._Job = job;
			this.currentData._Commitment = commitment;
			this.currentData._VendorLevel = vendorLevel;
			this.currentData._Received = received;
			this.currentData._DateReceived = dateReceived;
			this.currentData._ReceivedBy = receivedBy;
			this.currentData._Override = overrideComplianceCheck;
			this.currentData._NoWork = noWork;
			this.currentData._Compliant = compliant;
			this.currentData._Final = final;
			this.currentData._WeekEndingDate = weekEndingDate;
		}
		#endregion Optional Ctor

		#region Single Value Enums
		// Note: If/when we are able to support Generics under CLS Compliance, then convert this type
		// of Value List to an enum.
		public class VendorLevelItems
		{
			/// <summary>
			/// Levels 1 and 2, in the same short type as VendorLevel. These are static fields, not
			/// const, so any code can reassign them.
			/// </summary>
			public static short Primary = 1;		
			public static short Secondary = 2;
		}
		#endregion

		#region IEditableObject Members (struct defines underlcass data)

        /// <summary>
        /// All record values sit in one struct, so a single assignment snapshots or restores the
        /// whole record. Struct assignment copies each field, but _Links holds a reference. The
        /// snapshot and the live data therefore share one ArrayList, and CancelEdit does not undo
        /// items added to or removed from that list.
        /// </summary>
        private struct CRData
        {
            // Primary Key
            internal double _CertifiedReportId;

            // Fields
            internal string _PrimaryVendor;
            internal double _SecondaryVendorId;
            internal string _SecondaryVendorRelationship;
            internal string _Job;
            internal string _Commitment;
            internal short _VendorLevel;
            internal bool _Received;
            internal DateTime? _DateReceived;
            internal string _ReceivedBy;
            internal bool _Override;
            internal bool _NoWork;
            internal bool _Compliant;
            internal bool _Final;
            internal DateTime? _WeekEndingDate;

            // System fields
            internal string _OperatorStamp;
            internal DateTime _DateTimeStamp;
            internal ArrayList _Links;
            internal string _Notes;
        }

        /// <summary>
        /// currentData is what every property reads and writes. backupData is the snapshot taken by
        /// BeginEdit and is reset by EndEdit. inTxn is true only from BeginEdit until EndEdit or
        /// CancelEdit.
        /// </summary>
        private CRData currentData;
        private CRData backupData;
        private bool inTxn = false;

        #endregion IEditableObject Members

		#region Private Fields
        // Data loaded flag
        private bool _loadingData = false;

		#endregion Private Fields

		#region Public Properties

		/// <summary>
		/// The properties below share one pattern: read currentData, write currentData, then raise
		/// PropertyChanged. The event fires even when the new value equals the old one.
		/// </summary>
		public double CertifiedReportId
		{
			get { return currentData._CertifiedReportId; }
			set
			{
				currentData._CertifiedReportId = value;
				OnPropertyChanged("CertifiedReportId");
			}
		}
		[UseSectionedComparerForSort]
		public string PrimaryVendor
		{
			get { return currentData._PrimaryVendor; }
			set
			{
				currentData._PrimaryVendor = value;
				OnPropertyChanged("PrimaryVendor");
			}
		}
		public double SecondaryVendorId
		{
			get { return currentData._SecondaryVendorId; }
			set
			{
				currentData._SecondaryVendorId = value;
				OnPropertyChanged("SecondaryVendorId");
			}
		}
		public string SecondaryVendorRelationship
		{
			get { return currentData._SecondaryVendorRelationship; }
			set
			{
				currentData._SecondaryVendorRelationship = value;
				OnPropertyChanged("SecondaryVendorRelationship");
			}
		}
		public string Job
		{
			get { return currentData._Job; }
			set
			{
				currentData._Job = value;
				OnPropertyChanged("Job");
			}
		}
		public string Commitment
		{
			get { return currentData._Commitment; }
			set
			{
				currentData._Commitment = value;
				OnPropertyChanged("Commitment");
			}
		}
		public short VendorLevel
		{
			get { return currentData._VendorLevel; }
			set
			{
				currentData._VendorLevel = value;
				OnPropertyChanged("VendorLevel");
			}
		}
		public bool Received
		{
			get { return currentData._Received; }
			set
			{
				currentData._Received = value;
				OnPropertyChanged("Received");
			}
		}
		public DateTime? DateReceived
		{
			get { return currentData._DateReceived; }
			set
			{
				currentData._DateReceived = value;
				OnPropertyChanged("DateReceived");
			}
		}
		public string ReceivedBy
		{
			get { return currentData._ReceivedBy; }
			set
			{
				currentData._ReceivedBy = value;
				OnPropertyChanged("ReceivedBy");
			}
		}
		public bool Override
		{
			get { return currentData._Override; }
			set
			{
				currentData._Override = value;
				OnPropertyChanged("Override");
			}
		}
		public bool NoWork
		{
			get { return currentData._NoWork; }
			set
			{
				currentData._NoWork = value;
				OnPropertyChanged("NoWork");
			}
		}
		public bool Compliant
		{
			get { return currentData._Compliant; }
			set
			{
				currentData._Compliant = value;
				OnPropertyChanged("Compliant");
			}
		}
		public bool Final
		{
			get { return currentData._Final; }
			set
			{
				currentData._Final = value;
				OnPropertyChanged("Final");
			}
		}
		public DateTime? WeekEndingDate
		{
			get { return currentData._WeekEndingDate; }
			set
			{
				currentData._WeekEndingDate = value;
				OnPropertyChanged("WeekEndingDate");
			}
		}
		public string OperatorStamp
		{
			get { return currentData._OperatorStamp; }
			set
			{
				currentData._OperatorStamp = value;
				OnPropertyChanged("OperatorStamp");
			}
		}
		public DateTime DateTimeStamp
		{
			get { return currentData._DateTimeStamp; }
			set
			{
				currentData._DateTimeStamp = value;
				OnPropertyChanged("DateTimeStamp");
			}
		}
		public string Attachments
		{
			// Attachments has no storage of its own. Its text is built each time from Notes and
			// Links.
			get { return AttachmentsHelper.FormatAttachments(this.Notes, this.Links); }
			set
			{
				// These starting values are only placeholders. ParseAttachments must assign both
				// out parameters, so the new ArrayList is replaced before it is used.
				string strNotes = string.Empty;
				System.Collections.ArrayList alLinks = new System.Collections.ArrayList();
				AttachmentsHelper.ParseAttachments(value, out strNotes, out alLinks);
				// Going through the Notes and Links setters means one assignment to Attachments
				// raises three events, in order: Notes, Links, Attachments.
				this.Notes = strNotes;
				this.Links = alLinks;
				OnPropertyChanged("Attachments");
			}
		}
        public System.Collections.ArrayList Links
        {
            // Returns the stored list itself. Callers that change its contents change this record
            // without any PropertyChanged being raised.
            get { return currentData._Links; }
            set
            {
                currentData._Links = value;
                OnPropertyChanged("Links");
            }
        }
		public string Notes
		{
			get { return currentData._Notes; }
			set
			{
				currentData._Notes = value;
				OnPropertyChanged("Notes");
			}
		}

        #endregion Public Properties
        #region IDataObject Members
        /// <summary>
        /// The source's backup is taken over first, unless this object is inside an edit, then each
        /// field goes through its setter so that every field raises PropertyChanged. Links is
        /// shared, not cloned, and inTxn is not copied, so CancelEdit restores this object's own
        /// pre-edit values.
        /// </summary>
        public void CopyData(CertifiedReport cr)
        {
            if (!inTxn)
            {
                this.backupData = cr.backupData;
            }
            // Attachments is not copied because it is derived from Notes and Links. A null cr
            // throws NullReferenceException on its first member access.
            this.CertifiedReportId = cr.CertifiedReportId;
            this.PrimaryVendor = cr.PrimaryVendor;
            this.SecondaryVendorId = cr.SecondaryVendorId;
            this.SecondaryVendorRelationship = cr.SecondaryVendorRelationship;
            this.Job = cr.Job;
            this.Commitment = cr.Commitment;
            this.VendorLevel = cr.VendorLevel;
            this.Received = cr.Received;
            this.DateReceived = cr.DateReceived;
            this.ReceivedBy = cr.ReceivedBy;
            this.Override = cr.Override;
            this.NoWork = cr.NoWork;
            this.Compliant = cr.Compliant;
            this.Final = cr.Final;
            this.WeekEndingDate = cr.WeekEndingDate;
            this.OperatorStamp = cr.OperatorStamp;
            this.DateTimeStamp = cr.DateTimeStamp;
            this.Links = cr.Links;
            this.Notes = cr.Notes;
        }
        #endregion        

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
			// Returns true only between BeginLoadData and EndLoadData. Before the first
			// BeginLoadData it is false.
			return this._loadingData;
		}
		#endregion

		#region INotifyPropertyChanged Members
		private PropertyChangedEventHandler PropertyChangedEvent;
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Handlers are kept in PropertyChangedEvent for OnPropertyChanged to invoke. Combining
			// with null gives the added handler, and removing the last handler gives null.
			add{PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedEvent,value);}
			remove{PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(PropertyChangedEvent,value);}
		}

		protected void OnPropertyChanged(string name)
		{			
			// With no subscribers the delegate field is null, so the check skips the call.
			if (PropertyChangedEvent!=null) 
				PropertyChangedEvent(this,new PropertyChangedEventArgs(name));
		}
		#endregion DOW INotifyPropertyChanged Members

        #region IEditableObject Members

        /// <summary>
        /// A second BeginEdit during an edit is ignored and keeps the first snapshot. For example,
        /// if Job is "A", then after BeginEdit, Job = "B", BeginEdit, Job = "C" and CancelEdit, Job
        /// is "A" again.
        /// </summary>
        public void BeginEdit()
        {
            if (!this.inTxn)
            {
                this.backupData = currentData;
                this.inTxn = true;
            }
        }

        public void CancelEdit()
        {
            if (this.inTxn)
            {
                // Restores every field in one struct assignment, bypassing the setters, so
                // listeners receive no PropertyChanged for the restored values. Without a prior
                // BeginEdit nothing happens.
                this.currentData = this.backupData;
                this.inTxn = false;
            }
        }

        public void EndEdit()
        {
            if (this.inTxn)
            {
                // The edited values stay in currentData. Resetting the backup to a default CRData
                // drops the old snapshot, and the next BeginEdit takes a fresh one.
                this.backupData = new CRData();
                this.inTxn = false;
            }
        }

        #endregion
    }
}
