/*
 * Holds one Aatrix tax-code group as plain properties. Each setter stores the new value and then
 * raises PropertyChanged with the property's name, so anything bound to the object sees every
 * assignment. Subscriptions live in one private delegate field, which the event accessors update
 * with compare-and-swap loops so that handlers added and removed from several threads don't lose
 * one another. OnPropertyChanged reads that field once and invokes the snapshot it got.
 * BeginLoadData and EndLoadData have empty bodies, so a load bracketed by them still raises an
 * event for each property it sets.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Sage.Data.CRE;

    /// <summary>
    /// Aatrix Tax Code group in Payroll Accounting.
    /// </summary>
    public class PRAatrixGroup : IPRAatrixGroup, INotifyPropertyChanged, INotifyLoadData
    {
        #region Private Instance Variables

        private string _AatrixGroupId;
        private string _GroupDescription;
        private string _State;
        /// <summary>
        /// Unsigned 16-bit, so the code ranges from 0 to 65535; the unsigned type is why the
        /// matching property carries CLSCompliant(false).
        /// </summary>
        private UInt16 _AatrixTaxCode;
        private string _EmployerId;
        private string _W2Description;
        private Int16 _UseSubjectTo;
        /// <summary>
        /// A bool field starts false, so a newly constructed group reads as inactive until
        /// GroupIsActive is set.
        /// </summary>
        private bool _GroupIsActive;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the AatrixGroupId.
        /// </summary>
        /// <value>The AatrixGroupId.</value>
        public string AatrixGroupId
        {
            get
            {
                return _AatrixGroupId;
            }

            set
            {
                // The field is written before the event is raised, so a handler that reads
                // AatrixGroupId back gets the new value.
                _AatrixGroupId = value;
                // No comparison with the old value is made; assigning the same id again still
                // raises the event.
                this.OnPropertyChanged("AatrixGroupId");
            }
        }

        /// <summary>
        /// Gets or sets the GroupDescription.
        /// </summary>
        /// <value>The GroupDescription.</value>
        public string GroupDescription
        {
            get
            {
                return _GroupDescription;
            }

            set
            {
                _GroupDescription = value;
                this.OnPropertyChanged("GroupDescription");
            }
        }

        /// <summary>
        /// Gets or sets the State.
        /// </summary>
        /// <value>The State.</value>
        public string State
        {
            get
            {
                return _State;
            }

            set
            {
                _State = value;
                this.OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Gets or sets the AatrixTaxCode.
        /// </summary>
        /// <value>The AatrixTaxCode.</value>
        [CLSCompliant(false)]
        public UInt16 AatrixTaxCode
        {
            get
            {
                return _AatrixTaxCode;
            }

            set
            {
                _AatrixTaxCode = value;
                this.OnPropertyChanged("AatrixTaxCode");
            }
        }

        /// <summary>
        /// Gets or sets the EmployerId.
        /// </summary>
        /// <value>The EmployerId.</value>
        public string EmployerId
        {
            get
            {
                return _EmployerId;
            }

            set
            {
                _EmployerId = value;
                this.OnPropertyChanged("EmployerId");
            }
        }

        /// <summary>
        /// Gets or sets the W2Description.
        /// </summary>
        /// <value>The W2Description.</value>
        public string W2Description
        {
            get
            {
                return _W2Description;
            }

            set
            {
                _W2Description = value;
                this.OnPropertyChanged("W2Description");
            }
        }

        /// <summary>
        /// Gets or sets the UseSubjectTo.
        /// </summary>
        /// <value>The UseSubjectTo.</value>
        public Int16 UseSubjectTo
        {
            get
            {
                return _UseSubjectTo;
            }

            set
            {
                _UseSubjectTo = value;
                this.OnPropertyChanged("UseSubjectTo");
            }
        }

        /// <summary>
        /// Gets or sets the GroupIsActive.
        /// </summary>
        /// <value>The GroupIsActive.</value>
        public bool GroupIsActive
        {
            get
            {
                return _GroupIsActive;
            }

            set
            {
                _GroupIsActive = value;
                this.OnPropertyChanged("GroupIsActive");
            }
        }


        #endregion

        /// <summary>
        /// Begins the load data.
        /// </summary>
        public void BeginLoadData()
        {
        }

        /// <summary>
        /// Ends the load data.
        /// </summary>
        public void EndLoadData()
        {
        }

        #region INotifyPropertyChanged Members

        private PropertyChangedEventHandler _propChanged;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // The loop starts from a snapshot of the current invocation list; the field itself
                // is never edited in place, only replaced.
                PropertyChangedEventHandler current = this._propChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    // Delegate.Combine builds a new delegate holding the old list followed by
                    // value; when expected is null the result is just value, so the first
                    // subscriber needs no special case.
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
                    // CompareExchange installs combined only if the field still holds expected,
                    // and returns what the field held. If another thread changed the field
                    // meanwhile, current differs and the loop rebuilds from that newer list.
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propChanged, combined, expected);
                }
                while (current != expected);
            }

            remove
            {
                PropertyChangedEventHandler current = this._propChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    // Delegate.Remove drops the last occurrence of value from the list; if value
                    // was never added, the same list comes back and the swap writes back what was
                    // already there.
                    PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propChanged, remaining, expected);
                }
                while (current != expected);
            }
        }

        //#----------------------------------------------------
        protected void OnPropertyChanged(String name)
        {
            // Copying the field into a local means a handler removed by another thread between the
            // null check and the call cannot turn the call into a null dereference.
            PropertyChangedEventHandler handler = this._propChanged;
            if (handler != null)
            {
                // Handlers run synchronously on the setter's thread, in subscription order, before
                // the setter returns.
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
