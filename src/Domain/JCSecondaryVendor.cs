/*
 * Holds one secondary-vendor record and supports edit, cancel and commit for bound editors. All
 * values live in one SVData struct, currentData. BeginEdit copies it to backupData, CancelEdit
 * copies it back and EndEdit discards the copy. Each property setter writes currentData and raises
 * PropertyChanged with the property's name. CopyData brings another instance's values in through
 * those setters. A separate loading flag is switched by BeginLoadData and EndLoadData and reported
 * by HasDataLoaded, and nothing in this class reads it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// Summary description for JCSecondaryVendor.
	/// </summary>
	public class JCSecondaryVendor : IJCSecondaryVendor, INotifyPropertyChanged, INotifyLoadData, IEditableObject
	{
		#region Private Fields

		// Check for data loaded flag
		private bool _loadingData = false;

		#endregion Private Fields

		#region Public Properties

		/// <summary>
		/// Every property here reads and writes currentData and raises PropertyChanged on each set,
		/// even when the value does not change. A CancelEdit can later replace these values without
		/// raising any events.
		/// </summary>
		public double SecondaryVendorId
		{
			get { return currentData._SecondaryVendorId; }
			set
			{
				currentData._SecondaryVendorId = value;
				this.OnPropertyChanged("SecondaryVendorId");
			}
		}
		[UseSectionedComparerForSort]
		public string PrimaryVendor
		{
			get { return currentData._PrimaryVendor; }
			set
			{
				currentData._PrimaryVendor = value;
				this.OnPropertyChanged("PrimaryVendor");
			}
		}
		public string Commitment
		{
			get { return currentData._Commitment; }
			set
			{
				currentData._Commitment = value;
				this.OnPropertyChanged("Commitment");
			}
		}
		public string SecondaryVendorName
		{
			get { return currentData._SecondaryVendorName; }
			set
			{
				currentData._SecondaryVendorName = value;
				this.OnPropertyChanged("SecondaryVendorName");
			}
		}
		public string Relationship
		{
			get { return currentData._Relationship; }
			set
			{
				currentData._Relationship = value;
				this.OnPropertyChanged("Relationship");
			}
		}
        public string ABContactId
        {
            get { return currentData._ABContactId; }
            set
            {
                currentData._ABContactId = value;
                this.OnPropertyChanged("ABContactId");
            }
        }
        
		public bool CreateLienWaivers
		{
			get { return currentData._CreateLienWaivers; }
			set
			{
				currentData._CreateLienWaivers = value;
				this.OnPropertyChanged("CreateLienWaivers");
			}
		}
		public bool RequireCertifiedReports
		{
			get { return currentData._RequireCertifiedReports; }
			set
			{
				currentData._RequireCertifiedReports = value;
				this.OnPropertyChanged("RequireCertifiedReports");
			}
		}
		public bool RequireJointCheck
		{
			get { return currentData._RequireJointCheck; }
			set
			{
				currentData._RequireJointCheck = value;
				this.OnPropertyChanged("RequireJointCheck");
			}
		}
		/// <summary>
		/// Amount and AmountPaidviaJoint are stored as double with no rounding or range check. Any
		/// value, including negatives, is kept as given.
		/// </summary>
		public double Amount
		{
			get { return currentData._Amount; }
			set
			{
				currentData._Amount = value;
				this.OnPropertyChanged("Amount");
			}
		}
		public double AmountPaidviaJoint
		{
			get { return currentData._AmountPaidviaJoint; }
			set
			{
				currentData._AmountPaidviaJoint = value;
				this.OnPropertyChanged("AmountPaidviaJoint");
			}
		}
		public string Description
		{
			get { return currentData._Description; }
			set
			{
				currentData._Description = value;
				this.OnPropertyChanged("Description");
			}
		}

        public DateTime? Date
		{
			get { return currentData._Date; }
			set
			{
				currentData._Date = value;
				this.OnPropertyChanged("Date");
			}
		}
		public bool ReleaseRecvd
		{
			get { return currentData._ReleaseRecvd; }
			set
			{
				currentData._ReleaseRecvd = value;
				this.OnPropertyChanged("ReleaseRecvd");
			}
		}
		public DateTime? ReleaseRecvdDate
		{
			get { return currentData._ReleaseRecvdDate; }
			set
			{
				currentData._ReleaseRecvdDate = value;
				this.OnPropertyChanged("ReleaseRecvdDate");
			}
		}
		public string EmailAddress
		{
			get { return currentData._EmailAddress; }
			set
			{
				currentData._EmailAddress = value;
				this.OnPropertyChanged("EmailAddress");
			}
		}
		public string PhoneNumber
		{
			get { return currentData._PhoneNumber; }
			set
			{
				currentData._PhoneNumber = value;
				this.OnPropertyChanged("PhoneNumber");
			}
		}
		public bool Miscellaneous
		{
			get { return currentData._Miscellaneous; }
			set
			{
				currentData._Miscellaneous = value;
				this.OnPropertyChanged("Miscellaneous");
			}
		}
		public string OperatorStamp
		{
			get { return currentData._OperatorStamp; }
			set
			{
				currentData._OperatorStamp = value;
				this.OnPropertyChanged("OperatorStamp");
			}
		}
		public DateTime DateTimeStamp
		{
			get { return currentData._DateTimeStamp; }
			set
			{
				currentData._DateTimeStamp = value;
				this.OnPropertyChanged("DateTimeStamp");
			}
		}
		public string Attachments
		{
			// Attachments is not stored. Each read rebuilds it from Notes and Links through
			// AttachmentsHelper.
			get { return AttachmentsHelper.FormatAttachments(this.Notes, this.Links); }
			set
			{
				// Placeholders only: ParseAttachments must assign both out parameters, so the
				// ArrayList created here is discarded.
				string strNotes = string.Empty;
				System.Collections.ArrayList alLinks = new System.Collections.ArrayList();
                AttachmentsHelper.ParseAttachments(value, out strNotes, out alLinks);
				// The setters are used so one assignment raises Notes, Links and then Attachments
				// events.
				this.Notes = strNotes;
				this.Links = alLinks;
				this.OnPropertyChanged("Attachments");
			}
		}
        public System.Collections.ArrayList Links
        {
            // Hands out the stored list itself. Changes to its items alter this record and its
            // edit snapshot, because the two share the list, and raise no event.
            get { return currentData._Links; }
            set
            {
                currentData._Links = value;
                this.OnPropertyChanged("Links");
            }
        }
		public string Notes
		{
			get { return currentData._Notes; }
			set
			{
				currentData._Notes = value;
				this.OnPropertyChanged("Notes");
			}
		}

        #endregion Public Properties

        #region IDataObject Members
        /// <summary>
        /// Takes over the source's backup, then copies each field through its setter so that every
        /// field raises PropertyChanged. Links is shared with the source, not cloned. inTxn is not
        /// copied: outside an edit, the next BeginEdit overwrites the taken backup. Inside an edit,
        /// the backup is kept, so CancelEdit restores this object's own pre-edit values.
        /// </summary>
        public void CopyData(JCSecondaryVendor sv)
        {
            if (!inTxn)
            {
                this.backupData = sv.backupData;
            }
            // Each field goes through its setter in the order below, so listeners see one event
            // per field. No separate Attachments event is raised. A null sv throws
            // NullReferenceException.
            this.SecondaryVendorId = sv.SecondaryVendorId;
            this.PrimaryVendor = sv.PrimaryVendor;
            this.Commitment = sv.Commitment;
            this.SecondaryVendorName = sv.SecondaryVendorName;
            this.Relationship = sv.Relationship;
            this.ABContactId = sv.ABContactId;
            this.CreateLienWaivers = sv.CreateLienWaivers;
            this.RequireCertifiedReports = sv.RequireCertifiedReports;
            this.RequireJointCheck = sv.RequireJointCheck;
            this.Amount = sv.Amount;
            this.AmountPaidviaJoint = sv.AmountPaidviaJoint;
            this.Description = sv.Description;
            this.Date = sv.Date;
            this.ReleaseRecvd = sv.ReleaseRecvd;
            this.ReleaseRecvdDate = sv.ReleaseRecvdDate;
            this.EmailAddress = sv.EmailAddress;
            this.PhoneNumber = sv.PhoneNumber;
            this.Miscellaneous = sv.Miscellaneous;
            this.OperatorStamp = sv.OperatorStamp;
            this.DateTimeStamp = sv.DateTimeStamp;
            this.Links = sv.Links;
            this.Notes = sv.Notes;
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
			// True only between BeginLoadData and EndLoadData, and false before any call.
			return this._loadingData;
		}
		#endregion

		#region INotifyPropertyChanged Members
		private PropertyChangedEventHandler PropertyChangedEvent;
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Handlers are stored in PropertyChangedEvent. Delegate.Combine with null returns the
			// new handler, and removing the last handler leaves null.
			add{PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedEvent,value);}
			remove{PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(PropertyChangedEvent,value);}
		}

		protected void OnPropertyChanged(string name)
		{			
			// The null test covers the case of no subscribers.
			if (PropertyChangedEvent!=null) 
				PropertyChangedEvent(this,new PropertyChangedEventArgs(name));
		}
		#endregion DOW INotifyPropertyChanged Members

        #region IEditableObject Members

        /// <summary>
        /// Grouping every value in one struct lets a single assignment snapshot or restore the
        /// record. The string, DateTime? and bool fields are copied by value, but _Links is a
        /// reference shared between copies.
        /// </summary>
        private struct SVData
        {
            // Primary Key
            internal double _SecondaryVendorId;

            // Fields
            internal string _PrimaryVendor;
            internal string _Commitment;
            internal string _SecondaryVendorName;
            internal string _Relationship;
            internal string _ABContactId;
            internal bool _CreateLienWaivers;
            internal bool _RequireCertifiedReports;
            internal bool _RequireJointCheck;
            internal double _Amount;
            internal double _AmountPaidviaJoint;
            internal string _Description;
            internal DateTime? _Date;
            internal bool _ReleaseRecvd;
            internal DateTime? _ReleaseRecvdDate;
            internal string _EmailAddress;
            internal string _PhoneNumber;
            internal bool _Miscellaneous;

            // System fields
            internal string _OperatorStamp;
            internal DateTime _DateTimeStamp;
            internal ArrayList _Links;
            internal string _Notes;
        }

        /// <summary>
        /// No access modifier is given, so these fields are private. inTxn is true only from
        /// BeginEdit until EndEdit or CancelEdit.
        /// </summary>
        SVData currentData;
        SVData backupData;
        bool inTxn = false;

        /// <summary>
        /// Ignored while an edit is already open, so the snapshot always holds the values from
        /// before the first BeginEdit.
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
                // Whole-struct restore that skips the setters, so no PropertyChanged is raised.
                // Outside an edit it does nothing.
                this.currentData = this.backupData;
                this.inTxn = false;
            }
        }

        public void EndEdit()
        {
            if (this.inTxn)
            {
                // Keeps the edited values in currentData and clears the snapshot. A CancelEdit
                // after this does nothing because inTxn is false.
                this.backupData = new SVData();
                this.inTxn = false;
            }
        }

        #endregion
    }
}
