/*
 * Holds all insurance records of one commitment in a single flat row, alongside its commitment,
 * description, vendor, job, time stamp, links and notes. The row has one group of ten fields for
 * each of the six kinds named by CommitmentInsurance.CommitmentInsuranceType. Each property setter
 * stores its field and raises PropertyChanged with the property's own name. The six Has methods
 * each report whether any field of one group, except its Override flag, holds a value.
 * BeginLoadData and EndLoadData toggle a flag that HasDataLoaded returns, and no setter reads it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Unlike CommitmentInsurance, this class keeps no edit snapshot: every set takes effect at
    /// once and cannot be rolled back through this class.
    /// </summary>
    public class CommitmentInsuranceFlat : ICommitmentInsuranceFlat, INotifyPropertyChanged, INotifyLoadData
    {
        #region Member Variables
        /// <summary>
        /// Identity fields of the row. Unlike the insurance groups, they take part in none of the
        /// Has checks.
        /// </summary>
        private string _Commitment;
        private string _Description;
        private string _Vendor;
        private string _Job;

        /// <summary>
        /// Workers' comp group. Every group below has ten fields in the same order: company,
        /// policy, effective date, expiration date, limit, required, received, received date,
        /// received by and override. Only the spelling of the names differs between groups.
        /// </summary>
        private string _WorkersCompCompany;
        private string _WorkersCompPolicy;
        /// <summary>
        /// Nullable dates: null means not entered. The Has checks treat any non-null date, even
        /// DateTime.MinValue, as a value.
        /// </summary>
        private DateTime? _WorkersCompEffDate;
        private DateTime? _WorkersCompExpDate;
        /// <summary>
        /// A plain double that defaults to 0. The Has check counts it only when strictly above 0,
        /// so 0, negative values and NaN all read as unset.
        /// </summary>
        private double _WorkersCompLimit;
        private bool _WorkersCompRequired;
        private bool _WorkersCompReceived;
        private DateTime? _WorkCompReceivedDate;
        private string _WorkersCompReceivedBy;
        /// <summary>
        /// The override flag is the one field of the group that HasWorkersCompInsurance ignores.
        /// </summary>
        private bool _WorkersCompOverride;

        private string _AutomobileCompany;
        private string _AutomobilePolicy;
        private DateTime? _AutomobileEffectiveDate;
        private DateTime? _AutomobileExpDate;
        private double _AutomobileLimit;
        private bool _AutomobileRequired;
        private bool _AutomobileReceived;
        private DateTime? _AutomobileReceivedDate;
        private string _AutomobileReceivedBy;
        private bool _AutomobileOverride;

        /// <summary>
        /// General liability group. Its fields mix the GeneralLiability, GenLiability and GenLiab
        /// prefixes, and each property name and its PropertyChanged string follow the field's
        /// spelling exactly.
        /// </summary>
        private string _GeneralLiabilityCompany;
        private string _GeneralLiabilityPolicy;
        private DateTime? _GenLiabilityEffDate;
        private DateTime? _GenLiabilityExpDate;
        private double _GeneralLiabilityLimit;
        private bool _GenLiabilityRequired;
        private bool _GenLiabilityReceived;
        private DateTime? _GenLiabReceivedDate;
        private string _GenLiabReceivedBy;
        private bool _GenLiabilityOverride;

        /// <summary>
        /// Umbrella group, laid out like the others and checked by HasUmbrellaInsurance.
        /// </summary>
        private string _UmbrellaCompany;
        private string _UmbrellaPolicy;
        private DateTime? _UmbrellaEffectiveDate;
        private DateTime? _UmbrellaExpirationDate;
        private double _UmbrellaLimit;
        private bool _UmbrellaRequired;
        private bool _UmbrellaReceived;
        private DateTime? _UmbrellaReceivedDate;
        private string _UmbrellaReceivedBy;
        private bool _UmbrellaOverride;

        /// <summary>
        /// Miscellaneous 1 group. Its date fields use the abbreviated names Miscellanes1EffectvDat
        /// and Miscellanes1ExpirtnDat, and the public properties and PropertyChanged names repeat
        /// that spelling, so any binding must use it exactly.
        /// </summary>
        private string _Miscellaneous1Company;
        private string _Miscellaneous1Policy;
        private DateTime? _Miscellanes1EffectvDat;
        private DateTime? _Miscellanes1ExpirtnDat;
        private double _Miscellaneous1Limit;
        private bool _Miscellaneous1Required;
        private bool _Miscellaneous1Received;
        private DateTime? _Miscellaneous1RecvdDat;
        private string _Miscellaneous1RecvedBy;
        private bool _Miscellaneous1Override;

        /// <summary>
        /// Miscellaneous 2 group, with the same abbreviated names as Miscellaneous 1 but with 2 in
        /// place of 1.
        /// </summary>
        private string _Miscellaneous2Company;
        private string _Miscellaneous2Policy;
        private DateTime? _Miscellanes2EffectvDat;
        private DateTime? _Miscellanes2ExpirtnDat;
        private double _Miscellaneous2Limit;
        private bool _Miscellaneous2Required;
        private bool _Miscellaneous2Received;
        private DateTime? _Miscellaneous2RecvdDat;
        private string _Miscellaneous2RecvedBy;
        private bool _Miscellaneous2Override;

        /// <summary>
        /// Row-level values shared by all six groups. DateTimeStamp is not nullable, so an unset
        /// stamp reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DateTimeStamp;
        /// <summary>
        /// Null until assigned, since no constructor creates a list.
        /// </summary>
        private ArrayList _Links;
        private string _Notes;

        /// <summary>
        /// Written only by BeginLoadData and EndLoadData, and read only by HasDataLoaded.
        /// </summary>
        private bool _loadingData = false;

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Here and in every property below, the setter stores the value and raises PropertyChanged
        /// unconditionally. It does no equality check and ignores _loadingData, so each assignment
        /// during a load still notifies listeners.
        /// </summary>
        public string Commitment
        {
            get { return _Commitment; }
            set { _Commitment = value; OnPropertyChanged("Commitment"); }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; OnPropertyChanged("Description"); }
        }

        public string Vendor
        {
            get { return _Vendor; }
            set { _Vendor = value; OnPropertyChanged("Vendor"); }
        }

        public string Job
        {
            get { return _Job; }
            set { _Job = value; OnPropertyChanged("Job"); }
        }

        public string WorkersCompCompany
        {
            get { return _WorkersCompCompany; }
            set { _WorkersCompCompany = value; OnPropertyChanged("WorkersCompCompany"); }
        }

        public string WorkersCompPolicy
        {
            get { return _WorkersCompPolicy; }
            set { _WorkersCompPolicy = value; OnPropertyChanged("WorkersCompPolicy"); }
        }

        public DateTime? WorkersCompEffDate
        {
            get { return _WorkersCompEffDate; }
            set { _WorkersCompEffDate = value; OnPropertyChanged("WorkersCompEffDate"); }
        }

        public DateTime? WorkersCompExpDate
        {
            get { return _WorkersCompExpDate; }
            set { _WorkersCompExpDate = value; OnPropertyChanged("WorkersCompExpDate"); }
        }

        public double WorkersCompLimit
        {
            get { return _WorkersCompLimit; }
            set { _WorkersCompLimit = value; OnPropertyChanged("WorkersCompLimit"); }
        }

        public Boolean WorkersCompRequired
        {
            get { return _WorkersCompRequired; }
            set { _WorkersCompRequired = value; OnPropertyChanged("WorkersCompRequired"); } 
        }

        public Boolean WorkersCompReceived
        {
            get { return _WorkersCompReceived; }
            set { _WorkersCompReceived = value; OnPropertyChanged("WorkersCompReceived"); }
        }

        /// <summary>
        /// This property uses WorkComp rather than WorkersComp, matching its field, and
        /// PropertyChanged reports that exact name.
        /// </summary>
        public DateTime? WorkCompReceivedDate
        {
            get { return _WorkCompReceivedDate; }
            set { _WorkCompReceivedDate = value; OnPropertyChanged("WorkCompReceivedDate"); }
        }

        public string WorkersCompReceivedBy
        {
            get { return _WorkersCompReceivedBy; }
            set { _WorkersCompReceivedBy = value; OnPropertyChanged("WorkersCompReceivedBy"); }
        }

        public Boolean WorkersCompOverride
        {
            get { return _WorkersCompOverride; }
            set { _WorkersCompOverride = value; OnPropertyChanged("WorkersCompOverride"); }
        }

        public string AutomobileCompany
        {
            get { return _AutomobileCompany; }
            set { _AutomobileCompany = value; OnPropertyChanged("AutomobileCompany"); }
        }

        public string AutomobilePolicy
        {
            get { return _AutomobilePolicy; }
            set { _AutomobilePolicy = value; OnPropertyChanged("AutomobilePolicy"); }
        }

        public DateTime? AutomobileEffectiveDate
        {
            get { return _AutomobileEffectiveDate; }
            set { _AutomobileEffectiveDate = value; OnPropertyChanged("AutomobileEffectiveDate"); }
        }

        public DateTime? AutomobileExpDate
        {
            get { return _AutomobileExpDate; }
            set { _AutomobileExpDate = value; OnPropertyChanged("AutomobileExpDate"); }
        }

        public double AutomobileLimit
        {
            get { return _AutomobileLimit; }
            set { _AutomobileLimit = value; OnPropertyChanged("AutomobileLimit"); }
        }

        public Boolean AutomobileRequired
        {
            get { return _AutomobileRequired; }
            set { _AutomobileRequired = value; OnPropertyChanged("AutomobileRequired"); } 
        }

        public Boolean AutomobileReceived
        {
            get { return _AutomobileReceived; }
            set { _AutomobileReceived = value; OnPropertyChanged("AutomobileReceived"); }
        }

        public DateTime? AutomobileReceivedDate
        {
            get { return _AutomobileReceivedDate; }
            set { _AutomobileReceivedDate = value; OnPropertyChanged("AutomobileReceivedDate"); }
        }

        public string AutomobileReceivedBy
        {
            get { return _AutomobileReceivedBy; }
            set { _AutomobileReceivedBy = value; OnPropertyChanged("AutomobileReceivedBy"); }
        }

        public Boolean AutomobileOverride
        {
            get { return _AutomobileOverride; }
            set { _AutomobileOverride = value; OnPropertyChanged("AutomobileOverride"); }
        }

        public string GeneralLiabilityCompany
        {
            get { return _GeneralLiabilityCompany; }
            set { _GeneralLiabilityCompany = value; OnPropertyChanged("GeneralLiabilityCompany"); }
        }

        public string GeneralLiabilityPolicy
        {
            get { return _GeneralLiabilityPolicy; }
            set { _GeneralLiabilityPolicy = value; OnPropertyChanged("GeneralLiabilityPolicy"); }
        }

        public DateTime? GenLiabilityEffDate
        {
            get { return _GenLiabilityEffDate; }
            set { _GenLiabilityEffDate = value; OnPropertyChanged("GenLiabilityEffDate"); }
        }

        public DateTime? GenLiabilityExpDate
        {
            get { return _GenLiabilityExpDate; }
            set { _GenLiabilityExpDate = value; OnPropertyChanged("GenLiabilityExpDate"); }
        }

        public double GeneralLiabilityLimit
        {
            get { return _GeneralLiabilityLimit; }
            set { _GeneralLiabilityLimit = value; OnPropertyChanged("GeneralLiabilityLimit"); }
        }

        public Boolean GenLiabilityRequired
        {
            get { return _GenLiabilityRequired; }
            set { _GenLiabilityRequired = value; OnPropertyChanged("GenLiabilityRequired"); }
        }

        public Boolean GenLiabilityReceived
        {
            get { return _GenLiabilityReceived; }
            set { _GenLiabilityReceived = value; OnPropertyChanged("GenLiabilityReceived"); }
        }

        public DateTime? GenLiabReceivedDate
        {
            get { return _GenLiabReceivedDate; }
            set { _GenLiabReceivedDate = value; OnPropertyChanged("GenLiabReceivedDate"); }
        }

        public string GenLiabReceivedBy
        {
            get { return _GenLiabReceivedBy; }
            set { _GenLiabReceivedBy = value; OnPropertyChanged("GenLiabReceivedBy"); }
        }

        public Boolean GenLiabilityOverride
        {
            get { return _GenLiabilityOverride; }
            set { _GenLiabilityOverride = value; OnPropertyChanged("GenLiabilityOverride"); }
        }

        public string UmbrellaCompany
        {
            get { return _UmbrellaCompany; }
            set { _UmbrellaCompany = value; OnPropertyChanged("UmbrellaCompany"); }
        }

        public string UmbrellaPolicy
        {
            get { return _UmbrellaPolicy; }
            set { _UmbrellaPolicy = value; OnPropertyChanged("UmbrellaPolicy"); }
        }

        public DateTime? UmbrellaEffectiveDate
        {
            get { return _UmbrellaEffectiveDate; }
            set { _UmbrellaEffectiveDate = value; OnPropertyChanged("UmbrellaEffectiveDate"); }
        }

        public DateTime? UmbrellaExpirationDate
        {
            get { return _UmbrellaExpirationDate; }
            set { _UmbrellaExpirationDate = value; OnPropertyChanged("UmbrellaExpirationDate"); }
        }

        public double UmbrellaLimit
        {
            get { return _UmbrellaLimit; }
            set { _UmbrellaLimit = value; OnPropertyChanged("UmbrellaLimit"); }
        }

        public Boolean UmbrellaRequired
        {
            get { return _UmbrellaRequired; }
            set { _UmbrellaRequired = value; OnPropertyChanged("UmbrellaRequired"); }
        }

        public Boolean UmbrellaReceived
        {
            get { return _UmbrellaReceived; }
            set { _UmbrellaReceived = value; OnPropertyChanged("UmbrellaReceived"); }
        }

        public DateTime? UmbrellaReceivedDate
        {
            get { return _UmbrellaReceivedDate; }
            set { _UmbrellaReceivedDate = value; OnPropertyChanged("UmbrellaReceivedDate"); }
        }

        public string UmbrellaReceivedBy
        {
            get { return _UmbrellaReceivedBy; }
            set { _UmbrellaReceivedBy = value; OnPropertyChanged("UmbrellaReceivedBy"); }
        }

        public Boolean UmbrellaOverride
        {
            get { return _UmbrellaOverride; }
            set { _UmbrellaOverride = value; OnPropertyChanged("UmbrellaOverride"); }
        }

        public string Miscellaneous1Company
        {
            get { return _Miscellaneous1Company; }
            set { _Miscellaneous1Company = value; OnPropertyChanged("Miscellaneous1Company"); }
        }

        public string Miscellaneous1Policy
        {
            get { return _Miscellaneous1Policy; }
            set { _Miscellaneous1Policy = value; OnPropertyChanged("Miscellaneous1Policy"); }
        }

        public DateTime? Miscellanes1EffectvDat
        {
            get { return _Miscellanes1EffectvDat; }
            set { _Miscellanes1EffectvDat = value; OnPropertyChanged("Miscellanes1EffectvDat"); }
        }

        public DateTime? Miscellanes1ExpirtnDat
        {
            get { return _Miscellanes1ExpirtnDat; }
            set { _Miscellanes1ExpirtnDat = value; OnPropertyChanged("Miscellanes1ExpirtnDat"); }
        }

        public double Miscellaneous1Limit
        {
            get { return _Miscellaneous1Limit; }
            set { _Miscellaneous1Limit = value; OnPropertyChanged("Miscellaneous1Limit"); }
        }

        public Boolean Miscellaneous1Required
        {
            get { return _Miscellaneous1Required; }
            set { _Miscellaneous1Required = value; OnPropertyChanged("Miscellaneous1Required"); }
        }

        public Boolean Miscellaneous1Received
        {
            get { return _Miscellaneous1Received; }
            set { _Miscellaneous1Received = value; OnPropertyChanged("Miscellaneous1Received"); }
        }

        public DateTime? Miscellaneous1RecvdDat
        {
            get { return _Miscellaneous1RecvdDat; }
            set { _Miscellaneous1RecvdDat = value; OnPropertyChanged("Miscellaneous1RecvdDat"); }
        }

        public string Miscellaneous1RecvedBy
        {
            get { return _Miscellaneous1RecvedBy; }
            set { _Miscellaneous1RecvedBy = value; OnPropertyChanged("Miscellaneous1RecvedBy"); }
        }

        public Boolean Miscellaneous1Override
        {
            get { return _Miscellaneous1Override; }
            set { _Miscellaneous1Override = value; OnPropertyChanged("Miscellaneous1Override"); }
        }

        public string Miscellaneous2Company
        {
            get { return _Miscellaneous2Company; }
            set { _Miscellaneous2Company = value; OnPropertyChanged("Miscellaneous2Company"); }
        }

        public string Miscellaneous2Policy
        {
            get { return _Miscellaneous2Policy; }
            set { _Miscellaneous2Policy = value; OnPropertyChanged("Miscellaneous2Policy"); }
        }

        public DateTime? Miscellanes2EffectvDat
        {
            get { return _Miscellanes2EffectvDat; }
            set { _Miscellanes2EffectvDat = value; OnPropertyChanged("Miscellanes2EffectvDat"); }
        }

        public DateTime? Miscellanes2ExpirtnDat
        {
            get { return _Miscellanes2ExpirtnDat; }
            set { _Miscellanes2ExpirtnDat = value; OnPropertyChanged("Miscellanes2ExpirtnDat"); }
        }

        public double Miscellaneous2Limit
        {
            get { return _Miscellaneous2Limit; }
            set { _Miscellaneous2Limit = value; OnPropertyChanged("Miscellaneous2Limit"); }
        }

        public Boolean Miscellaneous2Required
        {
            get { return _Miscellaneous2Required; }
            set { _Miscellaneous2Required = value; OnPropertyChanged("Miscellaneous2Required"); }
        }

        public Boolean Miscellaneous2Received
        {
            get { return _Miscellaneous2Received; }
            set { _Miscellaneous2Received = value; OnPropertyChanged("Miscellaneous2Received"); }
        }

        public DateTime? Miscellaneous2RecvdDat
        {
            get { return _Miscellaneous2RecvdDat; }
            set { _Miscellaneous2RecvdDat = value; OnPropertyChanged("Miscellaneous2RecvdDat"); }
        }

        public string Miscellaneous2RecvedBy
        {
            get { return _Miscellaneous2RecvedBy; }
            set { _Miscellaneous2RecvedBy = value; OnPropertyChanged("Miscellaneous2RecvedBy"); }
        }

        public Boolean Miscellaneous2Override
        {
            get { return _Miscellaneous2Override; }
            set { _Miscellaneous2Override = value; OnPropertyChanged("Miscellaneous2Override"); }
        }

        /// <summary>
        /// The stamp is stored exactly as given; nothing in this class sets it from the clock.
        /// </summary>
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set { _DateTimeStamp = value; OnPropertyChanged("DateTimeStamp"); }
        }

        /// <summary>
        /// Returns the stored list itself. Adding to or removing from it changes this row without
        /// raising PropertyChanged, which only the setter raises.
        /// </summary>
        public ArrayList Links
        {
            get { return _Links; } // reference to list
            set { _Links = value; OnPropertyChanged("Links"); }
        }

        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; OnPropertyChanged("Notes"); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// True when any of nine workers' comp fields holds a value: a non-empty company, policy or
        /// received-by, a true received or required flag, a limit above 0, or any non-null date. A
        /// row whose only set field is WorkersCompOverride = true returns false. A row with just
        /// WorkersCompLimit = 0.01 returns true.
        /// </summary>
        public bool HasWorkersCompInsurance()
        {
            bool ret = false;

            // The || chain stops at the first true term. Every term is a plain field read, so the
            // order of terms affects only how soon it stops. A string of spaces counts as set,
            // since only null or empty is treated as missing.
            if (!string.IsNullOrEmpty(this.WorkersCompCompany) || !string.IsNullOrEmpty(this.WorkersCompPolicy) ||
                this.WorkersCompReceived || this.WorkersCompRequired || !string.IsNullOrEmpty(this.WorkersCompReceivedBy) ||
                this.WorkersCompLimit > 0 || this.WorkCompReceivedDate != null || this.WorkersCompEffDate != null ||
                this.WorkersCompExpDate != null)
            {
                ret = true;
            }

            return ret;
        }
        
        /// <summary>
        /// The same nine-field test as HasWorkersCompInsurance, applied to the automobile group.
        /// AutomobileOverride is not consulted.
        /// </summary>
        public bool HasAutomobileInsurance()
        {
            bool ret = false;

            if (!string.IsNullOrEmpty(this.AutomobileCompany) || !string.IsNullOrEmpty(this.AutomobilePolicy) ||
                this.AutomobileReceived || this.AutomobileRequired || !string.IsNullOrEmpty(this.AutomobileReceivedBy) ||
                this.AutomobileLimit > 0 || this.AutomobileReceivedDate != null || this.AutomobileEffectiveDate != null ||
                this.AutomobileExpDate != null)
            {
                ret = true;
            }

            return ret;
        }
        
        /// <summary>
        /// General liability version of the test. A row with GenLiabilityExpDate set and everything
        /// else empty still returns true, because one non-null date is enough.
        /// </summary>
        public bool HasGeneralLiabilityInsurance()
        {
            bool ret = false;

            if (!string.IsNullOrEmpty(this.GeneralLiabilityCompany) || !string.IsNullOrEmpty(this.GeneralLiabilityPolicy) ||
                this.GenLiabilityReceived || this.GenLiabilityRequired || !string.IsNullOrEmpty(this.GenLiabReceivedBy) ||
                this.GeneralLiabilityLimit > 0 || this.GenLiabReceivedDate != null || this.GenLiabilityEffDate != null ||
                this.GenLiabilityExpDate != null)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Umbrella version of the test. A row with UmbrellaLimit = -100 and nothing else set
        /// returns false, because only a limit above 0 counts.
        /// </summary>
        public bool HasUmbrellaInsurance()
        {
            bool ret = false;

            if (!string.IsNullOrEmpty(this.UmbrellaCompany) || !string.IsNullOrEmpty(this.UmbrellaPolicy) ||
                this.UmbrellaReceived || this.UmbrellaRequired || !string.IsNullOrEmpty(this.UmbrellaReceivedBy) ||
                this.UmbrellaLimit > 0 || this.UmbrellaReceivedDate != null || this.UmbrellaEffectiveDate != null ||
                this.UmbrellaExpirationDate != null)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Miscellaneous 1 version of the test. Required is tested before Received here, which does
        /// not change the result because the terms are independent reads.
        /// </summary>
        public bool HasMisc1Insurance()
        {
            bool ret = false;

            if (!string.IsNullOrEmpty(this.Miscellaneous1Company) || !string.IsNullOrEmpty(this.Miscellaneous1Policy) ||
                this.Miscellaneous1Required || this.Miscellaneous1Received || !string.IsNullOrEmpty(this.Miscellaneous1RecvedBy) ||
                this.Miscellaneous1Limit > 0 || this.Miscellaneous1RecvdDat != null || this.Miscellanes1EffectvDat != null ||
                this.Miscellanes1ExpirtnDat != null)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Miscellaneous 2 version of the test, identical in shape to HasMisc1Insurance.
        /// </summary>
        public bool HasMisc2Insurance()
        {
            bool ret = false;

            if (!string.IsNullOrEmpty(this.Miscellaneous2Company) || !string.IsNullOrEmpty(this.Miscellaneous2Policy) ||
                this.Miscellaneous2Required || this.Miscellaneous2Received || !string.IsNullOrEmpty(this.Miscellaneous2RecvedBy) ||
                this.Miscellaneous2Limit > 0 || this.Miscellaneous2RecvdDat != null || this.Miscellanes2EffectvDat != null ||
                this.Miscellanes2ExpirtnDat != null)
            {
                ret = true;
            }
            return ret;
        }
        
        #region INotifyLoadData Members
        /// <summary>
        /// Marks the start of a load. The flag only affects what HasDataLoaded returns, and nested
        /// calls are not counted, so one EndLoadData clears it after any number of BeginLoadData
        /// calls.
        /// </summary>
        public void BeginLoadData()
        {
            _loadingData = true;
        }

        /// <summary>
        /// Clears the flag set by BeginLoadData. Calling it without a prior BeginLoadData leaves
        /// the flag false.
        /// </summary>
        public void EndLoadData()
        {
            _loadingData = false;
        }
        #endregion
        #endregion

        #region ICommitmentInsuranceFlat Members
        /// <summary>
        /// Returns the raw load flag: true only between BeginLoadData and EndLoadData, and false
        /// before any load and after one ends.
        /// </summary>
        public bool HasDataLoaded()
        {
            return _loadingData;
        }
        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raises PropertyChanged with the given name, or does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Reading the delegate into a local once means that a handler detached on another
            // thread after the null check still leaves a non-null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
