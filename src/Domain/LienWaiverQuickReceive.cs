namespace Sage.CRE300.Accounting.Domain
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Sage.Data.CRE;

    /// <summary>
    /// Quick Receive entity for updating lienwaiverCompliance information.
    /// </summary>
    public class LienWaiverQuickReceive : INotifyLoadData, ILienWaiverQuickReceive, INotifyPropertyChanged
    {
        /// <summary>
        /// The lien waiver types.
        /// </summary>
        private enum LienWaiverTypes
        {
            /// <summary>
            /// Conditional for Partial Payment = 1.
            /// </summary>
            ConditionalPartial = 1,

            /// <summary>
            /// Unconditional for Partial Payment = 2.
            /// </summary>
            UnconditionalPartial = 2,

            /// <summary>
            /// Conditional for Final Payment = 3.
            /// </summary>
            ConditionalFinal = 3,

            /// <summary>
            /// Unconditional for Final Payment = 4.
            /// </summary>
            UnconditionalFinal = 4,

            /// <summary>
            /// PreLien type lien waiver = 5.
            /// </summary>
            PreLien = 5
        }

        #region Private Instance Variables

        private double _LWQuickReceiveId;
        private string _PrimaryVendor;
        private double _SecondaryVendorId;
        private string _SecondaryVendorRelationship;
        private short _LienWaiverType;
        /// <summary>
        /// This is the only field with an initializer, so it starts as an empty string. Neither
        /// constructor assigns it, so a converted instance reads empty here until it is set.
        /// </summary>
        private string _secondaryVendorName = string.Empty;
        private short _VendorLevel;
        private string _Job;
        private string _Commitment;
        private string _Invoice;
        private double _LienWaiverAmount;
        private double _InvoiceAmount;
        private DateTime? _DateIssued;
        private DateTime? _ThroughDate;
        private bool _Received;
        private DateTime? _DateReceived;
        private string _ReceivedBy;
        private string _OperatorStamp;
        private DateTime _DateTimeStamp;

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public LienWaiverQuickReceive()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LienWaiverQuickReceive"/> class.
        /// </summary>
        /// <param name="lwc">The ILienWaiverComplianceObject.</param>
        [CLSCompliant(false)]
        public LienWaiverQuickReceive(ILienWaiverCompliance lwc)
        {
            // A null lwc throws NullReferenceException here, before any field is set.
            // LWQuickReceiveId, OperatorStamp, DateTimeStamp and SecondaryVendorName are not taken
            // from lwc and keep their defaults: 0, null, DateTime.MinValue and an empty string.
            // Fields are written directly, so no PropertyChanged is raised, and no handler could
            // be attached yet anyway.
            _PrimaryVendor = lwc.PrimaryVendor;
            _SecondaryVendorId = lwc.SecondaryVendorId;
            _SecondaryVendorRelationship = lwc.SecondaryVendorRelationship;
            _LienWaiverType = lwc.LienWaiverType;
            _VendorLevel = lwc.VendorLevel;
            _Job = lwc.Job;
            _Commitment = lwc.Commitment;
            _Invoice = lwc.Invoice;
            _LienWaiverAmount = lwc.LienWaiverAmount;
            _InvoiceAmount = lwc.InvoiceAmount;
            _DateIssued = lwc.DateIssued;
            _ThroughDate = lwc.ThroughDate;
            _Received = lwc.Received;
            _DateReceived = lwc.DateReceived;
            _ReceivedBy = lwc.ReceivedBy;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the LWQuickReceiveId.
        /// </summary>
        /// <value>The LWQuickReceiveId.</value>
        public double LWQuickReceiveId
        {
            get
            {
                return _LWQuickReceiveId;
            }

            set
            {
                _LWQuickReceiveId = value;
                this.OnPropertyChanged("LWQuickReceiveId");
            }
        }

        /// <summary>
        /// Gets or sets the PrimaryVendor.
        /// </summary>
        /// <value>The PrimaryVendor.</value>
        public string PrimaryVendor
        {
            get
            {
                return _PrimaryVendor;
            }

            set
            {
                _PrimaryVendor = value;
                this.OnPropertyChanged("PrimaryVendor");
            }
        }

        /// <summary>
        /// Gets or sets the SecondaryVendorId.
        /// </summary>
        /// <value>The SecondaryVendorId.</value>
        public double SecondaryVendorId
        {
            get
            {
                return _SecondaryVendorId;
            }

            set
            {
                _SecondaryVendorId = value;
                this.OnPropertyChanged("SecondaryVendorId");
            }
        }

        /// <summary>
        /// Gets or sets the SecondaryVendorRelationship.
        /// </summary>
        /// <value>The SecondaryVendorRelationship.</value>
        public string SecondaryVendorRelationship
        {
            get
            {
                return _SecondaryVendorRelationship;
            }

            set
            {
                _SecondaryVendorRelationship = value;
                this.OnPropertyChanged("SecondaryVendorRelationship");
            }
        }

        /// <summary>
        /// Gets or sets the LienWaiverType.
        /// </summary>
        /// <value>The LienWaiverType.</value>
        public short LienWaiverType
        {
            get
            {
                return _LienWaiverType;
            }

            set
            {
                _LienWaiverType = value;
                this.OnPropertyChanged("LienWaiverType");
            }
        }

        /// <summary>
        /// Gets or sets the SecondaryVendorName.
        /// </summary>
        /// <value>The SecondaryVendorName.</value>
        public string SecondaryVendorName
        {
            get { return _secondaryVendorName; }
            // Unlike the other setters, this one raises no PropertyChanged event.
            set { _secondaryVendorName = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the lien waiver is for a final payment.
        /// </summary>
        public bool Final
        {
            get
            {
                // Only types 3 and 4 count as final. Types 1, 2, PreLien (5) and any other stored
                // value read as false.
                return _LienWaiverType == (int)LienWaiverTypes.ConditionalFinal
                    || _LienWaiverType == (int)LienWaiverTypes.UnconditionalFinal;
            }

            set
            {
                // Setting true maps 1 to 3 and 2 to 4; setting false maps 3 to 1 and 4 to 2.
                // PreLien, values outside 1 to 5, and a type already on the requested side stay
                // unchanged, so setting the same value twice does nothing more. The setter writes
                // the field directly, so neither Final nor LienWaiverType raises PropertyChanged.
                if (value == true)
                {
                    // To make final, need to increment the value
                    //  just by 2 to keep conditional/unconditional
                    if (_LienWaiverType == (int)LienWaiverTypes.ConditionalPartial)
                    {
                        _LienWaiverType = (int)LienWaiverTypes.ConditionalFinal;
                    }

                    // This check runs after the one above may already have changed the type. That
                    // one can only produce 3, never 2, so a type never moves two steps in one set.
                    if (_LienWaiverType == (int)LienWaiverTypes.UnconditionalPartial)
                    {
                        _LienWaiverType = (int)LienWaiverTypes.UnconditionalFinal;
                    }
                }
                else
                {
                    // To make not final, need to decrement the value
                    //  just by 2 to keep conditional/unconditional
                    if (_LienWaiverType == (int)LienWaiverTypes.ConditionalFinal)
                    {
                        _LienWaiverType = (int)LienWaiverTypes.ConditionalPartial;
                    }

                    // Likewise, the check above can only produce 1, never 4, so a value of 3 is
                    // never pushed any further here.
                    if (_LienWaiverType == (int)LienWaiverTypes.UnconditionalFinal)
                    {
                        _LienWaiverType = (int)LienWaiverTypes.UnconditionalPartial;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the VendorLevel.
        /// </summary>
        /// <value>The VendorLevel.</value>
        public short VendorLevel
        {
            get
            {
                return _VendorLevel;
            }

            set
            {
                _VendorLevel = value;
                this.OnPropertyChanged("VendorLevel");
            }
        }

        /// <summary>
        /// Gets or sets the Job.
        /// </summary>
        /// <value>The Job.</value>
        public string Job
        {
            get
            {
                return _Job;
            }

            set
            {
                _Job = value;
                this.OnPropertyChanged("Job");
            }
        }

        /// <summary>
        /// Gets or sets the Commitment.
        /// </summary>
        /// <value>The Commitment.</value>
        public string Commitment
        {
            get
            {
                return _Commitment;
            }

            set
            {
                _Commitment = value;
                this.OnPropertyChanged("Commitment");
            }
        }

        /// <summary>
        /// Gets or sets the Invoice.
        /// </summary>
        /// <value>The Invoice.</value>
        public string Invoice
        {
            get
            {
                return _Invoice;
            }

            set
            {
                _Invoice = value;
                this.OnPropertyChanged("Invoice");
            }
        }

        /// <summary>
        /// Gets or sets the LienWaiverAmount.
        /// </summary>
        /// <value>The LienWaiverAmount.</value>
        public double LienWaiverAmount
        {
            get
            {
                return _LienWaiverAmount;
            }

            set
            {
                _LienWaiverAmount = value;
                this.OnPropertyChanged("LienWaiverAmount");
            }
        }

        /// <summary>
        /// This is read-only and computed on each get. When VendorLevel is 2 it shows 0, otherwise
        /// LienWaiverAmount: with an amount of 500, VendorLevel 2 shows 0 and VendorLevel 1 shows
        /// 500. Changing VendorLevel or LienWaiverAmount raises no event under this property's
        /// name.
        /// </summary>
        public double LienWaiverAmountForDisplay
        {
            get
            {
                if (VendorLevel == 2)
                {
                    return 0;
                }

                return LienWaiverAmount;
            }
        }

        /// <summary>
        /// Gets or sets the InvoiceAmount.
        /// </summary>
        /// <value>The InvoiceAmount.</value>
        public double InvoiceAmount
        {
            get
            {
                return _InvoiceAmount;
            }

            set
            {
                _InvoiceAmount = value;
                this.OnPropertyChanged("InvoiceAmount");
            }
        }

        /// <summary>
        /// Gets or sets the DateIssued.
        /// </summary>
        /// <value>The DateIssued.</value>
        public DateTime? DateIssued
        {
            get
            {
                return _DateIssued;
            }

            set
            {
                _DateIssued = value;
                this.OnPropertyChanged("DateIssued");
            }
        }

        /// <summary>
        /// Gets or sets the ThroughDate.
        /// </summary>
        /// <value>The ThroughDate.</value>
        public DateTime? ThroughDate
        {
            get
            {
                return _ThroughDate;
            }

            set
            {
                _ThroughDate = value;
                this.OnPropertyChanged("ThroughDate");
            }
        }

        /// <summary>
        /// Gets or sets the Received.
        /// </summary>
        /// <value>The Received.</value>
        public bool Received
        {
            get
            {
                return _Received;
            }

            set
            {
                _Received = value;
                this.OnPropertyChanged("Received");
            }
        }

        /// <summary>
        /// Gets or sets the DateReceived.
        /// </summary>
        /// <value>The DateReceived.</value>
        public DateTime? DateReceived
        {
            get
            {
                return _DateReceived;
            }

            set
            {
                _DateReceived = value;
                this.OnPropertyChanged("DateReceived");
            }
        }

        /// <summary>
        /// Gets or sets the ReceivedBy.
        /// </summary>
        /// <value>The ReceivedBy.</value>
        public string ReceivedBy
        {
            get
            {
                return _ReceivedBy;
            }

            set
            {
                _ReceivedBy = value;
                this.OnPropertyChanged("ReceivedBy");
            }
        }

        /// <summary>
        /// Gets or sets the OperatorStamp.
        /// </summary>
        /// <value>The OperatorStamp.</value>
        public string OperatorStamp
        {
            get
            {
                return _OperatorStamp;
            }

            set
            {
                _OperatorStamp = value;
                this.OnPropertyChanged("OperatorStamp");
            }
        }

        /// <summary>
        /// Gets or sets the DateTimeStamp.
        /// </summary>
        /// <value>The DateTimeStamp.</value>
        public DateTime DateTimeStamp
        {
            get
            {
                return _DateTimeStamp;
            }

            set
            {
                _DateTimeStamp = value;
                this.OnPropertyChanged("DateTimeStamp");
            }
        }


        #endregion

        /// <summary>
        /// Performs a shallow copy of this instance.
        /// </summary>
        /// <returns>A copy of the entity object.</returns>
        public LienWaiverQuickReceive Copy()
        {
            // The copy is built through the public setters, so each field raises PropertyChanged,
            // though a new instance has no subscribers yet. Final needs no entry because it is
            // derived from LienWaiverType. The loading flag and the event subscribers are not
            // carried over.
            return new LienWaiverQuickReceive
            {
                LWQuickReceiveId = this.LWQuickReceiveId,
                PrimaryVendor = this.PrimaryVendor,
                SecondaryVendorId = this.SecondaryVendorId,
                SecondaryVendorName = this.SecondaryVendorName,
                SecondaryVendorRelationship = this.SecondaryVendorRelationship,
                LienWaiverType = this.LienWaiverType,
                VendorLevel = this.VendorLevel,
                Job = this.Job,
                Commitment = this.Commitment,
                Invoice = this.Invoice,
                LienWaiverAmount = this.LienWaiverAmount,
                InvoiceAmount = this.InvoiceAmount,
                DateIssued = this.DateIssued,
                ThroughDate = this.ThroughDate,
                Received = this.Received,
                DateReceived = this.DateReceived,
                ReceivedBy = this.ReceivedBy,
                OperatorStamp = this.OperatorStamp,
                DateTimeStamp = this.DateTimeStamp
            };
        }

        // private data members
        private bool _loadingData = false;

        /// <summary>
        /// None of the setters read _loadingData, so PropertyChanged still fires while data is
        /// loading.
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
        /// Despite its name, this returns true only between BeginLoadData and EndLoadData, and
        /// false both before and after.
        /// </summary>
        public bool HasDataLoaded()
        {
            return _loadingData;
        }

        #region INotifyPropertyChanged Members

        private PropertyChangedEventHandler _propChanged;

        /// <summary>
        /// Subscription is lock-free. Combine and Remove return new delegate instances, and
        /// CompareExchange stores the result only if the field still holds the value it was built
        /// from. If another thread changed the field in between, the loop retries with the newer
        /// list, so concurrent adds and removes are not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = _propChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
                    // CompareExchange returns the value the field held before the call; when that
                    // equals expected, the swap took place.
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propChanged, combined, expected);
                }
                while (current != expected);
            }
            remove
            {
                PropertyChangedEventHandler current = _propChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    // Removing a handler that was never added leaves the list as it was; removing
                    // the last handler leaves null.
                    PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propChanged, remaining, expected);
                }
                while (current != expected);
            }
        }

        //#----------------------------------------------------
        protected void OnPropertyChanged(String name)
        {
            // The field is read once into a local, so a removal on another thread between the null
            // check and the call cannot cause a NullReferenceException. A handler removed just
            // after this read may still receive this one event.
            PropertyChangedEventHandler handler = _propChanged;
            if (handler != null)
            {
                // Handlers run synchronously on the thread that called the setter. The field has
                // already been updated, so an exception from a handler leaves the new value in
                // place and propagates out of the setter.
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
