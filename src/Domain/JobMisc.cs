/*
 * Holds one job miscellaneous compliance record as a bindable object. Every field lives in a
 * private JMData struct, and each property setter writes into the current copy and then raises
 * PropertyChanged with the property's name. Edit support works by whole-struct snapshots:
 * BeginEdit copies the current struct into a backup, CancelEdit copies it back, and EndEdit
 * discards it. Attachments is not stored; it is built from Notes and Links on read and split back
 * into them on write. CopyData fills this object from another through the public setters, so a
 * copy raises one change event per field.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>Job Misc Compliance</summary>
	public class JobMisc : IJobMisc, INotifyPropertyChanged, INotifyLoadData, IEditableObject
	{
		#region Fields

		/// <summary>
		/// Keeping every value in one struct lets an edit snapshot be taken and restored with a
		/// single assignment. Because it is a value type, the assignment copies each field, but the
		/// Links list is copied only as a reference, so items added to or removed from that list
		/// are not undone by CancelEdit.
		/// </summary>
		private struct JMData
		{
			#region Intellisense optional
			internal double _JobMiscComplianceId;
			internal string _Job;
			internal string _Vendor;
			internal bool _Required;
			internal bool _RequiredForFinalCompliance;
			internal bool _Received;
			internal string _ReceivedBy;
			internal bool _Override;
			internal string _CertificateNumber;
			internal string _ComplianceType;
			internal DateTime? _EffectiveDate;
			internal DateTime? _DateReceived;
			internal DateTime? _DateExpired;
			internal string _Description;
			internal string _OperatorStamp;
			internal DateTime _DateTimeStamp;
			internal ArrayList _Links;
			internal string _Notes;
			#endregion
		}

		/// <summary>
		/// currentData is what every property reads and writes. backupData holds the snapshot from
		/// BeginEdit; outside an edit it is either the default struct left by EndEdit or whatever
		/// CopyData took from its source.
		/// </summary>
		private JMData currentData;
		private JMData backupData;
		
		/// <summary>
		/// Set by BeginLoadData and cleared by EndLoadData. The property setters do not read it, so
		/// change events still fire while data is being loaded.
		/// </summary>
		private bool _loadingData;

		#endregion

		#region INotifyPropertyChanged fields
		/// <summary>See help for System.ComponentModel.INotifyPropertyChanged</summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Properties

		/// <summary>See IJobMisc interface help</summary>
		public double JobMiscComplianceId
		{
			get { return currentData._JobMiscComplianceId; }
			set
			{
				currentData._JobMiscComplianceId = value;
					OnPropertyChanged("JobMiscComplianceId");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string Job
		{
			get { return currentData._Job; }
			set
			{
				currentData._Job = value;
					OnPropertyChanged("Job");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		[UseSectionedComparerForSort()]
		public string Vendor
		{
			get { return currentData._Vendor; }
			set
			{
				currentData._Vendor = value;
					OnPropertyChanged("Vendor");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public bool Required
		{
			get { return currentData._Required; }
			set
			{
				currentData._Required = value;
					OnPropertyChanged("Required");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public bool RequiredForFinalCompliance
		{
			get { return currentData._RequiredForFinalCompliance; }
			set
			{
				currentData._RequiredForFinalCompliance = value;
					OnPropertyChanged("RequiredForFinalCompliance");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public bool Received
		{
			get { return currentData._Received; }
			set
			{
				currentData._Received = value;
					OnPropertyChanged("Received");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string ReceivedBy
		{
			get { return currentData._ReceivedBy; }
			set
			{
				currentData._ReceivedBy = value;
					OnPropertyChanged("ReceivedBy");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public bool Override
		{
			get { return currentData._Override; }
			set
			{
				currentData._Override = value;
					OnPropertyChanged("Override");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string CertificateNumber
		{
			get { return currentData._CertificateNumber; }
			set
			{
				currentData._CertificateNumber = value;
					OnPropertyChanged("CertificateNumber");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string ComplianceType
		{
			get { return currentData._ComplianceType; }
			set
			{
				currentData._ComplianceType = value;
					OnPropertyChanged("ComplianceType");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public DateTime? EffectiveDate
		{
			get { return currentData._EffectiveDate; }
			set
			{
				currentData._EffectiveDate = value;
					OnPropertyChanged("EffectiveDate");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public DateTime? DateReceived
		{
			get { return currentData._DateReceived; }
			set
			{
				currentData._DateReceived = value;
					OnPropertyChanged("DateReceived");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public DateTime? DateExpired
		{
			get { return currentData._DateExpired; }
			set
			{
				currentData._DateExpired = value;
					OnPropertyChanged("DateExpired");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string Description
		{
			get { return currentData._Description; }
			set
			{
				currentData._Description = value; 
				OnPropertyChanged("Description");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string OperatorStamp
		{
			get { return currentData._OperatorStamp; }
			set
			{
				currentData._OperatorStamp = value;
					OnPropertyChanged("OperatorStamp");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public DateTime DateTimeStamp
		{
			get { return currentData._DateTimeStamp; }
			set
			{
				currentData._DateTimeStamp = value;
					OnPropertyChanged("DateTimeStamp");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string Attachments
		{
			// Rebuilds the combined text from the current Notes and Links on each read, so it
			// always reflects later changes to either.
			get
			{
				return AttachmentsHelper.FormatAttachments(Notes, Links);
			}
			// Writing splits the text into notes and links and assigns them through their own
			// setters, so one assignment raises Notes, Links and then Attachments change events,
			// in that order.
			set
			{
				string notes = string.Empty;
				ArrayList links = new ArrayList();
				AttachmentsHelper.ParseAttachments(value, out notes, out links);
				Notes = notes;
				Links = links;
				OnPropertyChanged("Attachments");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public ArrayList Links
		{
			get { return currentData._Links; }
			set
			{
				currentData._Links = value;
					OnPropertyChanged("Links");
			}
		}

		/// <summary>See IJobMisc interface help</summary>
		public string Notes
		{
			get { return currentData._Notes; }
			set
			{
				currentData._Notes = value;
					OnPropertyChanged("Notes");
			}
		}

		#endregion

		#region Public methods

		/// <summary>See IJobMisc interface help</summary>
		public void CopyData(JobMisc jm)
		{
			// Takes the source's snapshot only outside an edit, so a CancelEdit here still
			// restores this object's own pre-edit values. inTxn is not copied.
			if (!inTxn)
			{
				backupData = jm.backupData;
			}
			
			// Each value goes through its setter so bound views see a PropertyChanged event for
			// every field; Links is assigned by reference, so afterwards both objects share the
			// same list.
			JobMiscComplianceId = jm.JobMiscComplianceId;
			Job = jm.Job;
			Vendor = jm.Vendor;
			Required = jm.Required;
			RequiredForFinalCompliance = jm.RequiredForFinalCompliance;
			Received = jm.Received;
			ReceivedBy = jm.ReceivedBy;
			Override = jm.Override;
			CertificateNumber = jm.CertificateNumber;
			ComplianceType = jm.ComplianceType;
			EffectiveDate = jm.EffectiveDate;
			DateReceived = jm.DateReceived;
			DateExpired = jm.DateExpired;
			Description = jm.Description;
			OperatorStamp = jm.OperatorStamp;
			DateTimeStamp = jm.DateTimeStamp;
			Links = jm.Links;
			Notes = jm.Notes;
		}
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
			// Returns true between BeginLoadData and EndLoadData, and false before the first call
			// and after EndLoadData.
			return _loadingData;
		}

		#endregion

		#region INotifyPropertyChanged private methods

		/// <summary>Raise the Property changed event</summary>
		/// <param name="name">name of the parameter to change</param>
		protected void OnPropertyChanged(string name)
		{
			// Copying the event to a local first means a handler removed on another thread between
			// the null check and the call cannot leave a null delegate to invoke.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		#region IEditableObject fields

		/// <summary>
		/// True between BeginEdit and the matching EndEdit or CancelEdit; it guards all three
		/// methods so repeated calls change nothing.
		/// </summary>
		private bool inTxn = false;

		#endregion

		#region IEditableObject methods
		/// <summary>Starts edit transaction</summary>
		public void BeginEdit()
		{
			// A second BeginEdit while an edit is open is ignored, so the backup keeps the values
			// from the first call and CancelEdit returns to them.
			if (!inTxn)
			{
				backupData = currentData;
				inTxn = true;
			}
		}

		/// <summary>Cancel transaction, restore backup</summary>
		public void CancelEdit()
		{
			if (inTxn)
			{
				// Restores the whole struct directly, bypassing the setters, so no PropertyChanged
				// events are raised for the reverted values.
				currentData = backupData;
				inTxn = false;
			}
		}

		/// <summary>End transaction, clear backup</summary>
		public void EndEdit()
		{
			if (inTxn)
			{
				// Replaces the snapshot with a default struct, zero, false or null in every field,
				// so the committed values stay only in currentData.
				backupData = new JMData();
				inTxn = false;
			}
		}

		#endregion
	}
}
