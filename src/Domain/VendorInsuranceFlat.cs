using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Defines Vendor insurance object with all its insurances
    /// </summary>
    public class VendorInsuranceFlat : IVendorInsuranceFlat, INotifyPropertyChanged, INotifyLoadData
    {
        /// <summary>
        /// Unlike VendorInsurance, this type keeps every policy group of one vendor in separate
        /// fields and takes no edit snapshot. Setters write straight to the fields, and changes
        /// cannot be rolled back here.
        /// </summary>
        string _Vendor;

        /// <summary>
        /// Gets or sets Vendor 
        /// </summary>
        public string Vendor
        {
            get { return _Vendor; }
            set
            {
                _Vendor = value;
                OnPropertyChanged("Vendor");
            }
        }
        /// <summary>
        /// Stored as a plain Int16, not as VendorInsurance.VendorInsuranceType, and no range check
        /// is made, so any value is accepted. No Has...Insurance method reads it; they look only at
        /// the field groups.
        /// </summary>
        Int16 _Type;

        /// <summary>
        /// Gets or sets Vendor Insurance Type Vendor.WorkersComp, Vendor.Automobile, Vendor.Liability etc.
        /// </summary>
        public Int16 Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                OnPropertyChanged("Type");
            }
        }

        bool _ReceivesLienWaiver;

        public bool ReceivesLienWaiver
        {
            get { return _ReceivesLienWaiver; }
            set { _ReceivesLienWaiver = value; OnPropertyChanged("ReceivesLienWaiver"); }
        }

        /// <summary>
        /// This starts the General Liability group. Each policy group has the eight fields its
        /// Has...Insurance method checks, plus an override flag that the method ignores.
        /// </summary>
        bool _GenLiabInsProofReq;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is received or not.
        /// </summary>
        public bool GenLiabInsProofReq
        {
            get { return _GenLiabInsProofReq; }
            set
            {
                _GenLiabInsProofReq = value;
                OnPropertyChanged("GenLiabInsProofReq");
            }
        }

        bool _GenLiabInsReqPerCommitment;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is required or not. 
        /// </summary>
        public bool GenLiabInsReqPerCommitment
        {
            get { return _GenLiabInsReqPerCommitment; }
            set
            {
                _GenLiabInsReqPerCommitment = value;
                OnPropertyChanged("GenLiabInsReqPerCommitment");
            }
        }

        string _GLInsCompany;
        /// <summary>
        /// Gets or sets Insurance company 
        /// </summary>
        public string GLInsCompany
        {
            get { return _GLInsCompany; }
            set
            {
                _GLInsCompany = value;
                OnPropertyChanged("GLInsCompany");
            }
        }

        string _GLInsPolicyNumber;
        /// <summary>
        /// Gets or sets Insurance company policy number
        /// </summary>
        public string GLInsPolicyNumber
        {
            get { return _GLInsPolicyNumber; }
            set
            {
                _GLInsPolicyNumber = value;
                OnPropertyChanged("GLInsPolicyNumber");
            }
        }

        DateTime? _GenLiabInsReceivedDt;
        /// <summary>
        /// Gets or sets insurance received date 
        /// </summary>
        public DateTime? GenLiabInsReceivedDt
        {
            get { return _GenLiabInsReceivedDt; }
            set
            {
                _GenLiabInsReceivedDt = value;
                OnPropertyChanged("GenLiabInsReceivedDt");
            }
        }

        bool _GenLiabInsOverride;
        /// <summary>
        /// Gets or sets a value indicating whether insurance override required on PO printing or payment or not.
        /// </summary>
        public bool GenLiabInsOverride
        {
            get { return _GenLiabInsOverride; }
            set
            {
                _GenLiabInsOverride = value;
                OnPropertyChanged("GenLiabInsOverride");
            }
        }

        DateTime? _GLInsEffectiveDt;
        /// <summary>
        /// Gets or sets Insurance effective date
        /// </summary>
        public DateTime? GLInsEffectiveDt
        {
            get { return _GLInsEffectiveDt; }
            set
            {
                _GLInsEffectiveDt = value;
                OnPropertyChanged("GLInsEffectiveDt");
            }
        }

        DateTime? _GLInsExpirationDt;
        /// <summary>
        /// Gets or sets Insurance expiration date 
        /// </summary>
        public DateTime? GLInsExpirationDt
        {
            get { return _GLInsExpirationDt; }
            set
            {
                _GLInsExpirationDt = value;
                OnPropertyChanged("GLInsExpirationDt");
            }
        }

        double _GLInsLimit;
        /// <summary>
        /// Gets or sets Insurance limit amount 
        /// </summary>
        public double GLInsLimit
        {
            get { return _GLInsLimit; }
            set
            {
                _GLInsLimit = value;
                OnPropertyChanged("GLInsLimit");
            }
        }

        bool _AutoInsProofReq;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is received or not.
        /// </summary>
        public bool AutoInsProofReq
        {
            get { return _AutoInsProofReq; }
            set
            {
                _AutoInsProofReq = value;
                OnPropertyChanged("AutoInsProofReq");
            }
        }

        bool _AutoInsRequirePerCommitment;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is required or not. 
        /// </summary>
        public bool AutoInsRequirePerCommitment
        {
            get { return _AutoInsRequirePerCommitment; }
            set
            {
                _AutoInsRequirePerCommitment = value;
                OnPropertyChanged("AutoInsRequirePerCommitment");
            }
        }

        string _AutoInsCompany;
        /// <summary>
        /// Gets or sets Insurance company 
        /// </summary>
        public string AutoInsCompany
        {
            get { return _AutoInsCompany; }
            set
            {
                _AutoInsCompany = value;
                OnPropertyChanged("AutoInsCompany");
            }
        }

        string _AutoInsPolicyNum;
        /// <summary>
        /// Gets or sets Insurance company policy number
        /// </summary>
        public string AutoInsPolicyNum
        {
            get { return _AutoInsPolicyNum; }
            set
            {
                _AutoInsPolicyNum = value;
                OnPropertyChanged("AutoInsPolicyNum");
            }
        }

        DateTime? _AutoInsReceivedDt;
        /// <summary>
        /// Gets or sets insurance received date 
        /// </summary>
        public DateTime? AutoInsReceivedDt
        {
            get { return _AutoInsReceivedDt; }
            set
            {
                _AutoInsReceivedDt = value;
                OnPropertyChanged("AutoInsReceivedDt");
            }
        }

        bool _AutoInsOverride;
        /// <summary>
        /// Gets or sets a value indicating whether insurance override required on PO printing or payment or not.
        /// </summary>
        public bool AutoInsOverride
        {
            get { return _AutoInsOverride; }
            set
            {
                _AutoInsOverride = value;
                OnPropertyChanged("AutoInsOverride");
            }
        }


        DateTime? _AutoInsEffectDt;
        /// <summary>
        /// Gets or sets Insurance effective date
        /// </summary>
        public DateTime? AutoInsEffectDt
        {
            get { return _AutoInsEffectDt; }
            set
            {
                _AutoInsEffectDt = value;
                OnPropertyChanged("AutoInsEffectDt");
            }
        }

        DateTime? _AutoInsExpirDt;
        /// <summary>
        /// Gets or sets Insurance expiration date 
        /// </summary>
        public DateTime? AutoInsExpirDt
        {
            get { return _AutoInsExpirDt; }
            set
            {
                _AutoInsExpirDt = value;
                OnPropertyChanged("AutoInsExpirDt");
            }
        }

        double _AutoInsLimit;
        /// <summary>
        /// Gets or sets Insurance limit amount 
        /// </summary>
        public double AutoInsLimit
        {
            get { return _AutoInsLimit; }
            set
            {
                _AutoInsLimit = value;
                OnPropertyChanged("AutoInsLimit");
            }
        }

        bool _WorkCompInsProofReq;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is received or not.
        /// </summary>
        public bool WorkCompInsProofReq
        {
            get { return _WorkCompInsProofReq; }
            set
            {
                _WorkCompInsProofReq = value;
                OnPropertyChanged("WorkCompInsProofReq");
            }
        }

        bool _WorkCompRequirePerCommitment;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is required or not. 
        /// </summary>
        public bool WorkCompRequirePerCommitment
        {
            get { return _WorkCompRequirePerCommitment; }
            set
            {
                _WorkCompRequirePerCommitment = value;
                OnPropertyChanged("WorkCompRequirePerCommitment");
            }
        }

        string _WorkCompInsCmpany;
        /// <summary>
        /// Gets or sets Insurance company 
        /// </summary>
        public string WorkCompInsCmpany
        {
            get { return _WorkCompInsCmpany; }
            set
            {
                _WorkCompInsCmpany = value;
                OnPropertyChanged("WorkCompInsCmpany");
            }
        }

        string _WorkCompPolicyNum;
        /// <summary>
        /// Gets or sets Insurance company policy number
        /// </summary>
        public string WorkCompPolicyNum
        {
            get { return _WorkCompPolicyNum; }
            set
            {
                _WorkCompPolicyNum = value;
                OnPropertyChanged("WorkCompPolicyNum");
            }
        }

        DateTime? _WorkCompInsReceivedDt;
        /// <summary>
        /// Gets or sets insurance received date 
        /// </summary>
        public DateTime? WorkCompInsReceivedDt
        {
            get { return _WorkCompInsReceivedDt; }
            set
            {
                _WorkCompInsReceivedDt = value;
                OnPropertyChanged("WorkCompInsReceivedDt");
            }
        }

        bool _WorkCompInsOverride;
        /// <summary>
        /// Gets or sets a value indicating whether insurance override required on PO printing or payment or not.
        /// </summary>
        public bool WorkCompInsOverride
        {
            get { return _WorkCompInsOverride; }
            set
            {
                _WorkCompInsOverride = value;
                OnPropertyChanged("WorkCompInsOverride");
            }
        }

        DateTime? _WorkCompEffectDt;
        /// <summary>
        /// Gets or sets Insurance effective date
        /// </summary>
        public DateTime? WorkCompEffectDt
        {
            get { return _WorkCompEffectDt; }
            set
            {
                _WorkCompEffectDt = value;
                OnPropertyChanged("WorkCompEffectDt");
            }
        }

        DateTime? _WorkCompExpirDt;
        /// <summary>
        /// Gets or sets Insurance expiration date 
        /// </summary>
        public DateTime? WorkCompExpirDt
        {
            get { return _WorkCompExpirDt; }
            set
            {
                _WorkCompExpirDt = value;
                OnPropertyChanged("WorkCompExpirDt");
            }
        }

        double _WorkCompInsLimit;
        /// <summary>
        /// Gets or sets Insurance limit amount 
        /// </summary>
        public double WorkCompInsLimit
        {
            get { return _WorkCompInsLimit; }
            set
            {
                _WorkCompInsLimit = value;
                OnPropertyChanged("WorkCompInsLimit");
            }
        }

        bool _UmbrellaInsProofReq;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is received or not.
        /// </summary>
        public bool UmbrellaInsProofReq
        {
            get { return _UmbrellaInsProofReq; }
            set
            {
                _UmbrellaInsProofReq = value;
                OnPropertyChanged("UmbrellaInsProofReq");
            }
        }

        bool _UmbRequirePerCommitment;
        /// <summary>
        /// Gets or sets a value indicating whether insurance is required or not. 
        /// </summary>
        public bool UmbRequirePerCommitment
        {
            get { return _UmbRequirePerCommitment; }
            set
            {
                _UmbRequirePerCommitment = value;
                OnPropertyChanged("UmbRequirePerCommitment");
            }
        }

        string _UmbrellaInsCompany;
        /// <summary>
        /// Gets or sets Insurance company 
        /// </summary>
        public string UmbrellaInsCompany
        {
            get { return _UmbrellaInsCompany; }
            set
            {
                _UmbrellaInsCompany = value;
                OnPropertyChanged("UmbrellaInsCompany");
            }
        }

        string _UmbInsPolicyNum;
        /// <summary>
        /// Gets or sets Insurance company policy number
        /// </summary>
        public string UmbInsPolicyNum
        {
            get { return _UmbInsPolicyNum; }
            set
            {
                _UmbInsPolicyNum = value;
                OnPropertyChanged("UmbInsPolicyNum");
            }
        }

        DateTime? _UmbInsReceivedDt;
        /// <summary>
        /// Gets or sets insurance received date 
        /// </summary>
        public DateTime? UmbInsReceivedDt
        {
            get { return _UmbInsReceivedDt; }
            set
            {
                _UmbInsReceivedDt = value;
                OnPropertyChanged("UmbInsReceivedDt");
            }
        }

        bool _UmbrellaInsOverride;
        /// <summary>
        /// Gets or sets a value indicating whether insurance override required on PO printing or payment or not.
        /// </summary>
        public bool UmbrellaInsOverride
        {
            get { return _UmbrellaInsOverride; }
            set
            {
                _UmbrellaInsOverride = value;
                OnPropertyChanged("UmbrellaInsOverride");
            }
        }

        DateTime? _UmbInsEffectiveDt;
        /// <summary>
        /// Gets or sets Insurance effective date
        /// </summary>
        public DateTime? UmbInsEffectiveDt
        {
            get { return _UmbInsEffectiveDt; }
            set
            {
                _UmbInsEffectiveDt = value;
                OnPropertyChanged("UmbInsEffectiveDt");
            }
        }

        DateTime? _UmbInsExpirDt;
        /// <summary>
        /// Gets or sets Insurance expiration date 
        /// </summary>
        public DateTime? UmbInsExpirDt
        {
            get { return _UmbInsExpirDt; }
            set
            {
                _UmbInsExpirDt = value;
                OnPropertyChanged("UmbInsExpirDt");
            }
        }


        double _UmbrellaInsLimit;
        /// <summary>
        /// Gets or sets Insurance limit amount 
        /// </summary>
        public double UmbrellaInsLimit
        {
            get { return _UmbrellaInsLimit; }
            set
            {
                _UmbrellaInsLimit = value;
                OnPropertyChanged("UmbrellaInsLimit");
            }
        }

        string _ABCompanyID;
        public string ABCompanyID
        {
            get { return _ABCompanyID; }
            set
            {
                _ABCompanyID = value;
                OnPropertyChanged("ABCompanyID");
            }
        }


        /// <summary>
        /// The Miscellaneous 1 and 2 groups only assign their fields and raise no PropertyChanged,
        /// so listeners on this object are not told when these values change.
        /// </summary>
        bool _Miscellanes1InsPrfReq;
        public bool Miscellanes1InsPrfReq
        {
            get { return _Miscellanes1InsPrfReq; }
            set
            {
                _Miscellanes1InsPrfReq = value;
            }
        }

        bool _Misclln1InsReqperCmp;
        public bool Misclln1InsReqperCmp
        {
            get { return _Misclln1InsReqperCmp; }
            set
            {
                _Misclln1InsReqperCmp = value;
            }
        }

        string _Miscellaneous1InsCmpny;
        public string Miscellaneous1InsCmpny
        {
            get { return _Miscellaneous1InsCmpny; }
            set
            {
                _Miscellaneous1InsCmpny = value;
            }
        }

        string _Miscellns1InsPolcyNum;
        public string Miscellns1InsPolcyNum
        {
            get { return _Miscellns1InsPolcyNum; }
            set
            {
                _Miscellns1InsPolcyNum = value;
            }
        }

        DateTime? _Miscellans1InsRecvdDt;
        public DateTime? Miscellans1InsRecvdDt
        {
            get { return _Miscellans1InsRecvdDt; }
            set
            {
                _Miscellans1InsRecvdDt = value;
            }
        }

        bool _Miscellaneous1InsOvrrd;
        public bool Miscellaneous1InsOvrrd
        {
            get { return _Miscellaneous1InsOvrrd; }
            set
            {
                _Miscellaneous1InsOvrrd = value;
            }
        }

        DateTime? _Miscellns1InsEffctvDt;
        public DateTime? Miscellns1InsEffctvDt
        {
            get { return _Miscellns1InsEffctvDt; }
            set
            {
                _Miscellns1InsEffctvDt = value;
            }
        }

        DateTime? _Miscellanes1InsExprDt;
        public DateTime? Miscellanes1InsExprDt
        {
            get { return _Miscellanes1InsExprDt; }
            set
            {
                _Miscellanes1InsExprDt = value;
            }
        }

        double _Miscellaneous1InsLimit;
        public double Miscellaneous1InsLimit
        {
            get { return _Miscellaneous1InsLimit; }
            set
            {
                _Miscellaneous1InsLimit = value;
            }
        }


        /// <summary>
        /// Uses the same field layout as Miscellaneous 1; HasMisc2Insurance applies the same
        /// presence rule to these fields.
        /// </summary>
        bool _Miscellanes2InsPrfReq;
        public bool Miscellanes2InsPrfReq
        {
            get { return _Miscellanes2InsPrfReq; }
            set
            {
                _Miscellanes2InsPrfReq = value;
            }
        }

        bool _Misclln2InsReqperCmp;
        public bool Misclln2InsReqperCmp
        {
            get { return _Misclln2InsReqperCmp; }
            set
            {
                _Misclln2InsReqperCmp = value;
            }
        }

        string _Miscellaneous2InsCmpny;
        public string Miscellaneous2InsCmpny
        {
            get { return _Miscellaneous2InsCmpny; }
            set
            {
                _Miscellaneous2InsCmpny = value;
            }
        }

        string _Miscellns2InsPolcyNum;
        public string Miscellns2InsPolcyNum
        {
            get { return _Miscellns2InsPolcyNum; }
            set
            {
                _Miscellns2InsPolcyNum = value;
            }
        }

        DateTime? _Miscellans2InsRecvdDt;
        public DateTime? Miscellans2InsRecvdDt
        {
            get { return _Miscellans2InsRecvdDt; }
            set
            {
                _Miscellans2InsRecvdDt = value;
            }
        }

        bool _Miscellaneous2InsOvrrd;
        public bool Miscellaneous2InsOvrrd
        {
            get { return _Miscellaneous2InsOvrrd; }
            set
            {
                _Miscellaneous2InsOvrrd = value;
            }
        }

        DateTime? _Miscellns2InsEffctvDt;
        public DateTime? Miscellns2InsEffctvDt
        {
            get { return _Miscellns2InsEffctvDt; }
            set
            {
                _Miscellns2InsEffctvDt = value;
            }
        }

        DateTime? _Miscellanes2InsExprDt;
        public DateTime? Miscellanes2InsExprDt
        {
            get { return _Miscellanes2InsExprDt; }
            set
            {
                _Miscellanes2InsExprDt = value;
            }
        }

        double _Miscellaneous2InsLimit;
        public double Miscellaneous2InsLimit
        {
            get { return _Miscellaneous2InsLimit; }
            set
            {
                _Miscellaneous2InsLimit = value;
            }
        }

        /// <summary>
        /// This field is non-nullable, so it reads DateTime.MinValue until set. It is not part of
        /// any presence check.
        /// </summary>
        DateTime _DateTimeStamp;

        /// <summary>
        /// Gets or sets time stamp
        /// </summary>
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set
            {
                _DateTimeStamp = value;
                OnPropertyChanged("DateTimeStamp");
            }
        }

        /// <summary>
        /// The ArrayList is stored by reference. Adding or removing items raises no
        /// PropertyChanged; only assigning a new list does.
        /// </summary>
        ArrayList _Links;
        /// <summary>
        /// Gets or sets insurance attachment file links 
        /// </summary>
        public ArrayList Links
        {
            get { return _Links; }
            set
            {
                _Links = value;
                OnPropertyChanged("Links");
            }
        }

        /// <summary>
        /// Notes and Links are not read by any Has...Insurance method, so attachments alone never
        /// make a policy count as present.
        /// </summary>
        string _Notes;
        /// <summary>
        /// Gets or sets insurance atachment notes 
        /// </summary>
        public string Notes
        {
            get { return _Notes; }
            set
            {
                _Notes = value;
                OnPropertyChanged("Notes");
            }
        }

        /// <summary>
        /// Check whether this vendor has worker's comp. ins. defined
        /// </summary>
        /// <returns>true is WC ins data is found; otherwise, false</returns>
        public bool HasWorkersCompInsurance()
        {
            // Any one of eight fields is enough to count the policy as present. Strings count only
            // when non-null and non-empty, so a single space counts. The limit counts only when
            // strictly above zero, so 0.00, negative values and NaN do not. The override flag is
            // not consulted. Example: with only WorkCompInsOverride true and WorkCompInsLimit 0.00
            // the result is false, while with only WorkCompEffectDt set it is true.
            bool returnValue = false;
            if (!string.IsNullOrEmpty(WorkCompInsCmpany) || !string.IsNullOrEmpty(WorkCompPolicyNum) ||
                        WorkCompInsProofReq || WorkCompRequirePerCommitment || 0.00 < WorkCompInsLimit ||
                        WorkCompInsReceivedDt != null || WorkCompEffectDt != null || WorkCompExpirDt != null
               )
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Check whether this vendor has automobile ins. defined
        /// </summary>
        /// <returns>true is Automobile ins data is found; otherwise, false</returns>
        public bool HasAutomobileInsurance()
        {
            // Applies the same rule as the workers' compensation check to the automobile fields.
            // AutoInsOverride alone returns false, and an AutoInsLimit of 0.00 counts as no data.
            bool returnValue = false;
            if (!string.IsNullOrEmpty(AutoInsCompany) || !string.IsNullOrEmpty(AutoInsPolicyNum) ||
                     AutoInsProofReq || AutoInsRequirePerCommitment || 0.00 < AutoInsLimit ||
                     AutoInsReceivedDt != null || AutoInsEffectDt != null || AutoInsExpirDt != null
                )
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Check whether this vendor has General Liability. ins. defined
        /// </summary>
        /// <returns>true is GL ins data is found; otherwise, false</returns>
        public bool HasGeneralLiabilityInsurance()
        {
            // Applies the same rule to the General Liability fields, including the GenLiab and GL
            // name prefixes mixed in this group. GenLiabInsOverride is not part of the check.
            bool returnValue = false;
            if (!string.IsNullOrEmpty(GLInsCompany) || !string.IsNullOrEmpty(GLInsPolicyNumber) ||
                    GenLiabInsProofReq || GenLiabInsReqPerCommitment || 0.00 < GLInsLimit ||
                    GenLiabInsReceivedDt != null || GLInsEffectiveDt != null || GLInsExpirationDt != null
                )
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Check whether this vendor has Umbrella ins. defined
        /// </summary>
        /// <returns>true is Umbrella ins data is found; otherwise, false</returns>
        public bool HasUmbrellaInsurance()
        {
            // Applies the same rule to the umbrella fields. UmbrellaInsOverride alone returns
            // false, and a whitespace-only company name counts as data.
            bool returnValue = false;
            if (!string.IsNullOrEmpty(UmbrellaInsCompany) || !string.IsNullOrEmpty(UmbInsPolicyNum) ||
                     UmbrellaInsProofReq || UmbRequirePerCommitment || 0.00 < UmbrellaInsLimit ||
                     UmbInsReceivedDt != null || UmbInsEffectiveDt != null || UmbInsExpirDt != null
                )
            {
                returnValue = true;
            }
            return returnValue;
        }


        /// <summary>
        /// Check whether this vendor has Miscs 1 ins. defined
        /// </summary>
        /// <returns>true is Misc 1 ins data is found; otherwise, false</returns>
        public bool HasMisc1Insurance()
        {
            bool returnValue = false;
            // These fields are read directly, so the result reflects values set at any time,
            // including ones no listener was told about. Override is ignored and the limit must be
            // above zero, as in the other checks.
            if (!string.IsNullOrEmpty(Miscellaneous1InsCmpny) || !string.IsNullOrEmpty(Miscellns1InsPolcyNum) ||
                    Miscellanes1InsPrfReq || Misclln1InsReqperCmp || 0.00 < Miscellaneous1InsLimit ||
                    Miscellans1InsRecvdDt != null || Miscellns1InsEffctvDt != null || Miscellanes1InsExprDt != null
                )
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Check whether this vendor has Miscs 2 ins. defined
        /// </summary>
        /// <returns>true is Misc 2 ins data is found; otherwise, false</returns>
        public bool HasMisc2Insurance()
        {
            bool returnValue = false;
            // Applies the same rule to the Miscellaneous 2 fields. A limit must be strictly
            // positive to count.
            if (!string.IsNullOrEmpty(Miscellaneous2InsCmpny) || !string.IsNullOrEmpty(Miscellns2InsPolcyNum) ||
                    Miscellanes2InsPrfReq || Misclln2InsReqperCmp || 0.00 < Miscellaneous2InsLimit ||
                    Miscellans2InsRecvdDt != null || Miscellns2InsEffctvDt != null || Miscellanes2InsExprDt != null
                )
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Set by BeginLoadData and cleared by EndLoadData. Only HasDataLoaded reads it, and
        /// property setters still raise PropertyChanged while it is true.
        /// </summary>
        bool _loadingData = false;

        #region INotifyLoadData Members

        public void BeginLoadData()
        {
            // Calls do not nest: a second BeginLoadData has no extra effect, and the first
            // EndLoadData clears the flag.
            _loadingData = true;
        }

        public void EndLoadData()
        {
            _loadingData = false;
        }

        /// <summary>
        /// Returns the loading flag itself. It is true only between BeginLoadData and EndLoadData,
        /// and false before any load starts and after it ends.
        /// </summary>
        public bool HasDataLoaded()
        {
            return _loadingData;
        }

        #endregion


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
    }

}
