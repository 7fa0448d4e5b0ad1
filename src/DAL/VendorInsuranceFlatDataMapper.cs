/*
 * Translates between named vendor insurance fields and the properties of an IVendorInsuranceFlat
 * object, in both directions. GetFields lists every field name the mapper handles, and
 * GetKeyFields gives the names that form key 0. SetField copies one stored value into the object
 * and GetField reads one back out; both are driven by the same field names and match them
 * case-sensitively. BeginLoadData and EndLoadData pass load start and end through to objects that
 * implement INotifyLoadData. The notes and links methods read or replace those two values on the
 * same object. Each method checks the object's type first and does nothing, or returns a default,
 * when it does not match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Holds no state of its own, so one instance can serve any number of data objects; everything
    /// it reads or writes lives on the object passed into each call.
    /// </summary>
    public class VendorInsuranceFlatDataMapper : IDataMapper, IDataMapperNotesAndAttachments
    {

        /// <summary>
        /// Signals to the data object that data load operations are beginning.
        /// </summary>
        /// <param name="dataObject"></param>
        /// <remarks>Calls <see cref="INotifyLoadData.BeginLoadData"/> on the data object.</remarks>
        public void BeginLoadData(object dataObject) {
            // The "as" cast returns null instead of throwing, so an object that does not implement
            // INotifyLoadData is simply not told that loading has begun.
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
            // Mirrors BeginLoadData. An object without INotifyLoadData gets no end signal, and
            // nothing here checks that a begin signal came first.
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
            // Builds a new list on each call, so callers may change the returned list without
            // affecting later calls. It holds 60 names: the vendor, type and lien waiver flag, six
            // coverage groups of nine fields each, the company id, and the date and time stamp
            // fields. Any name added here also needs a matching case in SetField and GetField, or
            // it will be silently ignored in both directions.
            List<string> list = new List<string>();

            // VENDOR is also the only field in key 0, as returned by GetKeyFields.
            list.Add("VENDOR");
            list.Add("VTYPE");
            list.Add("VUSELW");
            // Each coverage group (general liability, auto, workers' comp, umbrella, and the two
            // miscellaneous groups) has the same nine roles in the same order: proof required
            // flag, required per commitment flag, company, policy number, received date, override
            // flag, effective date, expiration date and limit. The codes do not follow one
            // spelling pattern (VGLIRD, VWCRD, VUOVRD, VM2IRPC), so new entries must copy the
            // exact stored names.
            list.Add("VGLIPR");
            list.Add("VGLRPC");
            list.Add("VGLICMP");
            list.Add("VGLIPOL");
            list.Add("VGLIRD");
            list.Add("VGLOVRD");
            list.Add("VGLIEFF");
            list.Add("VGLIEXP");
            list.Add("VGLILIM");
            list.Add("VAIPR");
            list.Add("VAIRPC");
            list.Add("VAICMP");
            list.Add("VAIPOL");
            list.Add("VAIRD");
            list.Add("VAIOVRD");
            list.Add("VAIEFF");
            list.Add("VAIEXP");
            list.Add("VAILIM");
            list.Add("VWCIPR");
            list.Add("VWCRPC");
            list.Add("VWCICMP");
            list.Add("VWCIPOL");
            list.Add("VWCRD");
            list.Add("VWCOVRD");
            list.Add("VWCIEFF");
            list.Add("VWCIEXP");
            list.Add("VWCILIM");
            list.Add("VUIPR");
            list.Add("VUIRPC");
            list.Add("VUICMP");
            list.Add("VUIPOL");
            list.Add("VUIRD");
            list.Add("VUOVRD");
            list.Add("VUIEFF");
            list.Add("VUIEXP");
            list.Add("VUILIM");
            // The two stamp fields come between the umbrella and first miscellaneous groups. Both
            // feed a single DateTimeStamp property in SetField.
            list.Add("VCOMPID");
            list.Add("VDSTMP");
            list.Add("VTSTMP");
            // The second miscellaneous group spells its per-commitment flag VM2IRPC, while the
            // first uses VM1RPC; SetField and GetField match these exact spellings.
            list.Add("VM1IPR");
            list.Add("VM1RPC");
            list.Add("VM1ICMP");
            list.Add("VM1IPOL");
            list.Add("VM1RD");
            list.Add("VM1OVRD");
            list.Add("VM1IEFF");
            list.Add("VM1IEXP");
            list.Add("VM1ILIM");
            list.Add("VM2IPR");
            list.Add("VM2IRPC");
            list.Add("VM2ICMP");
            list.Add("VM2IPOL");
            list.Add("VM2IRD");
            list.Add("VM2OVRD");
            list.Add("VM2IEFF");
            list.Add("VM2IEXP");
            list.Add("VM2ILIM"); 
            return list;
        }

        /// <summary>
        /// This method is used to identify the key fields for this specific type of data object.
        /// </summary>
        /// <param name="keyNum">The key number.</param>
        /// <returns>A list of field names that uniquely identify
        /// a specific record.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum) {
            // A fresh list is built on each call. Key 0 is the vendor alone, so one vendor id
            // identifies one record.
            List<string> keyFields = new List<string>();
            switch (keyNum) {
                case 0:
                    keyFields.Add("VENDOR");
                    break;
                // Any key number other than 0 throws, so callers must not ask this mapper for
                // alternate keys.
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
            // Uses a safe cast, so an object of the wrong type leaves the call as a silent no-op
            // rather than an exception.
            IVendorInsuranceFlat vendorInsuranceFlat = dataObject as IVendorInsuranceFlat;

            if (vendorInsuranceFlat != null) {
                // The switch matches names exactly and has no default branch, so an unknown or
                // differently cased field name is ignored and the object is left unchanged.
                switch (fieldName) {
                    case "VENDOR":
                        // The casts here are unboxing casts, so the boxed value must already be of
                        // exactly the target type. A string field needs a string (null is
                        // accepted), and DBNull for a non-date field throws InvalidCastException.
                        vendorInsuranceFlat.Vendor = (string)(value);
                        break;
                    case "VTYPE":
                        // VTYPE must arrive boxed as a short. A boxed int of the same number still
                        // fails, because unboxing does not widen or narrow.
                        vendorInsuranceFlat.Type = (short)(value);
                        break;
                    case "VUSELW":
                        vendorInsuranceFlat.ReceivesLienWaiver = (bool)(value);
                        break;
                    case "VGLIPR":
                        // Flag fields unbox straight to bool, so a null or DBNull value throws
                        // instead of meaning false.
                        vendorInsuranceFlat.GenLiabInsProofReq = (bool)(value);
                        break;
                    case "VGLRPC":
                        vendorInsuranceFlat.GenLiabInsReqPerCommitment = (bool)(value);
                        break;
                    case "VGLICMP":
                        vendorInsuranceFlat.GLInsCompany = (string)(value);
                        break;
                    case "VGLIPOL":
                        vendorInsuranceFlat.GLInsPolicyNumber = (string)(value);
                        break;
                    case "VGLIRD":
                        // For the nullable date fields, DBNull becomes a null DateTime? and any
                        // other value must be a boxed DateTime. The GetType call means value
                        // itself must not be null, or it throws NullReferenceException. The same
                        // pattern is used for every received, effective and expiration date in all
                        // six groups.
                        vendorInsuranceFlat.GenLiabInsReceivedDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VGLOVRD":
                        vendorInsuranceFlat.GenLiabInsOverride = (bool)(value);
                        break;
                    case "VGLIEFF":
                        vendorInsuranceFlat.GLInsEffectiveDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VGLIEXP":
                        vendorInsuranceFlat.GLInsExpirationDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VGLILIM":
                        // Limits are stored as double, so the value must be a boxed double. A
                        // boxed decimal or int of the same amount fails to unbox.
                        vendorInsuranceFlat.GLInsLimit = (double)(value);
                        break;
                    case "VAIPR":
                        vendorInsuranceFlat.AutoInsProofReq = (bool)(value);
                        break;
                    case "VAIRPC":
                        vendorInsuranceFlat.AutoInsRequirePerCommitment = (bool)(value);
                        break;
                    case "VAICMP":
                        vendorInsuranceFlat.AutoInsCompany = (string)(value);
                        break;
                    case "VAIPOL":
                        vendorInsuranceFlat.AutoInsPolicyNum = (string)(value);
                        break;
                    case "VAIRD":
                        vendorInsuranceFlat.AutoInsReceivedDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VAIOVRD":
                        vendorInsuranceFlat.AutoInsOverride = (bool)(value);
                        break;
                    case "VAIEFF":
                        vendorInsuranceFlat.AutoInsEffectDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VAIEXP":
                        vendorInsuranceFlat.AutoInsExpirDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VAILIM":
                        vendorInsuranceFlat.AutoInsLimit = (double)(value);
                        break;
                    case "VWCIPR":
                        vendorInsuranceFlat.WorkCompInsProofReq = (bool)(value);
                        break;
                    case "VWCRPC":
                        vendorInsuranceFlat.WorkCompRequirePerCommitment = (bool)(value);
                        break;
                    case "VWCICMP":
                        // The property name is spelled WorkCompInsCmpany, and it has to match the
                        // interface exactly.
                        vendorInsuranceFlat.WorkCompInsCmpany = (string)(value);
                        break;
                    case "VWCIPOL":
                        vendorInsuranceFlat.WorkCompPolicyNum = (string)(value);
                        break;
                    case "VWCRD":
                        vendorInsuranceFlat.WorkCompInsReceivedDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VWCOVRD":
                        vendorInsuranceFlat.WorkCompInsOverride = (bool)(value);
                        break;
                    case "VWCIEFF":
                        vendorInsuranceFlat.WorkCompEffectDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VWCIEXP":
                        vendorInsuranceFlat.WorkCompExpirDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VWCILIM":
                        vendorInsuranceFlat.WorkCompInsLimit = (double)(value);
                        break;
                    case "VUIPR":
                        vendorInsuranceFlat.UmbrellaInsProofReq = (bool)(value);
                        break;
                    case "VUIRPC":
                        vendorInsuranceFlat.UmbRequirePerCommitment = (bool)(value);
                        break;
                    case "VUICMP":
                        vendorInsuranceFlat.UmbrellaInsCompany = (string)(value);
                        break;
                    case "VUIPOL":
                        vendorInsuranceFlat.UmbInsPolicyNum = (string)(value);
                        break;
                    case "VUIRD":
                        vendorInsuranceFlat.UmbInsReceivedDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VUOVRD":
                        vendorInsuranceFlat.UmbrellaInsOverride = (bool)(value);
                        break;
                    case "VUIEFF":
                        vendorInsuranceFlat.UmbInsEffectiveDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VUIEXP":
                        vendorInsuranceFlat.UmbInsExpirDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VUILIM":
                        vendorInsuranceFlat.UmbrellaInsLimit = (double)(value);
                        break;
                    case "VCOMPID":
                        // The company id is a plain string with no DBNull handling, unlike the
                        // nullable dates.
                        vendorInsuranceFlat.ABCompanyID = (string)(value);
                        break;
                    case "VM1IPR":
                        vendorInsuranceFlat.Miscellanes1InsPrfReq = (bool)(value);
                        break;
                    case "VM1RPC":
                        vendorInsuranceFlat.Misclln1InsReqperCmp = (bool)(value);
                        break;
                    case "VM1ICMP":
                        vendorInsuranceFlat.Miscellaneous1InsCmpny = (string)(value);
                        break;
                    case "VM1IPOL":
                        vendorInsuranceFlat.Miscellns1InsPolcyNum = (string)(value);
                        break;
                    case "VM1RD":
                        vendorInsuranceFlat.Miscellans1InsRecvdDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VM1OVRD":
                        vendorInsuranceFlat.Miscellaneous1InsOvrrd = (bool)(value);
                        break;
                    case "VM1IEFF":
                        vendorInsuranceFlat.Miscellns1InsEffctvDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VM1IEXP":
                        vendorInsuranceFlat.Miscellanes1InsExprDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VM1ILIM":
                        vendorInsuranceFlat.Miscellaneous1InsLimit = (double)(value);
                        break;
                    case "VM2IPR":
                        vendorInsuranceFlat.Miscellanes2InsPrfReq = (bool)(value);
                        break;
                    case "VM2IRPC":
                        vendorInsuranceFlat.Misclln2InsReqperCmp = (bool)(value);
                        break;
                    case "VM2ICMP":
                        vendorInsuranceFlat.Miscellaneous2InsCmpny = (string)(value);
                        break;
                    case "VM2IPOL":
                        vendorInsuranceFlat.Miscellns2InsPolcyNum = (string)(value);
                        break;
                    case "VM2IRD":
                        vendorInsuranceFlat.Miscellans2InsRecvdDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VM2OVRD":
                        vendorInsuranceFlat.Miscellaneous2InsOvrrd = (bool)(value);
                        break;
                    case "VM2IEFF":
                        vendorInsuranceFlat.Miscellns2InsEffctvDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VM2IEXP":
                        vendorInsuranceFlat.Miscellanes2InsExprDt = value.GetType() == typeof(DBNull) ? (DateTime?)null : (DateTime?)(value);
                        break;
                    case "VM2ILIM":
                        vendorInsuranceFlat.Miscellaneous2InsLimit = (double)(value);
                        break;
                    case "VDSTMP":
                        // VDSTMP supplies only the calendar day. Hour, minute and second are kept
                        // from the object's current DateTimeStamp, so VDSTMP and VTSTMP can be
                        // applied in either order and still give one combined stamp. For example,
                        // a current stamp with time 14:30:05 keeps 14:30:05 under the new day.
                        // Milliseconds are dropped, and the rebuilt value has
                        // DateTimeKind.Unspecified.
                        DateTime dateValue = (DateTime)value;
                        vendorInsuranceFlat.DateTimeStamp = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day, vendorInsuranceFlat.DateTimeStamp.Hour, vendorInsuranceFlat.DateTimeStamp.Minute, vendorInsuranceFlat.DateTimeStamp.Second);
                        break;
                    case "VTSTMP":
                        // VTSTMP supplies only the time of day, down to whole seconds, and keeps
                        // the year, month and day already on DateTimeStamp. Applied before VDSTMP,
                        // it sits on whatever date the object held before loading until VDSTMP
                        // replaces the date.
                        DateTime timeValue = (DateTime)value;
                        vendorInsuranceFlat.DateTimeStamp = new DateTime(vendorInsuranceFlat.DateTimeStamp.Year, vendorInsuranceFlat.DateTimeStamp.Month, vendorInsuranceFlat.DateTimeStamp.Day, timeValue.Hour, timeValue.Minute, timeValue.Second);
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
            // Reverses SetField: it returns the property value boxed as an object, under the same
            // field names.
            IVendorInsuranceFlat vendorInsuranceFlat = dataObject as IVendorInsuranceFlat;
            // Stays null when the object is not an IVendorInsuranceFlat or the field name matches
            // no case, so a null result does not by itself mean the field was empty.
            object toReturn = null;

            if (vendorInsuranceFlat != null) {
                switch (fieldName) {
                    case "VENDOR":
                        toReturn = vendorInsuranceFlat.Vendor;
                        break;
                    case "VTYPE":
                        toReturn = vendorInsuranceFlat.Type;
                        break;
                    case "VUSELW":
                        toReturn = vendorInsuranceFlat.ReceivesLienWaiver;
                        break;
                    case "VGLIPR":
                        toReturn = vendorInsuranceFlat.GenLiabInsProofReq;
                        break;
                    case "VGLRPC":
                        toReturn = vendorInsuranceFlat.GenLiabInsReqPerCommitment;
                        break;
                    case "VGLICMP":
                        toReturn = vendorInsuranceFlat.GLInsCompany;
                        break;
                    case "VGLIPOL":
                        toReturn = vendorInsuranceFlat.GLInsPolicyNumber;
                        break;
                    case "VGLIRD":
                        // Boxing a DateTime? that has no value gives a plain null, not DBNull. So
                        // a date read in as DBNull comes back out of GetField as null, and any
                        // code that writes it back must handle null itself.
                        toReturn = vendorInsuranceFlat.GenLiabInsReceivedDt;
                        break;
                    case "VGLOVRD":
                        toReturn = vendorInsuranceFlat.GenLiabInsOverride;
                        break;
                    case "VGLIEFF":
                        toReturn = vendorInsuranceFlat.GLInsEffectiveDt;
                        break;
                    case "VGLIEXP":
                        toReturn = vendorInsuranceFlat.GLInsExpirationDt;
                        break;
                    case "VGLILIM":
                        // Returns the boxed double unchanged; no rounding or range check is
                        // applied to limits on the way out.
                        toReturn = vendorInsuranceFlat.GLInsLimit;
                        break;
                    case "VAIPR":
                        toReturn = vendorInsuranceFlat.AutoInsProofReq;
                        break;
                    case "VAIRPC":
                        toReturn = vendorInsuranceFlat.AutoInsRequirePerCommitment;
                        break;
                    case "VAICMP":
                        toReturn = vendorInsuranceFlat.AutoInsCompany;
                        break;
                    case "VAIPOL":
                        toReturn = vendorInsuranceFlat.AutoInsPolicyNum;
                        break;
                    case "VAIRD":
                        toReturn = vendorInsuranceFlat.AutoInsReceivedDt;
                        break;
                    case "VAIOVRD":
                        toReturn = vendorInsuranceFlat.AutoInsOverride;
                        break;
                    case "VAIEFF":
                        toReturn = vendorInsuranceFlat.AutoInsEffectDt;
                        break;
                    case "VAIEXP":
                        toReturn = vendorInsuranceFlat.AutoInsExpirDt;
                        break;
                    case "VAILIM":
                        toReturn = vendorInsuranceFlat.AutoInsLimit;
                        break;
                    case "VWCIPR":
                        toReturn = vendorInsuranceFlat.WorkCompInsProofReq;
                        break;
                    case "VWCRPC":
                        toReturn = vendorInsuranceFlat.WorkCompRequirePerCommitment;
                        break;
                    case "VWCICMP":
                        toReturn = vendorInsuranceFlat.WorkCompInsCmpany;
                        break;
                    case "VWCIPOL":
                        toReturn = vendorInsuranceFlat.WorkCompPolicyNum;
                        break;
                    case "VWCRD":
                        toReturn = vendorInsuranceFlat.WorkCompInsReceivedDt;
                        break;
                    case "VWCOVRD":
                        toReturn = vendorInsuranceFlat.WorkCompInsOverride;
                        break;
                    case "VWCIEFF":
                        toReturn = vendorInsuranceFlat.WorkCompEffectDt;
                        break;
                    case "VWCIEXP":
                        toReturn = vendorInsuranceFlat.WorkCompExpirDt;
                        break;
                    case "VWCILIM":
                        toReturn = vendorInsuranceFlat.WorkCompInsLimit;
                        break;
                    case "VUIPR":
                        toReturn = vendorInsuranceFlat.UmbrellaInsProofReq;
                        break;
                    case "VUIRPC":
                        toReturn = vendorInsuranceFlat.UmbRequirePerCommitment;
                        break;
                    case "VUICMP":
                        toReturn = vendorInsuranceFlat.UmbrellaInsCompany;
                        break;
                    case "VUIPOL":
                        toReturn = vendorInsuranceFlat.UmbInsPolicyNum;
                        break;
                    case "VUIRD":
                        toReturn = vendorInsuranceFlat.UmbInsReceivedDt;
                        break;
                    case "VUOVRD":
                        toReturn = vendorInsuranceFlat.UmbrellaInsOverride;
                        break;
                    case "VUIEFF":
                        toReturn = vendorInsuranceFlat.UmbInsEffectiveDt;
                        break;
                    case "VUIEXP":
                        toReturn = vendorInsuranceFlat.UmbInsExpirDt;
                        break;
                    case "VUILIM":
                        toReturn = vendorInsuranceFlat.UmbrellaInsLimit;
                        break;
                    case "VCOMPID":
                        toReturn = vendorInsuranceFlat.ABCompanyID;
                        break;
                    case "VDSTMP":
                        // Both VDSTMP and VTSTMP return the same full DateTimeStamp, holding both
                        // date and time. Whatever stores the value is left to take the part that
                        // belongs to each field.
                        toReturn = vendorInsuranceFlat.DateTimeStamp;
                        break;
                    case "VTSTMP":
                        toReturn = vendorInsuranceFlat.DateTimeStamp;
                        break;
                    case "VM1IPR":
                        toReturn = vendorInsuranceFlat.Miscellanes1InsPrfReq;
                        break;
                    case "VM1RPC":
                        toReturn = vendorInsuranceFlat.Misclln1InsReqperCmp;
                        break;
                    case "VM1ICMP":
                        toReturn = vendorInsuranceFlat.Miscellaneous1InsCmpny;
                        break;
                    case "VM1IPOL":
                        toReturn = vendorInsuranceFlat.Miscellns1InsPolcyNum;
                        break;
                    case "VM1RD":
                        toReturn = vendorInsuranceFlat.Miscellans1InsRecvdDt;
                        break;
                    case "VM1OVRD":
                        toReturn = vendorInsuranceFlat.Miscellaneous1InsOvrrd;
                        break;
                    case "VM1IEFF":
                        toReturn = vendorInsuranceFlat.Miscellns1InsEffctvDt;
                        break;
                    case "VM1IEXP":
                        toReturn = vendorInsuranceFlat.Miscellanes1InsExprDt;
                        break;
                    case "VM1ILIM":
                        toReturn = vendorInsuranceFlat.Miscellaneous1InsLimit;
                        break;
                    case "VM2IPR":
                        toReturn = vendorInsuranceFlat.Miscellanes2InsPrfReq;
                        break;
                    case "VM2IRPC":
                        toReturn = vendorInsuranceFlat.Misclln2InsReqperCmp;
                        break;
                    case "VM2ICMP":
                        toReturn = vendorInsuranceFlat.Miscellaneous2InsCmpny;
                        break;
                    case "VM2IPOL":
                        toReturn = vendorInsuranceFlat.Miscellns2InsPolcyNum;
                        break;
                    case "VM2IRD":
                        toReturn = vendorInsuranceFlat.Miscellans2InsRecvdDt;
                        break;
                    case "VM2OVRD":
                        toReturn = vendorInsuranceFlat.Miscellaneous2InsOvrrd;
                        break;
                    case "VM2IEFF":
                        toReturn = vendorInsuranceFlat.Miscellns2InsEffctvDt;
                        break;
                    case "VM2IEXP":
                        toReturn = vendorInsuranceFlat.Miscellanes2InsExprDt;
                        break;
                    case "VM2ILIM":
                        toReturn = vendorInsuranceFlat.Miscellaneous2InsLimit;
                        break;
                }
            }

            // Unknown names fall through to here with null, matching how SetField ignores them.
            return toReturn;
        }

        /// <summary>
        /// Reads the value of the attachments for the given data object and returns the appropriate value. 
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <returns>The value of the attachments for the given data object.</returns>
        public ArrayList GetLinks(object dataObject) {
            // Hands back the object's own Links value with no copy made here, so a caller that
            // changes the list may be changing the object's list.
            IVendorInsuranceFlat vendorInsuranceFlat = dataObject as IVendorInsuranceFlat;
            // Null is returned both when the object is the wrong type and when its Links is null;
            // the two cases cannot be told apart here.
            ArrayList toReturn = null;

            if (vendorInsuranceFlat != null) {
                toReturn = vendorInsuranceFlat.Links;
            }

            return toReturn;
        }

        /// <summary>
        /// Reads the value of the notes for the given data object and returns the appropriate value. 
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <returns>The value of the notes for the given data object.</returns>
        public string GetNotes(object dataObject) {
            // Unlike GetLinks, the default here is string.Empty rather than null, so a wrong
            // object type yields an empty string.
            IVendorInsuranceFlat vendorInsuranceFlat = dataObject as IVendorInsuranceFlat;
            // If the object matches, its Notes value replaces this default even when Notes is
            // null, so callers can still get null back.
            string toReturn = string.Empty;

            if (vendorInsuranceFlat != null) {
                toReturn = vendorInsuranceFlat.Notes;
            }

            return toReturn;
        }

        /// <summary>
        /// Update the attachments for the given data object and sets the appropriate value.
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <param name="value">The value of the attachments for the given data object.</param>
        public void SetLinks(object dataObject, ArrayList value) {
            // Assigns the given list, null included, to the object's Links. A wrong object type is
            // silently skipped.
            IVendorInsuranceFlat vendorInsuranceFlat = dataObject as IVendorInsuranceFlat;

            if (vendorInsuranceFlat != null) {
                vendorInsuranceFlat.Links = value;
            }
        }

        /// <summary>
        /// Update the notes for the given data object and sets the appropriate value.
        /// </summary>
        /// <param name="dataObject">The data object instance.</param>
        /// <param name="value">The value of the notes for the given data object.</param>
        public void SetNotes(object dataObject, string value) {
            // Assigns the notes text as given, null included. No trimming or length check happens
            // here, and a wrong object type is silently skipped.
            IVendorInsuranceFlat vendorInsuranceFlat = dataObject as IVendorInsuranceFlat;

            if (vendorInsuranceFlat != null) {
                vendorInsuranceFlat.Notes = value;
            }
        }

    }
}
