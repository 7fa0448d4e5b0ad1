/*
 * Holds one lien waiver compliance record as a bindable, editable object, using the same pattern
 * as the job misc record. All values sit in a private LWData struct, every setter updates the
 * current copy and raises PropertyChanged, and BeginEdit, CancelEdit and EndEdit take, restore and
 * drop a whole-struct snapshot. Three nested classes supply the numeric codes stored in
 * LienWaiverType, PaymentType and VendorLevel. Attachments is derived from Notes and Links rather
 * than stored, and CopyData pulls every value from another instance through the setters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>A Lien Waiver Compliance Certificate</summary>
	public class LienWaiverCompliance : ILienWaiverCompliance, INotifyPropertyChanged, INotifyLoadData, IEditableObject
	{
		/// <summary>Lien waiver types</summary>
		public class LienWaiverTypeItems
		{
#pragma warning disable 1591
			/// <summary>
			/// Codes stored in LienWaiverType, numbered from 1.
			/// LienWaiverComplianceHelper.GetLienWaiverTypeItemText compares against these fields
			/// and maps them to display text; for example 3 gives Conditional Final and 5 gives a
			/// pre-lien term from ReplaceCustomDescriptions. A new object holds 0, which matches no
			/// code, so the helper returns an empty string for it.
			/// </summary>
			public static short ConditionalPartial = 1;
			public static short UnconditionalPartial = 2;
			public static short ConditionalFinal = 3;
			public static short UnconditionalFinal = 4;
			public static short PreLien = 5;
#pragma warning restore 1591
		}

		/// <summary>payment type</summary>
		public class PaymentTypeItems
		{
#pragma warning disable 1591
			/// <summary>
			/// Codes stored in PaymentType. They start at 1 with None, so the 0 held by a new
			/// object is not the None code.
			/// </summary>
			public static short None = 1;
			public static short Check = 2;
			public static short Electronic = 3;
			public static short CreditCard = 4; 
#pragma warning restore 1591
		}

		/// <summary>Vendor Level of lienwaiver</summary>
		public class VendorLevelItems
		{
#pragma warning disable 1591
			/// <summary>
			/// Codes stored in VendorLevel; as with the other code lists, 0 in a fresh object
			/// matches neither Primary nor Secondary.
			/// </summary>
			public static short Primary = 1;
			public static short Secondary = 2; 
#pragma warning restore 1591
		}

		#region Fields

		/// <summary>
		/// Holding every persisted value in one struct lets BeginEdit and CancelEdit snapshot and
		/// restore the record with one assignment each. Value-type and string fields come back
		/// exactly, but _Links is copied as a reference, so items added to or removed from that
		/// list during an edit stay after CancelEdit.
		/// </summary>
		struct LWData
		{
			#pragma warning disable 1591, 169
			internal double _LienWaiverId;
			internal double _PrimaryLienWaiverId;
			internal string _PrimaryVendor;
			internal double _SecondaryVendorId;
			internal string _SecondaryVendorRelationship;
			internal short _LienWaiverType;
			internal short _VendorLevel;
			internal string _Job;
			internal string _Commitment;
			internal string _Invoice;
			internal string _CreditCardRefNum;
			internal string _EFTRefNum;
			internal double _LienWaiverAmount;
			internal double _InvoiceAmount;
			internal DateTime? _DateIssued;
			internal DateTime? _ThroughDate;
			internal bool _Received;
			internal bool _Voided;
			internal DateTime? _DateReceived;
			internal string _ReceivedBy;
			internal bool _Override;
			internal double _PaymentID;
			internal short _PaymentType;
			internal string _BankAccount;
			internal uint _Check;
			internal double _CreditCardID;
			internal string _OriginalLWSource;
			internal string _OperatorStamp;
			internal DateTime _DateTimeStamp;
			internal ArrayList _Links;
			internal string _Notes;
			#pragma warning restore 1591, 169
		}

		/// <summary>
		/// Every property reads and writes currentData. backupData is the edit snapshot; EndEdit
		/// resets it to a default struct, and CopyData may overwrite it when no edit is open.
		/// </summary>
		private LWData currentData;
		private LWData backupData;

		/// <summary>
		/// Toggled only by BeginLoadData and EndLoadData and reported by HasDataLoaded. None of the
		/// setters look at it, so notifications are raised during loads too.
		/// </summary>
		private bool _loadingData;

		#endregion

		#region INotifyPropertyChanged fields
		/// <summary>See help for System.ComponentModel.INotifyPropertyChanged</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Properties

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public double LienWaiverId
		{
			get { return currentData._LienWaiverId; }
			set
			{
				currentData._LienWaiverId = value;
					OnPropertyChanged("LienWaiverId");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public double PrimaryLienWaiverId
		{
			get { return currentData._PrimaryLienWaiverId; }
			set
			{
				currentData._PrimaryLienWaiverId = value;
					OnPropertyChanged("PrimaryLienWaiverId");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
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

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public double SecondaryVendorId
		{
			get { return currentData._SecondaryVendorId; }
			set
			{
				currentData._SecondaryVendorId = value;
					OnPropertyChanged("SecondaryVendorId");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string SecondaryVendorRelationship
		{
			get { return currentData._SecondaryVendorRelationship; }
			set
			{
				currentData._SecondaryVendorRelationship = value;
					OnPropertyChanged("SecondaryVendorRelationship");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public short LienWaiverType
		{
			// Compared against the LienWaiverTypeItems codes by LienWaiverComplianceHelper; the
			// setter itself stores any short as given.
			get { return currentData._LienWaiverType; }
			set
			{
				currentData._LienWaiverType = value;
					OnPropertyChanged("LienWaiverType");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public short VendorLevel
		{
			get { return currentData._VendorLevel; }
			set
			{
				currentData._VendorLevel = value;
					OnPropertyChanged("VendorLevel");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string Job
		{
			get { return currentData._Job; }
			set
			{
				currentData._Job = value;
				OnPropertyChanged("Job");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string Commitment
		{
			get { return currentData._Commitment; }
			set
			{
				currentData._Commitment = value;
				OnPropertyChanged("Commitment");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string Invoice
		{
			get { return currentData._Invoice; }
			set
			{
				currentData._Invoice = value;
				OnPropertyChanged("Invoice");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string CreditCardRefNum
		{
			get { return currentData._CreditCardRefNum; }
			set
			{
				currentData._CreditCardRefNum = value;
				OnPropertyChanged("CreditCardRefNum");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string EFTRefNum
		{
			get { return currentData._EFTRefNum; }
			set
			{
				currentData._EFTRefNum = value;
				OnPropertyChanged("EFTRefNum");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public double LienWaiverAmount
		{
			get { return currentData._LienWaiverAmount; }
			set
			{
				currentData._LienWaiverAmount = value;
				OnPropertyChanged("LienWaiverAmount");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public double InvoiceAmount
		{
			get { return currentData._InvoiceAmount; }
			set
			{
				currentData._InvoiceAmount = value;
				OnPropertyChanged("InvoiceAmount");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public DateTime? DateIssued
		{
			get { return currentData._DateIssued; }
			set
			{
				currentData._DateIssued = value;
				OnPropertyChanged("DateIssued");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public DateTime? ThroughDate
		{
			get { return currentData._ThroughDate; }
			set
			{
				currentData._ThroughDate = value;
				OnPropertyChanged("ThroughDate");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public bool Received
		{
			get { return currentData._Received; }
			set
			{
				currentData._Received = value;
				OnPropertyChanged("Received");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public bool Voided
		{
			get { return currentData._Voided; }
			set
			{
				currentData._Voided = value;
				OnPropertyChanged("Voided");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public DateTime? DateReceived
		{
			get { return currentData._DateReceived; }
			set
			{
				currentData._DateReceived = value;
				OnPropertyChanged("DateReceived");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string ReceivedBy
		{
			get { return currentData._ReceivedBy; }
			set
			{
				currentData._ReceivedBy = value;
				OnPropertyChanged("ReceivedBy");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public bool Override
		{
			get { return currentData._Override; }
			set
			{
				currentData._Override = value;
				OnPropertyChanged("Override");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public double PaymentID
		{
			get { return currentData._PaymentID; }
			set
			{
				currentData._PaymentID = value;
				OnPropertyChanged("PaymentID");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public short PaymentType
		{
			// Stores a PaymentTypeItems code. Per the interface descriptions, BankAccount and
			// Check belong to the check method and CreditCardID to the credit card method.
			get { return currentData._PaymentType; }
			set
			{
				currentData._PaymentType = value;
				OnPropertyChanged("PaymentType");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string BankAccount
		{
			get { return currentData._BankAccount; }
			set
			{
				currentData._BankAccount = value;
				OnPropertyChanged("BankAccount");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		[CLSCompliant(false)]
		public uint Check
		{
			// uint is not CLS-compliant, which is why both this property and the interface member
			// carry CLSCompliant(false).
			get { return currentData._Check; }
			set
			{
				currentData._Check = value;
				OnPropertyChanged("Check");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public double CreditCardID
		{
			get { return currentData._CreditCardID; }
			set
			{
				currentData._CreditCardID = value;
				OnPropertyChanged("CreditCardID");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string OriginalLWSource
		{
			get { return currentData._OriginalLWSource; }
			set
			{
				currentData._OriginalLWSource = value;
				OnPropertyChanged("OriginalLWSource");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string OperatorStamp
		{
			get { return currentData._OperatorStamp; }
			set
			{
				currentData._OperatorStamp = value;
				OnPropertyChanged("OperatorStamp");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public DateTime DateTimeStamp
		{
			get { return currentData._DateTimeStamp; }
			set
			{
				currentData._DateTimeStamp = value;
				OnPropertyChanged("DateTimeStamp");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public string Attachments
		{
			// Combines the current Notes and Links on every read through AttachmentsHelper, so the
			// text always follows later changes to either.
			get
			{
				return AttachmentsHelper.FormatAttachments(Notes,Links);
			}
			// Splits the text back into notes and links and assigns them through their setters, so
			// a single assignment raises Notes, Links and Attachments events, in that order.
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

		/// <summary>See ILienWaiverCompliance interface help</summary>
		public ArrayList Links
		{
			get { return currentData._Links; }
			set
			{
				currentData._Links = value;
				OnPropertyChanged("Links");
			}
		}

		/// <summary>See ILienWaiverCompliance interface help</summary>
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

		/// <summary>Copies the contents of the passed LW object to this object</summary>
		/// <param name="lw">The lienwaiver to take data from</param>
		public void CopyData(LienWaiverCompliance lw)
		{
			// Takes the source's snapshot only when this object has no edit open, so a CancelEdit
			// here restores this object's own pre-edit state. The in-edit flag is not copied.
			if (!inTxn)
			{
				backupData = lw.backupData;
			}

			// Uses the setters rather than assigning currentData directly, so one PropertyChanged
			// event is raised per field, thirty-one in all. The Links list ends up shared by
			// reference between the two objects.
			LienWaiverId = lw.LienWaiverId;
			PrimaryLienWaiverId = lw.PrimaryLienWaiverId;
			PrimaryVendor = lw.PrimaryVendor;
			SecondaryVendorId = lw.SecondaryVendorId;
			SecondaryVendorRelationship = lw.SecondaryVendorRelationship;
			LienWaiverType = lw.LienWaiverType;
			VendorLevel = lw.VendorLevel;
			Job = lw.Job;
			Commitment = lw.Commitment;
			Invoice = lw.Invoice;
			CreditCardRefNum = lw.CreditCardRefNum;
			EFTRefNum = lw.EFTRefNum;
			LienWaiverAmount = lw.LienWaiverAmount;
			InvoiceAmount = lw.InvoiceAmount;
			DateIssued = lw.DateIssued;
			ThroughDate = lw.ThroughDate;
			Received = lw.Received;
			Voided = lw.Voided;
			DateReceived = lw.DateReceived;
			ReceivedBy = lw.ReceivedBy;
			Override = lw.Override;
			PaymentID = lw.PaymentID;
			PaymentType = lw.PaymentType;
			BankAccount = lw.BankAccount;
			Check = lw.Check;
			CreditCardID = lw.CreditCardID;
			OriginalLWSource = lw.OriginalLWSource;
			OperatorStamp = lw.OperatorStamp;
			DateTimeStamp = lw.DateTimeStamp;
			Links = lw.Links;
			Notes = lw.Notes;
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
			// True only between BeginLoadData and EndLoadData.
			return _loadingData;
		}

		#endregion

		#region INotifyPropertyChanged private methods

		/// <summary>Fire the Property changed event</summary>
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
		/// Marks an open edit. BeginEdit sets it, and EndEdit and CancelEdit clear it; each method
		/// does nothing when the flag is already in the state it would set.
		/// </summary>
		private bool inTxn = false;

		#endregion

		#region IEditableObject methods

		/// <summary>Starts edit transaction</summary>
		public void BeginEdit()
		{
			// Nested BeginEdit calls are ignored, so the snapshot stays at the values from the
			// first call. For example: set Job to A, call BeginEdit, set Job to B, call BeginEdit
			// again, set Job to C; CancelEdit then returns Job to A.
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
				// The whole-struct restore bypasses the setters, so bound views get no
				// PropertyChanged events for the reverted values.
				currentData = backupData;
				inTxn = false;
			}
		}

		/// <summary>End transaction, clear backup</summary>
		public void EndEdit()
		{
			if (inTxn)
			{
				// Drops the snapshot by resetting it to defaults; the committed values remain only
				// in currentData.
				backupData = new LWData();
				inTxn = false;
			}
		}

		#endregion
	}
}
