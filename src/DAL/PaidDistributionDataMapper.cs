/*
 * Moves data between the named fields of paid distribution records and an IPaidDistribution object
 * through the IDataMapper contract. GetFields names twenty-nine fields, GetKeyFields describes key
 * 0 as four of them, and SetField and GetField each dispatch on the name to a single property. Two
 * fields, PDDSTMP and PDTSTMP, feed one DateTimeStamp property. SetField merges the date part from
 * one with the time part from the other, and GetField returns the whole combined value under
 * either name. The string literals must match across the three lists, because string switches
 * compare names ordinally and case-sensitively.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.STO.ApplicationAccessor;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Provides DataMapping to external file PD.
    /// </summary>
    public class PaidDistributionDataMapper : IDataMapper
    {
        #region IDataMapper Members

        /// <summary>
        /// See <see cref="Sage.Data.CRE.IDataMapper.BeginLoadData"/>.
        /// </summary>
        public void BeginLoadData(object dataObject)
        {
            // Only objects implementing INotifyLoadData are notified; for any other object, or
            // null, the call does nothing, and EndLoadData below follows the same rule.
            INotifyLoadData notifyObject = dataObject as INotifyLoadData;
            if (notifyObject != null) notifyObject.BeginLoadData();
        }

        /// <summary>
        /// See <see cref="Sage.Data.CRE.IDataMapper.EndLoadData"/>.
        /// </summary>
        public void EndLoadData(object dataObject)
        {
            INotifyLoadData notifyObject = dataObject as INotifyLoadData;
            if (notifyObject != null) notifyObject.EndLoadData();
        }

        /// <summary>
        /// See <see cref="Sage.Data.CRE.IDataMapper.GetKeyFields"/>.
        /// </summary>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            // Key 0 is made of vendor, invoice, payment id and distribution sequence, in that
            // order, matching the first four entries of GetFields; the same literals must be used
            // in SetField and GetField for key values to be read and written. Any other key number
            // throws NotImplementedException.
            List<string> keys = new List<string>();

            switch (keyNum)
            {
                case 0:
                    keys.Add("PDVND");
                    keys.Add("PDINV");
                    keys.Add("PDPMTID");
                    keys.Add("PDDSEQ");
                    break;

                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        /// <summary>
        /// See <see cref="Sage.Data.CRE.IDataMapper.GetFields"/>.
        /// </summary>
        public IEnumerable<string> GetFields()
        {
            // Built afresh on each call. The key fields come first and the two stamp fields come
            // last, and each stamp field is listed separately even though both map to one
            // property.
            List<string> fields = new List<string>();

            fields.Add("PDVND");
            fields.Add("PDINV");
            fields.Add("PDPMTID");
            fields.Add("PDDSEQ");
            fields.Add("PDDESC");
            fields.Add("PDPTYPE");
            fields.Add("PDBANK");
            fields.Add("PDCHECK");
            fields.Add("PDAMTPD");
            fields.Add("PDTAXPD");
            fields.Add("PDTXLBA");
            fields.Add("PDDSCT");
            fields.Add("PDDSCL");
            fields.Add("PDRETH");
            fields.Add("PDRETPD");
            fields.Add("PDMDEDA");
            fields.Add("PDPPSD");
            fields.Add("PDGLCSH");
            fields.Add("PDGLDSC");
            fields.Add("PDGLPPS");
            fields.Add("PDGLDF");
            fields.Add("PDGLDT");
            fields.Add("PDCCPA");
            fields.Add("PDCLWID");
            fields.Add("PDULWID");
            fields.Add("PD2VID");
            fields.Add("PDOSTMP");
            fields.Add("PDDSTMP");
            fields.Add("PDTSTMP");

            return fields;
        }

        /// <summary>
        /// See <see cref="Sage.Data.CRE.IDataMapper.SetField"/>.
        /// </summary>
        public void SetField(object dataObject, string fieldName, object value)
        {
            // A null object, one that is not an IPaidDistribution, or an unrecognised field name
            // results in no change and no error.
            IPaidDistribution obj = dataObject as IPaidDistribution;
            if (obj != null)
            {
                // Holds the incoming stamp so that the two stamp cases can take only its date part
                // or only its time part.
                DateTime dateTimeStampValue;
                // Every cast below is an unboxing conversion and needs the exact boxed type:
                // double for PDPMTID, the amount fields, PDCLWID, PDULWID and PD2VID; UInt16 for
                // PDDSEQ; Int16 for PDPTYPE; UInt32 for PDCHECK; string for the account and text
                // fields. A boxed int or decimal where double is expected throws
                // InvalidCastException, and null throws for every non-string field.
                switch (fieldName)
                {
                    case "PDVND":
                        obj.Vendor = (string)value;
                        break;
                    case "PDINV":
                        obj.Invoice = (string)value;
                        break;
                    case "PDPMTID":
                        obj.PaymentID = (double)value;
                        break;
                    case "PDDSEQ":
                        obj.DistSeq = (UInt16)value;
                        break;
                    case "PDDESC":
                        obj.Description = (string)value;
                        break;
                    case "PDPTYPE":
                        obj.PaymentType = (Int16)value;
                        break;
                    case "PDBANK":
                        obj.BankAccount = (string)value;
                        break;
                    case "PDCHECK":
                        obj.Check = (UInt32)value;
                        break;
                    case "PDAMTPD":
                        obj.AmountPaid = (double)value;
                        break;
                    case "PDTAXPD":
                        obj.TaxPaid = (double)value;
                        break;
                    case "PDTXLBA":
                        obj.TaxLiabilityAccounted = (double)value;
                        break;
                    case "PDDSCT":
                        obj.DiscountTaken = (double)value;
                        break;
                    case "PDDSCL":
                        obj.DiscountLost = (double)value;
                        break;
                    case "PDRETH":
                        obj.RetainageHeld = (double)value;
                        break;
                    case "PDRETPD":
                        obj.RetainagePaid = (double)value;
                        break;
                    case "PDMDEDA":
                        obj.WorkersCompApplied = (double)value;
                        break;
                    case "PDPPSD":
                        obj.MiscDeduction2Deducted = (double)value;
                        break;
                    case "PDGLCSH":
                        obj.CashAccount = (string)value;
                        break;
                    case "PDGLDSC":
                        obj.DiscountAccount = (string)value;
                        break;
                    case "PDGLPPS":
                        obj.MiscDeduction2Account = (string)value;
                        break;
                    case "PDGLDF":
                        obj.IntercompanyReceivable = (string)value;
                        break;
                    case "PDGLDT":
                        obj.IntercompanyPayable = (string)value;
                        break;
                    case "PDCCPA":
                        obj.CreditCardPayable = (string)value;
                        break;
                    case "PDCLWID":
                        obj.CondLienWaiverId = (double)value;
                        break;
                    case "PDULWID":
                        obj.UncondLienWaiverId = (double)value;
                        break;
                    case "PD2VID":
                        obj.PaidSecondaryVendorId = (double)value;
                        break;
                    case "PDOSTMP":
                        obj.OperatorStamp = (string)value;
                        break;
                    case "PDDSTMP":
                        // Keeps the year, month and day from the incoming value and the hour,
                        // minute and second already on the object, so a stored 14:05:09 survives
                        // when a new date arrives. Milliseconds are dropped and the result has
                        // DateTimeKind.Unspecified, because this DateTime constructor takes
                        // neither.
                        dateTimeStampValue = (DateTime)value;
                        obj.DateTimeStamp = new DateTime(dateTimeStampValue.Year, dateTimeStampValue.Month, dateTimeStampValue.Day, obj.DateTimeStamp.Hour, obj.DateTimeStamp.Minute, obj.DateTimeStamp.Second);
                        break;
                    case "PDTSTMP":
                        // Mirrors the date case: the object's current date is kept and only the
                        // time of day comes from the value, whose own date part is ignored.
                        // Because each case keeps the other half, the two fields can be set in
                        // either order and the stamp ends up holding both; for example, a stored
                        // date with 00:00:00 plus an incoming 14:05:09 gives that same date at
                        // 14:05:09.
                        dateTimeStampValue = (DateTime)value;
                        obj.DateTimeStamp = new DateTime(obj.DateTimeStamp.Year, obj.DateTimeStamp.Month, obj.DateTimeStamp.Day, dateTimeStampValue.Hour, dateTimeStampValue.Minute, dateTimeStampValue.Second);
                        break;
                }
            }
        }

        /// <summary>
        /// See <see cref="Sage.Data.CRE.IDataMapper.GetField"/>.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            // value stays null when the object or the name does not match, so a caller cannot tell
            // an unknown name from a null string property.
            IPaidDistribution obj = dataObject as IPaidDistribution;
            object value = null;
            
            if (obj != null)
            {
                switch (fieldName)
                {
                    case "PDVND":
                        value = obj.Vendor;
                        break;
                    case "PDINV":
                        value = obj.Invoice;
                        break;
                    case "PDPMTID":
                        value = obj.PaymentID;
                        break;
                    case "PDDSEQ":
                        value = obj.DistSeq;
                        break;
                    case "PDDESC":
                        value = obj.Description;
                        break;
                    case "PDPTYPE":
                        value = obj.PaymentType;
                        break;
                    case "PDBANK":
                        value = obj.BankAccount;
                        break;
                    case "PDCHECK":
                        value = obj.Check;
                        break;
                    case "PDAMTPD":
                        value = obj.AmountPaid;
                        break;
                    case "PDTAXPD":
                        value = obj.TaxPaid;
                        break;
                    case "PDTXLBA":
                        value = obj.TaxLiabilityAccounted;
                        break;
                    case "PDDSCT":
                        value = obj.DiscountTaken;
                        break;
                    case "PDDSCL":
                        value = obj.DiscountLost;
                        break;
                    case "PDRETH":
                        value = obj.RetainageHeld;
                        break;
                    case "PDRETPD":
                        value = obj.RetainagePaid;
                        break;
                    case "PDMDEDA":
                        value = obj.WorkersCompApplied;
                        break;
                    case "PDPPSD":
                        value = obj.MiscDeduction2Deducted;
                        break;
                    case "PDGLCSH":
                        value = obj.CashAccount;
                        break;
                    case "PDGLDSC":
                        value = obj.DiscountAccount;
                        break;
                    case "PDGLPPS":
                        value = obj.MiscDeduction2Account;
                        break;
                    case "PDGLDF":
                        value = obj.IntercompanyReceivable;
                        break;
                    case "PDGLDT":
                        value = obj.IntercompanyPayable;
                        break;
                    case "PDCCPA":
                        value = obj.CreditCardPayable;
                        break;
                    case "PDCLWID":
                        value = obj.CondLienWaiverId;
                        break;
                    case "PDULWID":
                        value = obj.UncondLienWaiverId;
                        break;
                    case "PD2VID":
                        value = obj.PaidSecondaryVendorId;
                        break;
                    case "PDOSTMP":
                        value = obj.OperatorStamp;
                        break;
                    // Both stamp names return the full DateTimeStamp, so a caller reading either
                    // name receives the date and the time together, not just the half that
                    // SetField took from that name.
                    case "PDDSTMP":
                    case "PDTSTMP":
                        value = obj.DateTimeStamp;
                        break;
                }

            }

            return value;
        }
        #endregion
    }
}
