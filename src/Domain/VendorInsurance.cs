using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Defines Vendor insurance object
    /// </summary>
    public class VendorInsurance : IVendorInsurance, INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// Defines Vendor insurance type, Ex: WorkersComp, Automobile, GeneralLiability, Umbrella, Miscellaneous etc.
        /// </summary>
        public enum VendorInsuranceType
        {
            /// <summary>
            /// Workers Compensation Type of Insurance for Vendor
            /// </summary>
            WorkersComp = 1,

            /// <summary>
            /// Automobile Type of Insurance for Vendor
            /// </summary>
            Automobile,

            /// <summary>
            /// Liability Type of Insurance for Vendor
            /// </summary>
            GeneralLiability,

            /// <summary>
            /// Umbrella Type of Insurance for Vendor
            /// </summary>
            Umbrella,

            /// <summary>
            /// Misc1 Type of Insurance for Vendor
            /// </summary>
            Miscellaneous1,

            /// <summary>
            /// Misc2 Type of Insurance for Vendor
            /// </summary>
            Miscellaneous2
        }

        /// <summary>
        /// All public properties read and write this struct, so one assignment swaps the whole
        /// record. Before any setter runs, the fields hold defaults: null strings and Links, zero
        /// Limit, DateTime.MinValue for DateTimeStamp, and a Type of 0. Type 0 is not a named
        /// member, because WorkersComp starts at 1.
        /// </summary>
        VIData currentData;
        /// <summary>
        /// Holds the snapshot taken by BeginEdit. As a struct copy it keeps its own field values,
        /// but Links still points at the same ArrayList as currentData. Items added to or removed
        /// from that list are therefore not undone by CancelEdit; only a new list assigned through
        /// the Links setter is.
        /// </summary>
        VIData backupData;

        /// <summary>
        /// While true, further BeginEdit calls are ignored so the first snapshot survives.
        /// CancelEdit and EndEdit do nothing when no edit is open.
        /// </summary>
        bool inTxn = false;
        /// <summary>
        /// Gets or sets Vendor 
        /// </summary>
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

        /// <summary>
        /// Gets or sets Vendor Insurance Type Vendor.WorkersComp, Vendor.Automobile, Vendor.Liability etc.
        /// </summary>
        public VendorInsuranceType Type
        {
            get { return currentData._Type; }
            set
            {
                currentData._Type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Gets or sets Insurance company 
        /// </summary>
        public string Company
        {
            get { return currentData._Company; }
            set
            {
                currentData._Company = value;
                OnPropertyChanged("Company");
            }
        }

        /// <summary>
        /// Gets or sets Insurance company policy number
        /// </summary>
        public string Policy
        {
            get { return currentData._Policy; }
            set
            {
                currentData._Policy = value;
                OnPropertyChanged("Policy");
            }
        }

        /// <summary>
        /// Gets or sets Insurance effective date
        /// </summary>
        public DateTime? EffectiveDate
        {
            get { return currentData._EffectiveDate; }
            set
            {
                currentData._EffectiveDate = value;
                OnPropertyChanged("EffectiveDate");
            }
        }

        /// <summary>
        /// Gets or sets Insurance expiration date 
        /// </summary>
        public DateTime? ExpirationDate
        {
            get { return currentData._ExpirationDate; }
            set
            {
                currentData._ExpirationDate = value;
                OnPropertyChanged("ExpirationDate");
            }
        }

        /// <summary>
        /// Gets or sets Insurance limit amount 
        /// </summary>
        public double Limit
        {
            get { return currentData._Limit; }
            set
            {
                currentData._Limit = value;
                OnPropertyChanged("Limit");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether insurance is received or not.
        /// </summary>
        public bool Received
        {
            get { return currentData._Received; }
            set
            {
                currentData._Received = value;
                OnPropertyChanged("Received");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether insurance is required or not. 
        /// </summary>
        public bool Required
        {
            get { return currentData._Required; }
            set
            {
                currentData._Required = value;
                OnPropertyChanged("Required");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether valid insurance required before Po printing or payment. 
        /// </summary>
        public bool RequiredPerCommitment
        {
            get { return currentData._RequiredPerCommitment; }
            set
            {
                currentData._RequiredPerCommitment = value;
                OnPropertyChanged("RequiredPerCommitment");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether insurance override required on PO printing or payment or not.
        /// </summary>
        public bool Override
        {
            get { return currentData._Override; }
            set
            {
                currentData._Override = value;
                OnPropertyChanged("Override");
            }
        }

        /// <summary>
        /// Gets or sets insurance received date 
        /// </summary>
        public DateTime? ReceivedDate
        {
            get { return currentData._ReceivedDate; }
            set
            {
                currentData._ReceivedDate = value;
                OnPropertyChanged("ReceivedDate");
            }
        }

        /// <summary>
        /// Gets or sets user who received the insurance.
        /// </summary>
        public string ReceivedBy
        {
            get { return currentData._ReceivedBy; }
            set
            {
                currentData._ReceivedBy = value;
                OnPropertyChanged("ReceivedBy");
            }
        }

        /// <summary>
        /// Gets or sets time stamp
        /// </summary>
        public DateTime DateTimeStamp
        {
            get { return currentData._DateTimeStamp; }
            set
            {
                currentData._DateTimeStamp = value;
                OnPropertyChanged("DateTimeStamp");
            }
        }

        /// <summary>
        /// Gets or sets Insurance attachments
        /// </summary>
        public string Attachments
        {
            // Has no storage of its own; the string is rebuilt from Notes and Links on every read.
            get { return AttachmentsHelper.FormatAttachments(Notes, Links); }
            set
            {
                string note = string.Empty;
                ArrayList attachList = new ArrayList();
                // ParseAttachments must assign both out values, so the initial values above are
                // always replaced.
                AttachmentsHelper.ParseAttachments(value, out note, out attachList);
                // Assigning through the properties raises PropertyChanged for Notes, then Links,
                // then Attachments.
                Notes = note;
                Links = attachList;
                OnPropertyChanged("Attachments");
            }
        }

        /// <summary>
        /// Gets or sets insurance attachment file links 
        /// </summary>
        public ArrayList Links
        {
            get { return currentData._Links; }
            set
            {
                currentData._Links = value;
                OnPropertyChanged("Links");
            }
        }

        /// <summary>
        /// Gets or sets insurance atachment notes 
        /// </summary>
        public string Notes
        {
            get { return currentData._Notes; }
            set
            {
                currentData._Notes = value;
                OnPropertyChanged("Notes");
            }
        }

        /// <summary>
        /// Copy VendorInsurance object
        /// </summary>
        /// <param name="vi">VendorInsurance object</param>
        public void CopyData(VendorInsurance vi)
        {
            // The other object's snapshot is taken over only outside an edit, and inTxn is left
            // unchanged, so a CancelEdit here restores this object's own pre-edit values.
            if (!inTxn)
            {
                backupData = vi.backupData;
            }

            // Each assignment goes through its setter, so PropertyChanged is raised once per
            // property, sixteen times in all, but never for Attachments.
            Vendor = vi.Vendor;
            Type = vi.Type;
            Company = vi.Company;
            Policy = vi.Policy;
            EffectiveDate = vi.EffectiveDate;
            ExpirationDate = vi.ExpirationDate;
            Limit = vi.Limit;
            Received = vi.Received;
            Required = vi.Required;
            RequiredPerCommitment = vi.RequiredPerCommitment;
            Override = vi.Override;
            ReceivedDate = vi.ReceivedDate;
            ReceivedBy = vi.ReceivedBy;
            DateTimeStamp = vi.DateTimeStamp;
            // The ArrayList reference is shared with vi, not duplicated, so list changes made
            // through either object show in both.
            Links = vi.Links;
            Notes = vi.Notes;
        }


        /// <summary>
        /// Occurs when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise PropertyChanged method
        /// </summary>
        /// <param name="name">name of the parameter</param>
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied first, so a handler that unsubscribes on another thread
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Structure represents data of the Vendor insurance
        /// </summary>
        struct VIData
        {
            internal string _Vendor;
            internal VendorInsuranceType _Type;
            internal string _Company;
            internal string _Policy;
            internal DateTime? _EffectiveDate;
            internal DateTime? _ExpirationDate;
            internal double _Limit;
            internal bool _Received;
            internal bool _Required;
            internal bool _RequiredPerCommitment;
            internal bool _Override;
            internal DateTime? _ReceivedDate;
            internal string _ReceivedBy;
            internal DateTime _DateTimeStamp;
            internal ArrayList _Links;
            internal string _Notes;
        }

        /// <summary>
        /// BeginEdit method for IEditableObject interface, saves the current data
        /// </summary>
        public void BeginEdit()
        {
            if (!inTxn)
            {
                backupData = currentData;
                inTxn = true;
            }
        }

        /// <summary>
        /// CancelEdit method for IEditableObject interface, restores the saved data
        /// </summary>
        public void CancelEdit()
        {
            if (inTxn)
            {
                // The whole record is replaced in one step and no PropertyChanged is raised, so
                // bound views are not told of the reverted values.
                currentData = backupData;
                inTxn = false;
            }
        }

        /// <summary>
        /// EndEdit method for IEditableObject interface, discards the saved data
        /// </summary>
        public void EndEdit()
        {
            if (inTxn)
            {
                // Resetting to the default struct drops the references the snapshot held,
                // including its Links list.
                backupData = new VIData();
                inTxn = false;
            }
        }
    }
}
