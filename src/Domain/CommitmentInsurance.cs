/*
 * Holds one insurance record of a commitment, of one of the six kinds in CommitmentInsuranceType,
 * and raises PropertyChanged on every property set. Each property reads and writes a field of the
 * private CIData struct currentData. Because of that, BeginEdit, CancelEdit and EndEdit can keep a
 * rollback copy in backupData by plain struct assignment. Attachments is not stored:
 * AttachmentsHelper composes it from Notes and Links and splits it back into them. CopyData
 * overwrites this object's values from another instance through the setters.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Sage.CRE300.Accounting.Domain
{
    public class CommitmentInsurance : ICommitmentInsurance, INotifyPropertyChanged, IEditableObject
    {
        #region Member Variables
        /// <summary>
        /// All property values live here, so replacing the whole struct, as CancelEdit does, swaps
        /// every field at once.
        /// </summary>
        private CIData currentData;
        /// <summary>
        /// BeginEdit takes this snapshot and CancelEdit restores it. EndEdit resets it to a default
        /// CIData, and CopyData may take over another instance's snapshot.
        /// </summary>
        private CIData backupData;

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #endregion

        #region Enums
        /// <summary>
        /// Members start at 1. A new object has a default CIData, so it reports Type as 0, which
        /// matches no named member.
        /// </summary>
        public enum CommitmentInsuranceType
        {
            WorkersComp = 1,            // 1- Worker's Comp
            Automobile = 2,             // 2- Automobile
            GeneralLiability = 3,       // 3- General Liability
            Umbrella = 4,               // 4- Umbrella
            Miscellaneous1 = 5,         // 5- Miscellaneous 1
            Miscellaneous2 = 6          // 6- Miscellaneous 2
        }
        #endregion

        #region Properties
        /// <summary>
        /// Every setter in this region assigns unconditionally and raises PropertyChanged with its
        /// own property name, even when the new value equals the old one.
        /// </summary>
        public string Commitment
        {
            get { return currentData._Commitment; }
            set { currentData._Commitment = value; OnPropertyChanged("Commitment"); }
        }

        [UseSectionedComparerForSort]
        public string Vendor
        {
            get { return currentData._Vendor; }
            set { currentData._Vendor = value; OnPropertyChanged("Vendor"); }
        }

        public CommitmentInsuranceType Type
        {
            get { return currentData._Type; }
            set { currentData._Type = value; OnPropertyChanged("Type"); }
        }

        public string Company
        {
            get { return currentData._Company; }
            set { currentData._Company = value; OnPropertyChanged("Company"); }
        }

        public string Policy
        {
            get { return currentData._Policy; }
            set { currentData._Policy = value; OnPropertyChanged("Policy"); }
        }

        public DateTime? EffectiveDate
        {
            get { return currentData._EffectiveDate; }
            set { currentData._EffectiveDate = value; OnPropertyChanged("EffectiveDate"); }
        }

        public DateTime? ExpirationDate
        {
            get { return currentData._ExpirationDate; }
            set { currentData._ExpirationDate = value; OnPropertyChanged("ExpirationDate"); }
        }

        public double Limit
        {
            get { return currentData._Limit; }
            set { currentData._Limit = value; OnPropertyChanged("Limit"); }
        }

        public Boolean Received
        {
            get { return currentData._Received; }
            set { currentData._Received = value; OnPropertyChanged("Received"); } 
        }

        public Boolean Required
        {
            get { return currentData._Required; }
            set { currentData._Required = value; OnPropertyChanged("Required"); }
        }

        public Boolean Override
        {
            get { return currentData._Override; }
            set { currentData._Override = value; OnPropertyChanged("Override"); }
        }

        public DateTime? ReceivedDate
        {
            get { return currentData._ReceivedDate; }
            set { currentData._ReceivedDate = value; OnPropertyChanged("ReceivedDate"); }
        }

        public string ReceivedBy
        {
            get { return currentData._ReceivedBy; }
            set { currentData._ReceivedBy = value; OnPropertyChanged("ReceivedBy"); }
        }

        public DateTime DateTimeStamp
        {
            get { return currentData._DateTimeStamp; }
            set { currentData._DateTimeStamp = value; OnPropertyChanged("DateTimeStamp"); } 
        }

        /// <summary>
        /// The getter builds one string from Notes and Links on each read. Setting it replaces both
        /// through their setters, so listeners get PropertyChanged for Notes, then Links, then
        /// Attachments: three events in that order.
        /// </summary>
        public string Attachments
        {
            get { return AttachmentsHelper.FormatAttachments(Notes, Links); }
            set
            {
                string notes = string.Empty;
                ArrayList links = new ArrayList();

                AttachmentsHelper.ParseAttachments(value, out notes, out links);

                this.Notes = notes;
                this.Links = links;

                OnPropertyChanged("Attachments");
            }
        }

        /// <summary>
        /// The getter hands out the stored ArrayList itself. Add or Remove on it changes this
        /// object's data without any PropertyChanged, and outside the struct copy that BeginEdit
        /// saves.
        /// </summary>
        public ArrayList Links
        {
            get { return currentData._Links; } // reference to list
            set { currentData._Links = value; OnPropertyChanged("Links"); }
        }

        public string Notes
        {
            get { return currentData._Notes; }
            set { currentData._Notes = value; OnPropertyChanged("Notes"); }
        }
        #endregion

        /// <summary>
        /// Copies every field through the setters, so one PropertyChanged fires per field. The
        /// source's backup snapshot is taken over too unless this object is inside an edit, but its
        /// edit state is not. The Links list is shared with ci, not cloned.
        /// </summary>
        public void CopyData(CommitmentInsurance ci)
        {
            if (!inTxn)
            {
                this.backupData = ci.backupData;
            }

            this.Commitment = ci.Commitment;
            this.Vendor = ci.Vendor;
            this.Type = ci.Type;
            this.Company = ci.Company;
            this.Policy = ci.Policy;
            this.EffectiveDate = ci.EffectiveDate;
            this.ExpirationDate = ci.ExpirationDate;
            this.Limit = ci.Limit;
            this.Received = ci.Received;
            this.Required = ci.Required;
            this.Override = ci.Override;
            this.ReceivedDate = ci.ReceivedDate;
            this.ReceivedBy = ci.ReceivedBy;
            this.DateTimeStamp = ci.DateTimeStamp;
            this.Links = ci.Links;
            this.Notes = ci.Notes;
        }

        #region Methods
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region IEditableObject Members
        /// <summary>
        /// True between BeginEdit and the next CancelEdit or EndEdit. It guards all three, so
        /// repeated or unmatched calls do nothing.
        /// </summary>
        private bool inTxn = false;

        public void BeginEdit()
        {
            if (!inTxn)
            {
                // CIData is a struct, so this assignment copies every field value. Links is only a
                // reference, so the backup and the current data point to the same list.
                backupData = currentData;   // save off info to use if cancel is called
                inTxn = true;               // don't want to keep saving off if they call this again
            }
        }

        public void CancelEdit()
        {
            if (inTxn)
            {
                // Restores the snapshot wholesale without raising PropertyChanged, so bound views
                // show the old values only when they re-read them. Changes made inside the Links
                // list during the edit stay, because the snapshot shares that list.
                this.currentData = backupData;
                inTxn = false;
            }
        }

        public void EndEdit()
        {
            if (inTxn)
            {
                // Discards the snapshot. A later CancelEdit without a new BeginEdit is ignored
                // because inTxn is now false.
                this.backupData = new CIData();
                inTxn = false;
            }
        }
        #endregion

        /// <summary>
        /// As a struct, CIData is copied by assignment, which makes backupData an independent
        /// snapshot of every field except _Links.
        /// </summary>
        private struct CIData
        {
            internal string _Commitment;
            internal string _Vendor;
            internal CommitmentInsuranceType _Type;
            internal string _Company;
            internal string _Policy;
            internal DateTime? _EffectiveDate;
            internal DateTime? _ExpirationDate;
            internal double _Limit;
            internal Boolean _Received;
            internal Boolean _Required;
            internal Boolean _Override;
            internal DateTime? _ReceivedDate;
            internal string _ReceivedBy;
            internal DateTime _DateTimeStamp;
            internal ArrayList _Links;
            internal string _Notes;
        }
    }
}
