/*
 * Pairs a PRItemId with an AatrixGroupId and a TaxLevel, and raises PropertyChanged after every
 * assignment. The event plumbing matches PRAatrixGroup: a compare-and-swap loop maintains the
 * handler list, and OnPropertyChanged invokes a snapshot of it. The load-data methods are empty,
 * so they do not pause notifications.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Sage.Data.CRE;

    /// <summary>
    /// Tax code items for Aatrix Taxcode group
    /// </summary>
    public class PRAatrixGroupItem : IPRAatrixGroupItem, INotifyPropertyChanged, INotifyLoadData
    {
        #region Private Instance Variables

        /// <summary>
        /// Holds the same kind of key as PRAatrixGroup.AatrixGroupId; nothing in this class checks
        /// that a group with that id exists.
        /// </summary>
        private string _AatrixGroupId;
        private string _PRItemId;
        /// <summary>
        /// Declared as short while the property uses Int16; both name the same type, so no
        /// conversion occurs.
        /// </summary>
        private short _TaxLevel;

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
                // Stores before notifying, so handlers reading the property see the new id;
                // assigning an equal value still raises the event.
                _AatrixGroupId = value;
                this.OnPropertyChanged("AatrixGroupId");
            }
        }

        /// <summary>
        /// Gets or sets the PRItemId.
        /// </summary>
        /// <value>The PRItemId.</value>
        public string PRItemId
        {
            get
            {
                return _PRItemId;
            }

            set
            {
                _PRItemId = value;
                this.OnPropertyChanged("PRItemId");
            }
        }

        /// <summary>
        /// Gets or sets the TaxLevel.
        /// </summary>
        /// <value>The TaxLevel.</value>
        public Int16 TaxLevel
        {
            get
            {
                return _TaxLevel;
            }

            set
            {
                _TaxLevel = value;
                this.OnPropertyChanged("TaxLevel");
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
                PropertyChangedEventHandler current = this._propChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
                    // Retries until no other thread has replaced the handler list between the read
                    // and the swap, so concurrent subscriptions all survive.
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
                    PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
                    // If value was never subscribed, Delegate.Remove returns the list unchanged,
                    // and with no contention the loop ends after one pass.
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propChanged, remaining, expected);
                }
                while (current != expected);
            }
        }

        //#----------------------------------------------------
        protected void OnPropertyChanged(String name)
        {
            // Reads the field once, so a concurrent unsubscribe cannot null the delegate between
            // the check and the invocation.
            PropertyChangedEventHandler handler = this._propChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
