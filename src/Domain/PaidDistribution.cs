/*
 * Holds one paid-distribution record. Its properties cover the vendor, invoice, payment and
 * sequence keys, the bank account and check number, the paid, tax, discount, retainage and
 * deduction amounts, several account strings, lien waiver and secondary vendor ids, and an
 * operator and time stamp. Every setter stores its value and then raises PropertyChanged with a
 * literal property name. Handlers are kept in one delegate field updated by compare-and-swap
 * loops, and OnPropertyChanged invokes a snapshot of it. BeginLoadData and EndLoadData only toggle
 * a flag that HasDataLoaded reports; no setter reads it, so events still fire while data is
 * loaded.
 */
namespace Sage.CRE300.Accounting.Domain 
{ 
    using System; 
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Sage.Data.CRE; 

/// <summary> 
/// Entity to track independent of user transfer of data to PaidDist table. 
/// </summary> 
public class PaidDistribution : Sage.Data.CRE.INotifyLoadData, IPaidDistribution , INotifyPropertyChanged  
{ 
 			#region Private Instance Variables 

 /// <summary>
 /// Vendor and Invoice are plain strings with no null or format checks; a new instance leaves both
 /// null until they are set.
 /// </summary>
 private string _Vendor;
 private string _Invoice;
 /// <summary>
 /// PaymentID is a Double, so it starts at 0 and compares by floating-point equality; integral ids
 /// up to 2^53 keep exact values.
 /// </summary>
 private Double _PaymentID;
 /// <summary>
 /// Unsigned 16-bit, so DistSeq ranges from 0 to 65535; the unsigned type is why its property is
 /// marked CLSCompliant(false).
 /// </summary>
 private UInt16 _DistSeq;
 private string _Description;
 /// <summary>
 /// Int16 with no range check; the setter accepts any value from -32768 to 32767, and nothing here
 /// maps values to meanings.
 /// </summary>
 private Int16 _PaymentType;
 private string _BankAccount;
 /// <summary>
 /// Unsigned 32-bit check number, 0 to 4294967295, which is why Check is also marked
 /// CLSCompliant(false).
 /// </summary>
 private UInt32 _Check;
 /// <summary>
 /// The amount fields are Doubles, so sums of them can pick up binary rounding; for example, 0.1 +
 /// 0.2 evaluates to 0.30000000000000004 rather than 0.3.
 /// </summary>
 private Double _AmountPaid;
 private Double _TaxPaid;
 private Double _TaxLiabilityAccounted;
 private Double _DiscountTaken;
 private Double _DiscountLost;
 private Double _RetainageHeld;
 private Double _RetainagePaid;
 private Double _WorkersCompApplied;
 private Double _MiscDeduction2Deducted;
 /// <summary>
 /// Account fields are kept as strings exactly as assigned; nothing here validates or normalizes
 /// them.
 /// </summary>
 private string _CashAccount;
 private string _DiscountAccount;
 private string _MiscDeduction2Account;
 private string _IntercompanyReceivable;
 private string _IntercompanyPayable;
 private string _CreditCardPayable;
 /// <summary>
 /// Both lien waiver ids default to 0 on a new instance; nothing here links them to a lien waiver
 /// record.
 /// </summary>
 private Double _CondLienWaiverId;
 private Double _UncondLienWaiverId;
 private Double _PaidSecondaryVendorId;
 private string _OperatorStamp;
 /// <summary>
 /// DateTimeStamp is a non-nullable DateTime, so an instance whose stamp was never set holds
 /// DateTime.MinValue rather than null.
 /// </summary>
 private DateTime _DateTimeStamp;

 			#endregion 

 			#region Properties 

 		/// <summary> 
 		/// Gets or sets the Vendor. 
 		/// </summary> 
 		/// <value>The Vendor.</value> 
 		public string Vendor 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _Vendor; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    // The field is written first, so a handler reacting to the event reads the new
 			    // Vendor back.
 			    _Vendor = value; 
                // Raised with no comparison to the old value; reassigning the same vendor still
                // notifies every subscriber.
                OnPropertyChanged("Vendor");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the Invoice. 
 		/// </summary> 
 		/// <value>The Invoice.</value> 
 		public string Invoice 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _Invoice; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _Invoice = value; 
                // Invoice is not trimmed or checked for null; an empty string and null are stored
                // as different values.
                OnPropertyChanged("Invoice");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the PaymentID. 
 		/// </summary> 
 		/// <value>The PaymentID.</value> 
 		public Double PaymentID 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _PaymentID; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _PaymentID = value; 
                // The string passed must match the property name exactly; handlers that filter on
                // PropertyName receive this literal.
                OnPropertyChanged("PaymentID");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 


 		/// <summary> 
 		/// Gets or sets the DistSeq. 
 		/// </summary> 
 		/// <value>The DistSeq.</value> 
 		[CLSCompliant(false)]  	public UInt16 DistSeq 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _DistSeq; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    // Any UInt16 is accepted, including 0; no uniqueness check against other
 			    // distributions of the same invoice happens here.
 			    _DistSeq = value; 
                OnPropertyChanged("DistSeq");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the Description. 
 		/// </summary> 
 		/// <value>The Description.</value> 
 		public string Description 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _Description; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    // Description has no length limit here; whatever string is assigned is kept and
 			    // announced.
 			    _Description = value; 
                OnPropertyChanged("Description");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 


 		/// <summary> 
 		/// Gets or sets the PaymentType. 
 		/// </summary> 
 		/// <value>The PaymentType.</value> 
 		public Int16 PaymentType 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _PaymentType; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _PaymentType = value; 
                // Like the other setters, this notifies synchronously, so a slow handler delays
                // the caller that assigned PaymentType.
                OnPropertyChanged("PaymentType");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the BankAccount. 
 		/// </summary> 
 		/// <value>The BankAccount.</value> 
 		public string BankAccount 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _BankAccount; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    // Changing BankAccount does not clear or recheck Check; the two are set
 			    // independently.
 			    _BankAccount = value; 
                OnPropertyChanged("BankAccount");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the Check. 
 		/// </summary> 
 		/// <value>The Check.</value> 
 		[CLSCompliant(false)]  	public UInt32 Check 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _Check; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    // Stored unchanged; a check number of 0 is accepted like any other.
 			    _Check = value; 
                OnPropertyChanged("Check");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the AmountPaid. 
 		/// </summary> 
 		/// <value>The AmountPaid.</value> 
 		public Double AmountPaid 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _AmountPaid; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    // No rounding or sign check; negative or fractional amounts are stored exactly as
 			    // passed.
 			    _AmountPaid = value; 
                OnPropertyChanged("AmountPaid");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the TaxPaid. 
 		/// </summary> 
 		/// <value>The TaxPaid.</value> 
 		public Double TaxPaid 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _TaxPaid; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _TaxPaid = value; 
                // TaxPaid and TaxLiabilityAccounted are independent doubles; setting one never
                // recalculates the other.
                OnPropertyChanged("TaxPaid");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the TaxLiabilityAccounted. 
 		/// </summary> 
 		/// <value>The TaxLiabilityAccounted.</value> 
 		public Double TaxLiabilityAccounted 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _TaxLiabilityAccounted; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _TaxLiabilityAccounted = value; 
                // Being a Double, this accepts NaN or infinity and stores them like any other
                // value.
                OnPropertyChanged("TaxLiabilityAccounted");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the DiscountTaken. 
 		/// </summary> 
 		/// <value>The DiscountTaken.</value> 
 		public Double DiscountTaken 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _DiscountTaken; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _DiscountTaken = value; 
                // DiscountTaken and DiscountLost are separate fields; setting one does not adjust
                // the other.
                OnPropertyChanged("DiscountTaken");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the DiscountLost. 
 		/// </summary> 
 		/// <value>The DiscountLost.</value> 
 		public Double DiscountLost 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _DiscountLost; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _DiscountLost = value; 
                OnPropertyChanged("DiscountLost");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the RetainageHeld. 
 		/// </summary> 
 		/// <value>The RetainageHeld.</value> 
 		public Double RetainageHeld 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _RetainageHeld; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _RetainageHeld = value; 
                // RetainageHeld and RetainagePaid are independent fields; setting one does not
                // change the other.
                OnPropertyChanged("RetainageHeld");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the RetainagePaid. 
 		/// </summary> 
 		/// <value>The RetainagePaid.</value> 
 		public Double RetainagePaid 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _RetainagePaid; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _RetainagePaid = value; 
                // Notifies under the name RetainagePaid only; no related property raises an event
                // alongside it.
                OnPropertyChanged("RetainagePaid");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the WorkersCompApplied. 
 		/// </summary> 
 		/// <value>The WorkersCompApplied.</value> 
 		public Double WorkersCompApplied 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _WorkersCompApplied; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _WorkersCompApplied = value; 
                // WorkersCompApplied is 0 on a new instance and stays there until assigned.
                OnPropertyChanged("WorkersCompApplied");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the MiscDeduction2Deducted. 
 		/// </summary> 
 		/// <value>The MiscDeduction2Deducted.</value> 
 		public Double MiscDeduction2Deducted 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _MiscDeduction2Deducted; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _MiscDeduction2Deducted = value; 
                // Each notification carries only the property name; handlers must read
                // MiscDeduction2Deducted back to get the value.
                OnPropertyChanged("MiscDeduction2Deducted");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the CashAccount. 
 		/// </summary> 
 		/// <value>The CashAccount.</value> 
 		public string CashAccount 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _CashAccount; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _CashAccount = value; 
                // CashAccount is kept verbatim; case and surrounding whitespace are preserved.
                OnPropertyChanged("CashAccount");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the DiscountAccount. 
 		/// </summary> 
 		/// <value>The DiscountAccount.</value> 
 		public string DiscountAccount 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _DiscountAccount; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _DiscountAccount = value; 
                OnPropertyChanged("DiscountAccount");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the MiscDeduction2Account. 
 		/// </summary> 
 		/// <value>The MiscDeduction2Account.</value> 
 		public string MiscDeduction2Account 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _MiscDeduction2Account; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _MiscDeduction2Account = value; 
                OnPropertyChanged("MiscDeduction2Account");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the IntercompanyReceivable. 
 		/// </summary> 
 		/// <value>The IntercompanyReceivable.</value> 
 		public string IntercompanyReceivable 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _IntercompanyReceivable; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _IntercompanyReceivable = value; 
                // The intercompany receivable and payable strings are separate fields with
                // separate events; setting one leaves the other as it was.
                OnPropertyChanged("IntercompanyReceivable");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the IntercompanyPayable. 
 		/// </summary> 
 		/// <value>The IntercompanyPayable.</value> 
 		public string IntercompanyPayable 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _IntercompanyPayable; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _IntercompanyPayable = value; 
                OnPropertyChanged("IntercompanyPayable");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the CreditCardPayable. 
 		/// </summary> 
 		/// <value>The CreditCardPayable.</value> 
 		public string CreditCardPayable 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _CreditCardPayable; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _CreditCardPayable = value; 
                OnPropertyChanged("CreditCardPayable");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the CondLienWaiverId. 
 		/// </summary> 
 		/// <value>The CondLienWaiverId.</value> 
 		public Double CondLienWaiverId 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _CondLienWaiverId; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _CondLienWaiverId = value; 
                // Setting this id does not touch UncondLienWaiverId; each id raises its own event.
                OnPropertyChanged("CondLienWaiverId");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the UncondLienWaiverId. 
 		/// </summary> 
 		/// <value>The UncondLienWaiverId.</value> 
 		public Double UncondLienWaiverId 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _UncondLienWaiverId; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _UncondLienWaiverId = value; 
                // Stored as a Double id; 0 is the value of a new instance and is accepted here
                // like any other.
                OnPropertyChanged("UncondLienWaiverId");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the PaidSecondaryVendorId. 
 		/// </summary> 
 		/// <value>The PaidSecondaryVendorId.</value> 
 		public Double PaidSecondaryVendorId 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _PaidSecondaryVendorId; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _PaidSecondaryVendorId = value; 
                // PaidSecondaryVendorId is independent of Vendor; changing one does not alter the
                // other.
                OnPropertyChanged("PaidSecondaryVendorId");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 


 		/// <summary> 
 		/// Gets or sets the OperatorStamp. 
 		/// </summary> 
 		/// <value>The OperatorStamp.</value> 
 		public string OperatorStamp 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _OperatorStamp; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _OperatorStamp = value; 
                // OperatorStamp is not filled in by the other setters; it holds null until a
                // caller assigns it.
                OnPropertyChanged("OperatorStamp");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 

 		/// <summary> 
 		/// Gets or sets the DateTimeStamp. 
 		/// </summary> 
 		/// <value>The DateTimeStamp.</value> 
 		public DateTime DateTimeStamp 
 		{ 
 			//-------------------------------------------------------- 
 			get { return _DateTimeStamp; } 
 			 //-------------------------------------------------------- 
 			set 
 			{ 
 			    _DateTimeStamp = value; 
                // Assigning DateTimeStamp raises its event like any other setter; no other setter
                // updates the stamp.
                OnPropertyChanged("DateTimeStamp");
 			} 
 			 //-------------------------------------------------------- 
 		} 
 		 //-------------------------------------------------------- 


 			#endregion 
             
     		// private data members 
         private bool _loadingData = false; 
         #region LoadHelper Methods
		 /// <summary>
		 /// BeginLoadData sets the flag and EndLoadData clears it, so HasDataLoaded returns true
		 /// only between those calls and false on a fresh instance. The calls do not nest: one
		 /// EndLoadData clears the flag after any number of begins.
		 /// </summary>
		 public void BeginLoadData() 
		{ 
 			//-------------------------------------------------------- 
			_loadingData = true; 
			//-------------------------------------------------------- 
		} 
		 //-------------------------------------------------------- 

		 public void EndLoadData() 
		{ 
 			//-------------------------------------------------------- 
			_loadingData = false; 
			//-------------------------------------------------------- 
		} 
		 //-------------------------------------------------------- 

		 public bool HasDataLoaded() 
		{ 
 			//-------------------------------------------------------- 
			return _loadingData; 
			//-------------------------------------------------------- 
		} 
 			#endregion

 #region INotifyPropertyChanged Members

            /// <summary>
            /// One delegate field holds every subscriber; it starts null, and the accessors below
            /// replace it whole rather than editing it.
            /// </summary>
            private PropertyChangedEventHandler _propChanged;
 
            /// <summary>
            /// The accessors are written out so that every subscription change goes through an
            /// Interlocked compare-and-swap.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                //--------------------------------------------------
                add
                {
                    // Starts from a snapshot; if another thread swaps the field before
                    // CompareExchange, the loop retries from the list CompareExchange returned.
                    PropertyChangedEventHandler current = this._propChanged;
                    PropertyChangedEventHandler expected;
                    do
                    {
                        expected = current;
                        // Delegate.Combine with a null expected returns just value, so the first
                        // subscription needs no special path. Subscribing the same handler twice
                        // adds it twice, and it then runs twice.
                        PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(expected, value);
                        // CompareExchange returns the prior value of the field; a match with
                        // expected ends the loop.
                        current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propChanged, combined, expected);
                    } while (current != expected);
                } 
                //--------------------------------------------------
                remove
                {
                    PropertyChangedEventHandler current = this._propChanged;
                    PropertyChangedEventHandler expected;
                    do
                    {
                        expected = current;
                        // Delegate.Remove drops the last occurrence of value; a handler added
                        // twice must be removed twice, and removing one never added leaves the
                        // list unchanged.
                        PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(expected, value);
                        // When the swap fails because another thread got there first, current
                        // holds that thread's list and Remove is applied again to it, so neither
                        // change is lost.
                        current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propChanged, remaining, expected);
                    } while (current != expected);
                }
            }
            //#----------------------------------------------------

            protected void OnPropertyChanged(String name)
            {
                // The single read means a handler removed concurrently after this line may still
                // be called once for this event.
                PropertyChangedEventHandler handler = this._propChanged;
                if (handler != null)
                {
                    // Handlers run synchronously in subscription order; an exception from one
                    // propagates out of the setter, and the remaining handlers are skipped.
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }

            #endregion
		} 
} 
