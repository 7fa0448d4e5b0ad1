/*
 * Maps named record fields to and from the properties of an object implementing IOpenDistribution,
 * so a generic data layer can load and save it by field name. GetFields lists the 43 supported
 * names, GetKeyFields gives the single composite key, and SetField and GetField translate values
 * through matching switch cases. The mapper is stateless: all values live on the object passed in,
 * and only DateTimeStamp is shared by two field names, one writing its date and one its time.
 * BeginLoadData and EndLoadData only forward to the object when it implements INotifyLoadData.
 */
namespace Sage.CRE300.Accounting.DAL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE;


    /// <summary>
    /// OpenDistributionDataMapper
    /// </summary>
    public class OpenDistributionDataMapper : IDataMapper
    {

        /// <summary>
        /// Called to notify the object that the data load process is about to begin.
        /// </summary>
        /// <param name="dataObject">The instance of the IOpenDistribution that is being loaded with data.</param>
        public void BeginLoadData(object dataObject)
        {
            // The "as" cast gives null for other types, so the notification is skipped instead of
            // throwing.
            INotifyLoadData notify = dataObject as INotifyLoadData;
            if (notify != null)
            {
                notify.BeginLoadData();
            }
        }

        /// <summary>
        /// Called to notify the object that the data load process has been completed.
        /// </summary>
        /// <param name="dataObject">The instance of the IOpenDistribution that is being loaded with data.</param>
        public void EndLoadData(object dataObject)
        {
            // Same guard as BeginLoadData: objects without INotifyLoadData get no end
            // notification.
            INotifyLoadData notify = dataObject as INotifyLoadData;
            if (notify != null)
            {
                notify.EndLoadData();
            }
        }

        /// <summary>
        /// Retrieves the supported field names for the data object.
        /// </summary>
        /// <returns>A List of string representing the field names.</returns>
        public IEnumerable<string> GetFields()
        {
            // Each of these 43 names has a case in both SetField and GetField; a name added only
            // here would be ignored on write and read back as null. A new list is built per call.
            return new List<string>( new string[] {
                                         "ODVND",
                                         "ODINV",
                                         "ODDSEQ",
                                         "ODDESC",
                                         "ODSTAT",
                                         "ODAMT",
                                         "ODJCJOB",
                                         "ODJCEXT",
                                         "ODJCPHS",
                                         "ODJCCAT",
                                         "ODJCSUB",
                                         "ODJCLIN",
                                         "ODJCDRW",
                                         "ODEQID",
                                         "ODEQMEM",
                                         "ODBANK",
                                         "ODJNAME",
                                         "OD2VID",
                                         "ODALLOC",
                                         "ODHOLD",
                                         "ODCPILW",
                                         "ODUPILW",
                                         "ODCSPLW",
                                         "ODUSPLW",
                                         "ODINCLD",
                                         "ODPAMT",
                                         "ODPRETP",
                                         "ODPDSC",
                                         "ODPRETH",
                                         "ODPMDED",
                                         "ODCORLW",
                                         "ODUORLW",
                                         "ODORINC",
                                         "ODORPA",
                                         "ODORPRP",
                                         "ODORDSC",
                                         "ODORPRH",
                                         "ODORPMD",
                                         "ODPPS",
                                         "ODPTYPE",
                                         "ODFLW",
                                         "ODDSTMP",
                                         "ODTSTMP"} );
        }

        /// <summary>
        /// Retrieves the supported key fields based on the key number.
        /// </summary>
        /// <param name="keyNum">The number identifying the desired set of key fields.</param>
        /// <returns>An IEnumerable of String representing the key fields.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            // A new list per call keeps the key definition from being changed by callers.
            List<string> keys = new List<string>();
            switch (keyNum)
            {
                // The only key is the three-part ODVND, ODINV, ODDSEQ, in that order, so one
                // vendor invoice can hold several distributions told apart by sequence number.
                case 0:
                    keys.Add("ODVND");
                    keys.Add("ODINV");
                    keys.Add("ODDSEQ");
                    break;
                // Every key number other than 0 throws, so this mapper supports only the primary
                // key.
                default:
                    throw new NotImplementedException();
            }
            return keys;
        }

        /// <summary>
        /// Sets the specified field on the model object to the provided value.
        /// </summary>
        /// <param name="dataObject">The IOpenDistribution that should be updated.</param>
        /// <param name="fieldName">The name of the field to update.</param>
        /// <param name="value">The new value for the field.</param>
        public void SetField(object dataObject, string fieldName, object value)
        {
            // A wrong object type or an unmatched field name leaves everything unchanged with no
            // error.
            IOpenDistribution obj = dataObject as IOpenDistribution;
            if (obj != null)
            {
                // Shared by the ODDSTMP and ODTSTMP cases, which merge into the current stamp
                // instead of replacing it.
                DateTime dtValue;
                switch (fieldName)
                {
                    case "ODVND":
                        obj.Vendor = (string)value;
                        break;
                    case "ODINV":
                        obj.Invoice = (string)value;
                        break;
                    case "ODDSEQ":
                        // Unboxing casts need the exact boxed type: ODDSEQ must be a boxed ushort,
                        // and a boxed int with the same number throws InvalidCastException. The
                        // same applies to every cast in this switch.
                        obj.DistSequence = (ushort)value;
                        break;
                    case "ODDESC":
                        obj.Description = (string)value;
                        break;
                    case "ODSTAT":
                        obj.Status = (short)value;
                        break;
                    case "ODAMT":
                        obj.DistributionAmount = (double)value;
                        break;
                    case "ODJCJOB":
                        obj.Job = (string)value;
                        break;
                    case "ODJCEXT":
                        obj.Extra = (string)value;
                        break;
                    case "ODJCPHS":
                        obj.CostCode = (string)value;
                        break;
                    case "ODJCCAT":
                        obj.Category = (string)value;
                        break;
                    case "ODJCSUB":
                        obj.Commitment = (string)value;
                        break;
                    case "ODJCLIN":
                        // ODJCLIN is unsigned and must be a boxed uint.
                        obj.CommitmentLineItem = (uint)value;
                        break;
                    case "ODJCDRW":
                        obj.Draw = (string)value;
                        break;
                    case "ODEQID":
                        obj.Equipment = (string)value;
                        break;
                    case "ODEQMEM":
                        // ODEQMEM and ODHOLD below are single bytes and must arrive as boxed byte
                        // values.
                        obj.MemoCostCode = (byte)value;
                        break;
                    case "ODBANK":
                        obj.BankAccount = (string)value;
                        break;
                    case "ODJNAME":
                        obj.JointPayee = (string)value;
                        break;
                    case "OD2VID":
                        obj.SecondaryVendorId = (double)value;
                        break;
                    case "ODALLOC":
                        obj.AllocationName = (string)value;
                        break;
                    case "ODHOLD":
                        obj.OnHoldStatus = (byte)value;
                        break;
                    case "ODCPILW":
                        // The four lien waiver id fields here and the two override ids below are
                        // all doubles, like the amounts.
                        obj.PostCondLienWaiverId = (double)value;
                        break;
                    case "ODUPILW":
                        obj.PostUncondLienWaiverId = (double)value;
                        break;
                    case "ODCSPLW":
                        obj.SelectCondLienWaiverId = (double)value;
                        break;
                    case "ODUSPLW":
                        obj.SelectUncondLienWaiverId = (double)value;
                        break;
                    case "ODINCLD":
                        // No field in this mapper has a DBNull branch, so DBNull.Value given for
                        // any of them, including this bool, throws InvalidCastException.
                        obj.IncludedForPayment = (bool)value;
                        break;
                    case "ODPAMT":
                        obj.PaymentAmount = (double)value;
                        break;
                    case "ODPRETP":
                        obj.PaymentRetainagetoPay = (double)value;
                        break;
                    case "ODPDSC":
                        obj.PaymentDisctoApply = (double)value;
                        break;
                    case "ODPRETH":
                        obj.PaymentRetainagetoHold = (double)value;
                        break;
                    case "ODPMDED":
                        obj.PaymentWorkersCompDeduct = (double)value;
                        break;
                    case "ODCORLW":
                        obj.OverrideCondLienWaiverId = (double)value;
                        break;
                    case "ODUORLW":
                        obj.OverrideUncondLienWaiverId = (double)value;
                        break;
                    case "ODORINC":
                        obj.OverrideIncludedforPmt = (bool)value;
                        break;
                    case "ODORPA":
                        obj.OverridePmtAmount = (double)value;
                        break;
                    case "ODORPRP":
                        obj.OverridePmtRetainagetoPay = (double)value;
                        break;
                    case "ODORDSC":
                        obj.OverridePmtDiscounttoApply = (double)value;
                        break;
                    case "ODORPRH":
                        obj.OverridePmtRetainagetoHold = (double)value;
                        break;
                    case "ODORPMD":
                        obj.OverridePmtWorkrsCmpDedct = (double)value;
                        break;
                    case "ODPPS":
                        // ODPPS is stored as a double like the other amounts.
                        obj.MiscDeduction2Percent = (double)value;
                        break;
                    case "ODPTYPE":
                        // ODSTAT and ODPTYPE are the short fields of this record.
                        obj.DefaultPaymentType = (short)value;
                        break;
                    case "ODFLW":
                        obj.LienWaiverMakeFinal = (bool)value;
                        break;
                    case "ODDSTMP":
                        // The value must be a boxed DateTime; only its date part is used.
                        dtValue = (DateTime)value;
                        // Keeps the stored hour, minute and second and replaces the date, so
                        // ODDSTMP and ODTSTMP can be set in either order. Milliseconds are dropped
                        // and Kind becomes Unspecified.
                        obj.DateTimeStamp = new DateTime(dtValue.Year, dtValue.Month, dtValue.Day, obj.DateTimeStamp.Hour, obj.DateTimeStamp.Minute, obj.DateTimeStamp.Second);
                        break;
                    case "ODTSTMP":
                        // The value must be a boxed DateTime; only its time part is used.
                        dtValue = (DateTime)value;
                        // Keeps the stored date and takes the time: a stored stamp at 00:00:00
                        // plus a value whose time is 09:05:30 becomes the same date at 09:05:30,
                        // whatever date the value carries.
                        obj.DateTimeStamp = new DateTime(obj.DateTimeStamp.Year, obj.DateTimeStamp.Month, obj.DateTimeStamp.Day, dtValue.Hour, dtValue.Minute, dtValue.Second);
                        break;
                }
            }
        }

        /// <summary>
        /// Retrieves the value of the specified field on the model object.
        /// </summary>
        /// <param name="dataObject">The IOpenDistribution that should be updated.</param>
        /// <param name="fieldName">The name of the field to retrieve.</param>
        /// <returns>The value of the requested field.</returns>
        public System.Object GetField(object dataObject, string fieldName)
        {
            // Returns null when dataObject is not an IOpenDistribution or when fieldName matches
            // no case.
            IOpenDistribution obj = dataObject as IOpenDistribution;
            object result = null;
            if (obj != null)
            {
                switch (fieldName)
                {
                    case "ODVND":
                        result = obj.Vendor;
                        break;
                    case "ODINV":
                        result = obj.Invoice;
                        break;
                    case "ODDSEQ":
                        // The value is boxed as the property's own type, ushort here, so it
                        // round-trips through SetField's unboxing cast.
                        result = obj.DistSequence;
                        break;
                    case "ODDESC":
                        result = obj.Description;
                        break;
                    case "ODSTAT":
                        result = obj.Status;
                        break;
                    case "ODAMT":
                        result = obj.DistributionAmount;
                        break;
                    case "ODJCJOB":
                        result = obj.Job;
                        break;
                    case "ODJCEXT":
                        result = obj.Extra;
                        break;
                    case "ODJCPHS":
                        result = obj.CostCode;
                        break;
                    case "ODJCCAT":
                        result = obj.Category;
                        break;
                    case "ODJCSUB":
                        result = obj.Commitment;
                        break;
                    case "ODJCLIN":
                        result = obj.CommitmentLineItem;
                        break;
                    case "ODJCDRW":
                        result = obj.Draw;
                        break;
                    case "ODEQID":
                        result = obj.Equipment;
                        break;
                    case "ODEQMEM":
                        result = obj.MemoCostCode;
                        break;
                    case "ODBANK":
                        result = obj.BankAccount;
                        break;
                    case "ODJNAME":
                        result = obj.JointPayee;
                        break;
                    case "OD2VID":
                        result = obj.SecondaryVendorId;
                        break;
                    case "ODALLOC":
                        result = obj.AllocationName;
                        break;
                    case "ODHOLD":
                        result = obj.OnHoldStatus;
                        break;
                    case "ODCPILW":
                        result = obj.PostCondLienWaiverId;
                        break;
                    case "ODUPILW":
                        result = obj.PostUncondLienWaiverId;
                        break;
                    case "ODCSPLW":
                        result = obj.SelectCondLienWaiverId;
                        break;
                    case "ODUSPLW":
                        result = obj.SelectUncondLienWaiverId;
                        break;
                    case "ODINCLD":
                        result = obj.IncludedForPayment;
                        break;
                    case "ODPAMT":
                        result = obj.PaymentAmount;
                        break;
                    case "ODPRETP":
                        result = obj.PaymentRetainagetoPay;
                        break;
                    case "ODPDSC":
                        result = obj.PaymentDisctoApply;
                        break;
                    case "ODPRETH":
                        result = obj.PaymentRetainagetoHold;
                        break;
                    case "ODPMDED":
                        result = obj.PaymentWorkersCompDeduct;
                        break;
                    case "ODCORLW":
                        result = obj.OverrideCondLienWaiverId;
                        break;
                    case "ODUORLW":
                        result = obj.OverrideUncondLienWaiverId;
                        break;
                    case "ODORINC":
                        result = obj.OverrideIncludedforPmt;
                        break;
                    case "ODORPA":
                        result = obj.OverridePmtAmount;
                        break;
                    case "ODORPRP":
                        result = obj.OverridePmtRetainagetoPay;
                        break;
                    case "ODORDSC":
                        result = obj.OverridePmtDiscounttoApply;
                        break;
                    case "ODORPRH":
                        result = obj.OverridePmtRetainagetoHold;
                        break;
                    case "ODORPMD":
                        result = obj.OverridePmtWorkrsCmpDedct;
                        break;
                    case "ODPPS":
                        result = obj.MiscDeduction2Percent;
                        break;
                    case "ODPTYPE":
                        result = obj.DefaultPaymentType;
                        break;
                    case "ODFLW":
                        result = obj.LienWaiverMakeFinal;
                        break;
                    case "ODDSTMP":
                        // Both ODDSTMP and ODTSTMP return the full DateTimeStamp, date and time
                        // together.
                        result = obj.DateTimeStamp;
                        break;
                    case "ODTSTMP":
                        result = obj.DateTimeStamp;
                        break;
                }
            }
            // Still null if no case above matched.
            return result;
        }
    }
}
