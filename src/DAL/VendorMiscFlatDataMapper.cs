using System;
using System.Collections;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps vendor miscellaneous compliance records to IVendorMiscFlat, including notes and
    /// attachments. A wrong object type is skipped without an error, as in the insurance mapper.
    /// </summary>
    public class VendorMiscFlatDataMapper : IDataMapper, IDataMapperNotesAndAttachments
    {

        /// <summary>
        /// Signals to the data object that data load operations are beginning.
        /// </summary>
        /// <param name="dataObject"></param>
        /// <remarks>Calls <see cref="INotifyLoadData.BeginLoadData"/> on the data object.</remarks>
        public void BeginLoadData(object dataObject) {
            INotifyLoadData loadData = dataObject as INotifyLoadData;
            if (loadData != null) {
                loadData.BeginLoadData();
            }
        }

        /// <summary>
        /// Signals to the data object that data load operations are complete.
        /// </summary>
        /// <param name="dataObject"></param>
        /// <remarks>Calls <see cref="INotifyLoadData.EndLoadData"/> on the data object.</remarks>
        public void EndLoadData(object dataObject) {
            INotifyLoadData loadData = dataObject as INotifyLoadData;
            if (loadData != null) {
                loadData.EndLoadData();
            }
        }

        /// <summary>
        /// Gets the fields for this specific data object type.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetFields() {
            List<string> list = new List<string>();

            // The order and spelling of these names must match the switch labels in SetField and
            // GetField.
            list.Add("VMID");
            list.Add("VMVEND");
            list.Add("VMREQD");
            list.Add("VMRECD");
            list.Add("VMRECBY");
            list.Add("VMOVRRD");
            list.Add("VMREQNJ");
            list.Add("VMREQFC");
            list.Add("VMCERTN");
            list.Add("VMDESC");
            list.Add("VMTYPE");
            list.Add("VMJUR");
            list.Add("VMEFFD");
            list.Add("VMRECDT");
            list.Add("VMEXPD");
            list.Add("VMOSTMP");
            list.Add("VMDSTMP");
            list.Add("VMTSTMP"); 
            return list;
        }

        /// <summary>
        /// This method is used to identify the key fields for this specific type of data object.
        /// </summary>
        /// <param name="keyNum">The key number.</param>
        /// <returns>A list of field names that uniquely identify
        /// a specific record.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum) {
            List<string> keyFields = new List<string>();
            // Key 0 is the VMID alone. Key 54 puts VMVEND before VMID, so records sort by vendor
            // and then by ID. Any other key number throws.
            switch (keyNum) {
                case 0:
                    keyFields.Add("VMID");
                    break;
                // Key #54 VendorForeignMiscellaneous Vendor Id
                case 54:
                    keyFields.Add("VMVEND");
                    keyFields.Add("VMID");
                    break;
                default:
                    throw new NotImplementedException();
            }
            return keyFields;
        }

        /// <summary>
        /// Sets a field value in the data object.
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <param name="fieldName">The filed name.</param>
        /// <param name="value">The value, of the field, from the database.</param>
        public void SetField(object dataObject, string fieldName, object value) {
            IVendorMiscFlat vendorMiscFlat = dataObject as IVendorMiscFlat;

            if (vendorMiscFlat != null) {
                switch (fieldName) {
                    case "VMID":
                        // VMID must arrive as a boxed double, even though it serves as the record
                        // identifier.
                        vendorMiscFlat.VMId = (double)(value);
                        break;
                    case "VMVEND":
                        vendorMiscFlat.VMVendor = (string)(value);
                        break;
                    case "VMREQD":
                        vendorMiscFlat.VMRequired = (bool)(value);
                        break;
                    case "VMRECD":
                        vendorMiscFlat.VMReceived = (bool)(value);
                        break;
                    case "VMRECBY":
                        vendorMiscFlat.VMReceivedBy = (string)(value);
                        break;
                    case "VMOVRRD":
                        vendorMiscFlat.VMOverride = (bool)(value);
                        break;
                    case "VMREQNJ":
                        vendorMiscFlat.VMRequiredOnJob = (bool)(value);
                        break;
                    case "VMREQFC":
                        vendorMiscFlat.VMRequiredForFinalCompliance = (bool)(value);
                        break;
                    case "VMCERTN":
                        vendorMiscFlat.VMCertificateNumber = (string)(value);
                        break;
                    case "VMDESC":
                        vendorMiscFlat.VMDescription = (string)(value);
                        break;
                    case "VMTYPE":
                        vendorMiscFlat.VMComplianceType = (string)(value);
                        break;
                    case "VMJUR":
                        vendorMiscFlat.VMJurisdiction = (string)(value);
                        break;
                    case "VMEFFD":
                        // Only these three dates accept DBNull. A DBNull in any other column fails
                        // its cast.
                        vendorMiscFlat.VMEffectiveDate = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VMRECDT":
                        vendorMiscFlat.VMDateReceived = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VMEXPD":
                        vendorMiscFlat.VMDateExpired = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VMOSTMP":
                        vendorMiscFlat.OperatorStamp = (string)(value);
                        break;
                    case "VMDSTMP":
                        // Keeps the time already stored and replaces only the date, so VMDSTMP and
                        // VMTSTMP can be loaded in either order. Milliseconds are not kept.
                        DateTime dateValue = (DateTime)value;
                        vendorMiscFlat.DateTimeStamp = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day, vendorMiscFlat.DateTimeStamp.Hour, vendorMiscFlat.DateTimeStamp.Minute, vendorMiscFlat.DateTimeStamp.Second);
                        break;
                    case "VMTSTMP":
                        // Keeps the date already stored and replaces only the hour, minute and
                        // second.
                        DateTime timeValue = (DateTime)value;
                        vendorMiscFlat.DateTimeStamp = new DateTime(vendorMiscFlat.DateTimeStamp.Year, vendorMiscFlat.DateTimeStamp.Month, vendorMiscFlat.DateTimeStamp.Day, timeValue.Hour, timeValue.Minute, timeValue.Second);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets a field value from the data object.
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <param name="fieldName">The filed name.</param>
        /// <returns>Value of the field.</returns>
        public object GetField(object dataObject, string fieldName) {
            IVendorMiscFlat vendorMiscFlat = dataObject as IVendorMiscFlat;
            object toReturn = null;

            if (vendorMiscFlat != null) {
                switch (fieldName) {
                    case "VMID":
                        toReturn = vendorMiscFlat.VMId;
                        break;
                    case "VMVEND":
                        toReturn = vendorMiscFlat.VMVendor;
                        break;
                    case "VMREQD":
                        toReturn = vendorMiscFlat.VMRequired;
                        break;
                    case "VMRECD":
                        toReturn = vendorMiscFlat.VMReceived;
                        break;
                    case "VMRECBY":
                        toReturn = vendorMiscFlat.VMReceivedBy;
                        break;
                    case "VMOVRRD":
                        toReturn = vendorMiscFlat.VMOverride;
                        break;
                    case "VMREQNJ":
                        toReturn = vendorMiscFlat.VMRequiredOnJob;
                        break;
                    case "VMREQFC":
                        toReturn = vendorMiscFlat.VMRequiredForFinalCompliance;
                        break;
                    case "VMCERTN":
                        toReturn = vendorMiscFlat.VMCertificateNumber;
                        break;
                    case "VMDESC":
                        toReturn = vendorMiscFlat.VMDescription;
                        break;
                    case "VMTYPE":
                        toReturn = vendorMiscFlat.VMComplianceType;
                        break;
                    case "VMJUR":
                        toReturn = vendorMiscFlat.VMJurisdiction;
                        break;
                    case "VMEFFD":
                        toReturn = vendorMiscFlat.VMEffectiveDate;
                        break;
                    case "VMRECDT":
                        toReturn = vendorMiscFlat.VMDateReceived;
                        break;
                    case "VMEXPD":
                        toReturn = vendorMiscFlat.VMDateExpired;
                        break;
                    case "VMOSTMP":
                        toReturn = vendorMiscFlat.OperatorStamp;
                        break;
                    // Both stamp columns return the same combined DateTimeStamp, and the caller
                    // takes whichever half it needs.
                    case "VMDSTMP":
                        toReturn = vendorMiscFlat.DateTimeStamp;
                        break;
                    case "VMTSTMP":
                        toReturn = vendorMiscFlat.DateTimeStamp;
                        break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Reads the value of the attachments for the given data object and returns the appropriate value. 
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <returns>The value of the attachments for the given data object.</returns>
        public ArrayList GetLinks(object dataObject) {
            IVendorMiscFlat vendorMiscFlat = dataObject as IVendorMiscFlat;
            ArrayList toReturn = null;

            if (vendorMiscFlat != null) {
                // Returns null for a non-matching object.
                toReturn = vendorMiscFlat.Links;
            }

            return toReturn;
        }

        /// <summary>
        /// Reads the value of the notes for the given data object and returns the appropriate value. 
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <returns>The value of the notes for the given data object.</returns>
        public string GetNotes(object dataObject) {
            IVendorMiscFlat vendorMiscFlat = dataObject as IVendorMiscFlat;
            // An empty string is returned only when the object is not an IVendorMiscFlat.
            string toReturn = string.Empty;

            if (vendorMiscFlat != null) {
                toReturn = vendorMiscFlat.Notes;
            }

            return toReturn;
        }

        /// <summary>
        /// Update the attachments for the given data object and sets the appropriate value.
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <param name="value">The value of the attachments for the given data object.</param>
        public void SetLinks(object dataObject, ArrayList value) {
            IVendorMiscFlat vendorMiscFlat = dataObject as IVendorMiscFlat;

            if (vendorMiscFlat != null) {
                vendorMiscFlat.Links = value;
            }
        }

        /// <summary>
        /// Update the notes for the given data object and sets the appropriate value.
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <param name="value">The value of the notes for the given data object.</param>
        public void SetNotes(object dataObject, string value) {
            IVendorMiscFlat vendorMiscFlat = dataObject as IVendorMiscFlat;

            if (vendorMiscFlat != null) {
                vendorMiscFlat.Notes = value;
            }
        }

    }
}
