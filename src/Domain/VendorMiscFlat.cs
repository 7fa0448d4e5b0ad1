/*
 * Holds the fields of one vendor record as a bindable object: each property reads or writes a
 * field of the private VMData struct held in currentData, then raises PropertyChanged with its own
 * name. Edit support works by copying that struct: BeginEdit snapshots currentData into
 * backupData, CancelEdit copies the snapshot back, and EndEdit discards it, with inTxn making
 * repeated or unmatched calls do nothing. Attachments is not stored but built from Notes and Links
 * on each read and split back into them on write. CopyData pulls another instance's values in
 * through the same setters.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using Sage.Data.CRE;

    public class VendorMiscFlat : IVendorMiscFlat, INotifyPropertyChanged, INotifyLoadData, IEditableObject
    {      
        #region Properties
        /// <summary>
        /// Setters never compare the old and new value, so assigning the value a property already
        /// holds still raises PropertyChanged.
        /// </summary>
        public double VMId
        {
            get
            {
                return currentData._VMId;
            }

            set
            {
                currentData._VMId = value;
                OnPropertyChanged("VMId");
            }
        }

        [UseSectionedComparerForSort()]
        public string VMVendor
        {
            get
            {
                return currentData._VMVendor;
            }

            set
            {
                currentData._VMVendor = value;
                OnPropertyChanged("VMVendor");
            }
        }

        public bool VMRequired
        {
            get
            {
                return currentData._VMRequired;
            }

            set
            {
                currentData._VMRequired = value;
                OnPropertyChanged("VMRequired");
            }
        }

        public bool VMReceived
        {
            get
            {
                return currentData._VMReceived;
            }

            set
            {
                currentData._VMReceived = value;
                OnPropertyChanged("VMReceived");
            }
        }

        public string VMReceivedBy
        {
            get
            {
                return currentData._VMReceivedBy;
            }

            set
            {
                currentData._VMReceivedBy = value;
                OnPropertyChanged("VMReceivedBy");
            }
        }

        public bool VMOverride
        {
            get
            {
                return currentData._VMOverride;
            }

            set
            {
                currentData._VMOverride = value;
                OnPropertyChanged("VMOverride");
            }
        }

        public bool VMRequiredOnJob
        {
            get
            {
                return currentData._VMRequiredOnJob;
            }

            set
            {
                currentData._VMRequiredOnJob = value;
                OnPropertyChanged("VMRequiredOnJob");
            }
        }

        public bool VMRequiredForFinalCompliance
        {
            get
            {
                return currentData._VMRequiredForFinalCompliance;
            }

            set
            {
                currentData._VMRequiredForFinalCompliance = value;
                OnPropertyChanged("VMRequiredForFinalCompliance");
            }
        }

        public string VMCertificateNumber
        {
            get
            {
                return currentData._VMCertificateNumber;
            }

            set
            {
                currentData._VMCertificateNumber = value;
                OnPropertyChanged("VMCertificateNumber");
            }
        }

        public string VMDescription
        {
            get
            {
                return currentData._VMDescription;
            }

            set
            {
                currentData._VMDescription = value;
                OnPropertyChanged("VMDescription");
            }
        }

        public string VMComplianceType
        {
            get
            {
                return currentData._VMComplianceType;
            }

            set
            {
                currentData._VMComplianceType = value;
                OnPropertyChanged("VMComplianceType");
            }
        }

        public string VMJurisdiction
        {
            get
            {
                return currentData._VMJurisdiction;
            }

            set
            {
                currentData._VMJurisdiction = value;
                OnPropertyChanged("VMJurisdiction");
            }
        }

        /// <summary>
        /// The three nullable dates use null for no date; DateTimeStamp below is not nullable, so
        /// on a new instance it reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime? VMEffectiveDate
        {
            get
            {
                return currentData._VMEffectiveDate;
            }

            set
            {
                currentData._VMEffectiveDate = value;
                OnPropertyChanged("VMEffectiveDate");
            }
        }

        public DateTime? VMDateReceived
        {
            get
            {
                return currentData._VMDateReceived;
            }

            set
            {
                currentData._VMDateReceived = value;
                OnPropertyChanged("VMDateReceived");
            }
        }

        public DateTime? VMDateExpired
        {
            get
            {
                return currentData._VMDateExpired;
            }

            set
            {
                currentData._VMDateExpired = value;
                OnPropertyChanged("VMDateExpired");
            }
        }

        public string OperatorStamp
        {
            get
            {
                return currentData._OperatorStamp;
            }

            set
            {
                currentData._OperatorStamp = value;
                OnPropertyChanged("OperatorStamp");
            }
        }

        public DateTime DateTimeStamp
        {
            get
            {
                return currentData._DateTimeStamp;
            }

            set
            {
                currentData._DateTimeStamp = value;
                OnPropertyChanged("DateTimeStamp");
            }
        }

        /// <summary>
        /// attachments property
        /// parses and builds an outgoing string formatted by FormatAttachments by using Notes and Links
        /// </summary>
        public string Attachments
        {
            get
            {
                // The string is rebuilt from the current Notes and Links on every read, so it
                // always matches them; setting Notes or Links directly raises only their own
                // names, never "Attachments".
                return AttachmentsHelper.FormatAttachments(Notes, Links);
            }
            set
            {
                string aNotes = string.Empty;
                System.Collections.ArrayList aLinks = new System.Collections.ArrayList();
                // Assigning Notes and then Links raises their notifications before the
                // "Attachments" one, so a listener sees three events for one write.
                AttachmentsHelper.ParseAttachments(value, out aNotes, out aLinks);
                Notes = aNotes;
                Links = aLinks;
                OnPropertyChanged("Attachments");
            }
        }
        #endregion

        #region Links
        /// <summary>
        /// The list is stored by reference: adding or removing items in place raises no
        /// PropertyChanged, and because an edit snapshot copies only the reference, CancelEdit does
        /// not undo such changes.
        /// </summary>
        public System.Collections.ArrayList Links
        {
            get
            {
                return currentData._Links;
            }

            set
            {
                currentData._Links = value;
                OnPropertyChanged("Links");
            }
        }
        #endregion

        #region Notes
        public string Notes
        {
            get
            {
                return currentData._Notes;
            }

            set
            {
                currentData._Notes = value;
                OnPropertyChanged("Notes");
            }
        }
        #endregion

        #region Additional Constructors

        /// <summary>
        /// Updates the current object with values from a VendorMiscFlat object.
        /// </summary>        
        public void CopyData(VendorMiscFlat vm)
        {
            // Takes vm's edit snapshot only outside an edit, so a CancelEdit here still restores
            // this object's own pre-edit values. The edit state flag stays as it was.
            if (!inTxn)
            {
                this.backupData = vm.backupData;
            }
            // Each assignment goes through a setter, so copying raises one PropertyChanged per
            // property, nineteen in all; Links copies the reference, so both objects share one
            // ArrayList afterwards.
            this.VMId = vm.VMId;
            this.VMVendor = vm.VMVendor;
            this.VMRequired = vm.VMRequired;
            this.VMReceived = vm.VMReceived;
            this.VMReceivedBy = vm.VMReceivedBy;
            this.VMOverride = vm.VMOverride;
            this.VMRequiredOnJob = vm.VMRequiredOnJob;
            this.VMRequiredForFinalCompliance = vm.VMRequiredForFinalCompliance;
            this.VMCertificateNumber = vm.VMCertificateNumber;
            this.VMDescription = vm.VMDescription;
            this.VMComplianceType = vm.VMComplianceType;
            this.VMJurisdiction = vm.VMJurisdiction;
            this.VMEffectiveDate = vm.VMEffectiveDate;
            this.VMDateReceived = vm.VMDateReceived;
            this.VMDateExpired = vm.VMDateExpired;
            this.OperatorStamp = vm.OperatorStamp;
            this.DateTimeStamp = vm.DateTimeStamp;
            this.Links = vm.Links;
            this.Notes = vm.Notes;
        }

        /// <summary>
        /// The load flag set here is not checked by the setters, so properties assigned during a
        /// load still raise PropertyChanged.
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
        /// Returns true only between BeginLoadData and EndLoadData, i.e. while a load is in
        /// progress, and false both before a load and after it ends.
        /// </summary>
        public bool HasDataLoaded()
        {
            return _loadingData;
        }
        private bool _loadingData = false;

        #endregion

        #region Notify PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Reading the event into a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region IEditableObject Members
        /// <summary>
        /// Struct assignment copies every field value into the snapshot; a second BeginEdit during
        /// an open edit is ignored, so the first snapshot is the one CancelEdit returns to.
        /// </summary>
        public void BeginEdit()
        {
            if (!inTxn)
            {
                this.backupData = this.currentData;
                inTxn = true;
            }
        }

        public void CancelEdit()
        {
            if (inTxn)
            {
                // All fields are restored in one struct assignment without going through the
                // setters, so no PropertyChanged is raised and bound views are not told of the
                // rollback.
                this.currentData = this.backupData;
                inTxn = false;
            }
        }

        public void EndEdit()
        {
            if (inTxn)
            {
                // The edited values stay in currentData; the snapshot is reset to a default
                // struct, and calling EndEdit or CancelEdit outside an edit changes nothing.
                this.backupData = new VMData();
                inTxn = false;
            }
        }
        #endregion

        #region Data elements
        /// <summary>
        /// A new instance starts with null strings, null Links, null nullable dates, false flags, a
        /// VMId of 0 and DateTime.MinValue for DateTimeStamp.
        /// </summary>
        private VMData currentData = new VMData();
        private VMData backupData = new VMData();

        /// <summary>
        /// Being a struct is what lets one assignment copy the whole record for edit snapshots;
        /// strings are immutable so their copies act independently, while the ArrayList is still
        /// shared.
        /// </summary>
        private struct VMData
        {
            internal double _VMId;
            internal string _VMVendor;
            internal bool _VMRequired;
            internal bool _VMReceived;
            internal string _VMReceivedBy;
            internal bool _VMOverride;
            internal bool _VMRequiredOnJob;
            internal bool _VMRequiredForFinalCompliance;
            internal string _VMCertificateNumber;
            internal string _VMDescription;
            internal string _VMComplianceType;
            internal string _VMJurisdiction;
            internal DateTime? _VMEffectiveDate;
            internal DateTime? _VMDateReceived;
            internal DateTime? _VMDateExpired;
            internal string _OperatorStamp;
            internal DateTime _DateTimeStamp;
            internal System.Collections.ArrayList _Links;
            internal string _Notes;
        }

        /// <summary>
        /// True from BeginEdit until EndEdit or CancelEdit; CopyData also reads it to decide
        /// whether to take the other object's snapshot.
        /// </summary>
        private bool inTxn = false;
        #endregion
    }
}
