/*
 * Converts job cost transaction records between the data provider's named columns and an
 * IJCNewTransaction business object. The provider learns which columns exist from GetFields and
 * which columns form a key from GetKeyFields. On load it calls SetField once per column between
 * the BeginLoadData and EndLoadData notifications; on save it calls GetField once per column.
 * Objects that do not implement the domain interface are skipped on set and yield null on get. The
 * separate date and time stamp columns are merged into, and read back from, a single DateTimeStamp
 * property.
 */
using System;
using System.Collections.Generic;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// The mapper holds no fields or state, so one instance can serve any number of objects and
    /// calls.
    /// </summary>
    public class JCNewTransactionDataMapper : Sage.Data.CRE.IDataMapper
    {

        #region IDataMapper Members

        /// <summary>
        /// Notifies the business object that loading from the 
        /// database is beginning.
        /// </summary>
        /// <param name="dataObject">The business object being 
        /// loaded from the database.</param>
        public void BeginLoadData(object dataObject)
        {
            // Notify the modules that are participating that we are beginning a load
            Sage.Data.CRE.INotifyLoadData notifyLoadData = dataObject as Sage.Data.CRE.INotifyLoadData;
            // The as-cast gives null for objects that do not implement INotifyLoadData, so such
            // objects load without a begin notification and no exception is raised.
            if (notifyLoadData != null)
                notifyLoadData.BeginLoadData();
        }

        /// <summary>
        /// Notifies the business object that loading from the 
        /// database is complete.
        /// </summary>
        /// <param name="dataObject">The business object being 
        /// loaded from the database.</param>
        public void EndLoadData(object dataObject)
        {
            // Notify the modules that are participating that we are ending a load
            Sage.Data.CRE.INotifyLoadData notifyLoadData = dataObject as Sage.Data.CRE.INotifyLoadData;
            // This mirrors BeginLoadData: objects without INotifyLoadData get no end notification
            // and are otherwise unaffected.
            if (notifyLoadData != null)
                notifyLoadData.EndLoadData();
        }

        /// <summary>
        /// Provide a collection (IList) of the fields that need to be loaded.
        /// </summary>
        /// <returns>An IEnumerable of the string field names.</returns>
        public IEnumerable<string> GetFields()
        {
            // Each name here must exactly match a case label in both SetField and GetField.
            // Neither switch has a default case, so a misspelled name is silently ignored on load
            // and returns null on save. A new list is built on every call, so a caller that alters
            // the result does not change what later calls return.
            return new List<string>()
            {
                "TJOB",
                "TEXTRA",
                "TPHASE",
                "TCAT",
                "TRANTYP",
                "TRUN",
                "TSEQ",
                "TRANDAT",
                "TACTDAT",
                "TDESC",
                "TUNITS",
                "TUNTCST",
                "TAMOUNT",
                "TVENDOR",
                "TINV",
                "TDSEQ",
                "TCCTYPE",
                "TSUB",
                "TSITEM",
                "TCO",
                "TSUBCO",
                "TPMTID",
                "TPTYPE",
                "TBANK",
                "TCHECK",
                "TDSTAMP",
                "TTSTAMP",
            };
        }


        /// <summary>
        /// Provide a list of the key fields in a collection (IList) 
        /// to the data provider.
        /// </summary>
        /// <param name="keyNum">An integer value identifying the key.</param>
        /// <returns>An IEnumerable of the key field names.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            // A new list is built per call, so a returned key list is never shared between
            // callers.
            List<string> keyFields = new List<string>();
            switch (keyNum)
            {
                // Key 0 is the primary key, made of the seven fields in the order they are added
                // here, from job down to sequence.
                case 0:
                    keyFields.Add("TJOB");
                    keyFields.Add("TEXTRA");
                    keyFields.Add("TPHASE");
                    keyFields.Add("TCAT");
                    keyFields.Add("TRANTYP");
                    keyFields.Add("TRUN");
                    keyFields.Add("TSEQ");
                    break;
                // This alternate key leads with the commitment and its line item, then the
                // transaction type.
                case JCTransactionDefs.JCT_AltKey_Commitment_Item_TranType:
                    keyFields.Add("TSUB");
                    keyFields.Add("TSITEM");
                    keyFields.Add("TRANTYP");
                    break;
                // Any key number other than 0 or the alternate key constant throws
                // NotImplementedException, so callers must pass one of those two values.
                default:
                    throw new NotImplementedException();
            }
            return keyFields;
        }

        /// <summary>
        /// The business object will call this method for each field that is populated.
        /// </summary>
        /// <param name="dataObject">The data object that should be updated with the field 
        /// value.</param>
        /// <param name="fieldName">The name of the field to set.</param>
        /// <param name="value">The value to set for the field.</param>
        public void SetField(object dataObject, string fieldName, object value)
        {
            // The as-cast yields null for any other object type, and the whole assignment is then
            // skipped without error.
            Domain.IJCNewTransaction businessObject = dataObject as Domain.IJCNewTransaction;
            if (businessObject != null)
            {
                // Field names with no case below fall through without effect, because the switch
                // has no default.
                switch (fieldName)
                {
                    case "TJOB":
                            businessObject.Job = (String)value;                        
                        break;
                    case "TEXTRA":
                            businessObject.Extra = (String)value;                        
                        break;
                    case "TPHASE":
                            businessObject.CostCode = (String)value;                        
                        break;
                    case "TCAT":
                            businessObject.Category = (String)value;                        
                        break;
                    case "TRANTYP":
                            // These are unboxing casts, so the provider must box exactly the named
                            // type: a boxed Int32 cast to Int16 throws InvalidCastException rather
                            // than converting.
                            businessObject.TransactionType = (Int16)value;                        
                        break;
                    case "TRUN":
                            // Run and Sequence must arrive boxed as UInt32 for the same reason.
                            businessObject.Run = (UInt32)value;                        
                        break;
                    case "TSEQ":
                            businessObject.Sequence = (UInt32)value;                        
                        break;
                    case "TRANDAT":
                        // A database null arrives as DBNull.Value, which cannot be cast to a
                        // nullable DateTime; this check maps it to null instead. A plain null
                        // reference would throw at GetType before the check could run.
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            businessObject.TransactionDate = null;                            
                        }
                        else
                        {
                            // Unboxing a boxed DateTime to Nullable<DateTime> is permitted, so a
                            // real date passes straight through.
                            businessObject.TransactionDate = (Nullable<DateTime>)value;                            
                        }                 
                   
                        break;
                    case "TACTDAT":
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            // The accounting date follows the same DBNull-to-null rule as the
                            // transaction date above.
                            businessObject.AccountingDate = null;                            
                        }
                        else
                        {
                            businessObject.AccountingDate = (Nullable<DateTime>)value;                            
                        }                 
                   
                        break;
                    case "TDESC":
                            businessObject.Description = (String)value;                        
                        break;
                    case "TUNITS":
                            // Units, UnitCost and Amount are stored independently; nothing here
                            // derives Amount from Units times UnitCost.
                            businessObject.Units = (Double)value;                        
                        break;
                    case "TUNTCST":
                            businessObject.UnitCost = (Double)value;                        
                        break;
                    case "TAMOUNT":
                            businessObject.Amount = (Double)value;                        
                        break;
                    case "TVENDOR":
                            businessObject.Vendor = (String)value;                        
                        break;
                    case "TINV":
                            businessObject.Invoice = (String)value;                        
                        break;
                    case "TDSEQ":
                            // The distribution sequence and the commitment line item both require
                            // a boxed UInt16.
                            businessObject.DistSequence = (UInt16)value;                        
                        break;
                    case "TCCTYPE":
                            businessObject.CommitmentType = (Int16)value;                        
                        break;
                    case "TSUB":
                            businessObject.Commitment = (String)value;                        
                        break;
                    case "TSITEM":
                            businessObject.CommitmentLineItem = (UInt16)value;                        
                        break;
                    case "TCO":
                            businessObject.ChangeOrder = (String)value;                        
                        break;
                    case "TSUBCO":
                            businessObject.CommitmentCO = (String)value;                        
                        break;
                    case "TPMTID":
                            // The payment id is carried as a Double, not as an integer type.
                            businessObject.APPaymentID = (Double)value;                        
                        break;
                    case "TPTYPE":
                            businessObject.PaymentType = (Int16)value;                        
                        break;
                    case "TBANK":
                            businessObject.BankAccount = (String)value;                        
                        break;
                    case "TCHECK":
                            // The check number requires a boxed UInt32.
                            businessObject.Check = (UInt32)value;                        
                        break;
                    case "TDSTAMP":
                        // Only the calendar day is taken from this column; hour, minute and second
                        // are kept from the current stamp. For example, if the stamp holds
                        // 14:30:05, the result is the incoming day at 14:30:05. Milliseconds are
                        // dropped because the constructor stops at seconds.
                        DateTime date = (DateTime)value;
                        businessObject.DateTimeStamp = new DateTime(date.Year, date.Month, date.Day, businessObject.DateTimeStamp.Hour, businessObject.DateTimeStamp.Minute, businessObject.DateTimeStamp.Second);
                        break;
                    case "TTSTAMP":
                        // Only hour, minute and second come from this column, and the day is kept
                        // from the current stamp. Because each stamp field preserves the other
                        // half, loading TDSTAMP and TTSTAMP in either order yields the same
                        // combined value.
                        DateTime time = (DateTime)value;
                        businessObject.DateTimeStamp = new DateTime(businessObject.DateTimeStamp.Year, businessObject.DateTimeStamp.Month, businessObject.DateTimeStamp.Day, time.Hour, time.Minute, time.Second);
                        break;
                }
            }
        }

        /// <summary>
        /// The business object will call this method for each field that is should be saved.
        /// </summary>
        /// <param name="dataObject">The data object that will be read from for the current 
        /// field value.</param>
        /// <param name="fieldName">The name of the field to get.</param>
        /// <returns>The current value of the given field.</returns>
        public object GetField(object dataObject, string fieldName)
        {
            // The as-cast lets unrelated objects through safely: they produce a null return rather
            // than an exception.
            Domain.IJCNewTransaction businessObject = dataObject as Domain.IJCNewTransaction;
            object retVal = null;
            if (businessObject != null)
            {
                // An unknown field name also returns null, which cannot be told apart from a
                // property whose value is null.
                switch (fieldName)
                {
                    case "TJOB":
                        retVal = businessObject.Job;
                        break;
                    case "TEXTRA":
                        retVal = businessObject.Extra;
                        break;
                    case "TPHASE":
                        retVal = businessObject.CostCode;
                        break;
                    case "TCAT":
                        retVal = businessObject.Category;
                        break;
                    case "TRANTYP":
                        // Value-type properties are boxed into object, so the provider receives
                        // them with the same types that SetField expects to unbox.
                        retVal = businessObject.TransactionType;
                        break;
                    case "TRUN":
                        retVal = businessObject.Run;
                        break;
                    case "TSEQ":
                        retVal = businessObject.Sequence;
                        break;
                    case "TRANDAT":
                        // A nullable date with no value boxes to a null reference, not DBNull, so
                        // an empty date is returned as null.
                        retVal = businessObject.TransactionDate;
                        break;
                    case "TACTDAT":
                        retVal = businessObject.AccountingDate;
                        break;
                    case "TDESC":
                        retVal = businessObject.Description;
                        break;
                    case "TUNITS":
                        retVal = businessObject.Units;
                        break;
                    case "TUNTCST":
                        retVal = businessObject.UnitCost;
                        break;
                    case "TAMOUNT":
                        retVal = businessObject.Amount;
                        break;
                    case "TVENDOR":
                        retVal = businessObject.Vendor;
                        break;
                    case "TINV":
                        retVal = businessObject.Invoice;
                        break;
                    case "TDSEQ":
                        retVal = businessObject.DistSequence;
                        break;
                    case "TCCTYPE":
                        retVal = businessObject.CommitmentType;
                        break;
                    case "TSUB":
                        retVal = businessObject.Commitment;
                        break;
                    case "TSITEM":
                        retVal = businessObject.CommitmentLineItem;
                        break;
                    case "TCO":
                        retVal = businessObject.ChangeOrder;
                        break;
                    case "TSUBCO":
                        retVal = businessObject.CommitmentCO;
                        break;
                    case "TPMTID":
                        retVal = businessObject.APPaymentID;
                        break;
                    case "TPTYPE":
                        retVal = businessObject.PaymentType;
                        break;
                    case "TBANK":
                        retVal = businessObject.BankAccount;
                        break;
                    case "TCHECK":
                        retVal = businessObject.Check;
                        break;
                    case "TDSTAMP":
                        // Both stamp columns return the same full DateTimeStamp, date and time
                        // together, so the values written for the two columns come from one
                        // property.
                        retVal = businessObject.DateTimeStamp;
                        break;
                    case "TTSTAMP":
                        retVal = businessObject.DateTimeStamp;
                        break;
                }
            }
            // retVal is still null here if the object had the wrong type or the field name matched
            // no case.
            return retVal;
        }

        #endregion
    }

}
