namespace Sage.CRE300.Accounting.DAL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE;


    /// <summary>
    /// LienWaiverQuickReceiveDataMapper
    /// </summary>
    public class LienWaiverQuickReceiveDataMapper : IDataMapper
    {

        /// <summary>
        /// Called to notify the object that the data load process is about to begin.
        /// </summary>
        /// <param name="dataObject">The instance of the ILienWaiverQuickReceive that is being loaded with data.</param>
        public void BeginLoadData(object dataObject)
        {
            INotifyLoadData notify = dataObject as INotifyLoadData;
            if (notify != null)
            {
                notify.BeginLoadData();
            }
        }

        /// <summary>
        /// Called to notify the object that the data load process has been completed.
        /// </summary>
        /// <param name="dataObject">The instance of the ILienWaiverQuickReceive that is being loaded with data.</param>
        public void EndLoadData(object dataObject)
        {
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
            // Every name here has a matching case in SetField and GetField.
            return new List<string>( new string[] {
                                         "QRID",
                                         "QRVND",
                                         "QR2VID",
                                         "QR2VPNM",
                                         "QRTYPE",
                                         "QRLEVEL",
                                         "QRJOB",
                                         "QRCOMM",
                                         "QRINV",
                                         "QRLWAMT",
                                         "QRIAMT",
                                         "QRDTISS",
                                         "QRTHRUD",
                                         "QRRCVD",
                                         "QRDTRCV",
                                         "QRRECBY",
                                         "QROSTMP",
                                         "QRDSTMP",
                                         "QRTSTMP"} );
        }

        /// <summary>
        /// Retrieves the supported key fields based on the key number.
        /// </summary>
        /// <param name="keyNum">The number identifying the desired set of key fields.</param>
        /// <returns>An IEnumerable of String representing the key fields.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();
            // Key 54 is vendor plus invoice with no QRID at the end, so unlike key 0 it does not
            // by itself guarantee one record per key value.
            switch (keyNum)
            {
                case 0:
                    keys.Add("QRID");
                    break;
                case 54:
                    keys.Add("QRVND");
                    keys.Add("QRINV");
                    break;
                default:
                    // Only key numbers 0 and 54 are supported; any other number throws.
                    throw new NotImplementedException();
            }
            return keys;
        }

        /// <summary>
        /// Sets the specified field on the model object to the provided value.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverQuickReceive that should be updated.</param>
        /// <param name="fieldName">The name of the field to update.</param>
        /// <param name="value">The new value for the field.</param>
        public void SetField(object dataObject, string fieldName, object value)
        {
            ILienWaiverQuickReceive obj = dataObject as ILienWaiverQuickReceive;
            // A data object that is not an ILienWaiverQuickReceive, or an unknown field name, is
            // ignored without error.
            if (obj != null)
            {
                switch (fieldName)
                {
                    case "QRID":
                        // Casts are unboxing conversions, so the value must arrive as exactly this
                        // type; DBNull or a different numeric type throws here.
                        obj.LWQuickReceiveId = (double)value;
                        break;
                    case "QRVND":
                        obj.PrimaryVendor = (string)value;
                        break;
                    case "QR2VID":
                        obj.SecondaryVendorId = (double)value;
                        break;
                    case "QR2VPNM":
                        obj.SecondaryVendorRelationship = (string)value;
                        break;
                    case "QRTYPE":
                        obj.LienWaiverType = (short)value;
                        break;
                    case "QRLEVEL":
                        obj.VendorLevel = (short)value;
                        break;
                    case "QRJOB":
                        obj.Job = (string)value;
                        break;
                    case "QRCOMM":
                        obj.Commitment = (string)value;
                        break;
                    case "QRINV":
                        obj.Invoice = (string)value;
                        break;
                    case "QRLWAMT":
                        obj.LienWaiverAmount = (double)value;
                        break;
                    case "QRIAMT":
                        obj.InvoiceAmount = (double)value;
                        break;
                    case "QRDTISS":
                        // Only the three nullable date fields accept DBNull; a null reference here
                        // would throw on GetType before the check.
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            obj.DateIssued = null;
                        }
                        else
                        {
                            obj.DateIssued = (DateTime?)value;
                        }
                        break;
                    case "QRTHRUD":
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            obj.ThroughDate = null;
                        }
                        else
                        {
                            obj.ThroughDate = (DateTime?)value;
                        }
                        break;
                    case "QRRCVD":
                        obj.Received = (bool)value;
                        break;
                    case "QRDTRCV":
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            obj.DateReceived = null;
                        }
                        else
                        {
                            obj.DateReceived = (DateTime?)value;
                        }
                        break;
                    case "QRRECBY":
                        obj.ReceivedBy = (string)value;
                        break;
                    case "QROSTMP":
                        obj.OperatorStamp = (string)value;
                        break;
                    case "QRDSTMP":
                        // Keeps the time already stored and replaces only the date, so QRDSTMP and
                        // QRTSTMP can be loaded in either order.
                        DateTime dateValue = (DateTime)value;
                        obj.DateTimeStamp = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day, obj.DateTimeStamp.Hour, obj.DateTimeStamp.Minute, obj.DateTimeStamp.Second);
                        break;
                    case "QRTSTMP":
                        DateTime timeValue = (DateTime)value;
                        obj.DateTimeStamp = new DateTime(obj.DateTimeStamp.Year, obj.DateTimeStamp.Month, obj.DateTimeStamp.Day, timeValue.Hour, timeValue.Minute, timeValue.Second);
                        break;
                }
            }
        }

        /// <summary>
        /// Retrieves the value of the specified field on the model object.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverQuickReceive that should be updated.</param>
        /// <param name="fieldName">The name of the field to retrieve.</param>
        /// <returns>The value of the requested field.</returns>
        public System.Object GetField(object dataObject, string fieldName)
        {
            ILienWaiverQuickReceive obj = dataObject as ILienWaiverQuickReceive;
            object result = null;
            if (obj != null)
            {
                // Unknown field names fall through and return null.
                switch (fieldName)
                {
                    case "QRID":
                        result = obj.LWQuickReceiveId;
                        break;
                    case "QRVND":
                        result = obj.PrimaryVendor;
                        break;
                    case "QR2VID":
                        result = obj.SecondaryVendorId;
                        break;
                    case "QR2VPNM":
                        result = obj.SecondaryVendorRelationship;
                        break;
                    case "QRTYPE":
                        result = obj.LienWaiverType;
                        break;
                    case "QRLEVEL":
                        result = obj.VendorLevel;
                        break;
                    case "QRJOB":
                        result = obj.Job;
                        break;
                    case "QRCOMM":
                        result = obj.Commitment;
                        break;
                    case "QRINV":
                        result = obj.Invoice;
                        break;
                    case "QRLWAMT":
                        result = obj.LienWaiverAmount;
                        break;
                    case "QRIAMT":
                        result = obj.InvoiceAmount;
                        break;
                    case "QRDTISS":
                        result = obj.DateIssued;
                        break;
                    case "QRTHRUD":
                        result = obj.ThroughDate;
                        break;
                    case "QRRCVD":
                        result = obj.Received;
                        break;
                    case "QRDTRCV":
                        result = obj.DateReceived;
                        break;
                    case "QRRECBY":
                        result = obj.ReceivedBy;
                        break;
                    case "QROSTMP":
                        result = obj.OperatorStamp;
                        break;
                    case "QRDSTMP":
                        // Both stamp fields return the whole DateTimeStamp, so the caller takes
                        // the date or time part it needs.
                        result = obj.DateTimeStamp;
                        break;
                    case "QRTSTMP":
                        result = obj.DateTimeStamp;
                        break;
                }
            }
            return result;
        }
    }
}
