/*
 * Maps named record fields to and from the properties of an object implementing
 * ILienWaiverCompliance, so a generic data layer can load and save it by field name. GetFields
 * lists the names, GetKeyFields gives the ordered field names for each key number, and SetField
 * and GetField translate single values using matching switch cases. The mapper holds no state of
 * its own: every value lives on the object passed in. The only value shared between fields is
 * DateTimeStamp, whose date part and time part are written by two separate field names. Notes and
 * links are read and written through their own four methods.
 */
namespace Sage.CRE300.Accounting.DAL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE;


    /// <summary>
    /// LienWaiverComplianceDataMapper
    /// </summary>
    public class LienWaiverComplianceDataMapper : IDataMapper, IDataMapperNotesAndAttachments
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.LienWaiverRecordNum;

        /// <summary>
        /// The keys the repository reads this record by.
        /// </summary>
        public enum Indexes
        {
            /// <summary>
            /// Each member equals the JCMasterDefs constant that GetKeyFields switches on, so
            /// passing (int)Indexes.Job_Vendor as keyNum returns the list for
            /// LienWaiverByJobVendor; changing one side without the other makes GetKeyFields throw
            /// for that index.
            /// </summary>
            Job = JCMasterDefs.LienWaiverByJob,
            Job_Vendor = JCMasterDefs.LienWaiverByJobVendor,
            Job_Received = JCMasterDefs.LienWaiverByJobReceived,
            Job_VendorReceived = JCMasterDefs.LienWaiverByJobVendorReceived,
            Job_Voided = JCMasterDefs.LienWaiverByJobVoided,
            Job_VendorVoided = JCMasterDefs.LienWaiverByJobVendorVoided,
            Vendor_JobLWType = JCMasterDefs.LienWaiverByVendorJobCommitmentType,
            SecondaryVendorId = JCMasterDefs.LienWaiverBySecondaryVendor,
            PrimaryLienWaiverId = JCMasterDefs.LienWaiverByPrimaryLienWaiverID
        }


        /// <summary>
        /// Called to notify the object that the data load process is about to begin.
        /// </summary>
        /// <param name="dataObject">The instance of the ILienWaiverCompliance that is being loaded with data.</param>
        public void BeginLoadData(object dataObject)
        {
            // The "as" cast yields null for an object that does not implement INotifyLoadData, so
            // such objects are loaded without any begin notification instead of causing an
            // exception.
            INotifyLoadData notify = dataObject as INotifyLoadData;
            if (notify != null)
            {
                notify.BeginLoadData();
            }
        }

        /// <summary>
        /// Called to notify the object that the data load process has been completed.
        /// </summary>
        /// <param name="dataObject">The instance of the ILienWaiverCompliance that is being loaded with data.</param>
        public void EndLoadData(object dataObject)
        {
            // Mirrors BeginLoadData: only objects implementing INotifyLoadData get the end
            // notification, and anything else passes through untouched.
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
            // Every one of these 30 names has a case in both SetField and GetField; a name added
            // here without those cases would be ignored on write and read back as null. A new list
            // is built on each call, so a caller that changes it does not affect later calls.
            return new List<string>( new string[] {
                                         "LWID",
                                         "LWPID",
                                         "LWVEND",
                                         "LW2VID",
                                         "LW2VPNM",
                                         "LWTYPE",
                                         "LWLEVEL",
                                         "LWJOB",
                                         "LWCOMM",
                                         "LWINV",
                                         "LWCPREF",
                                         "LWEPREF",
                                         "LWAMT",
                                         "LWIAMT",
                                         "LWDTISS",
                                         "LWTHRUD",
                                         "LWRECD",
                                         "LWVOID",
                                         "LWRECDT",
                                         "LWRECBY",
                                         "LWOVRRD",
                                         "LWPMTID",
                                         "LWPTYPE",
                                         "LWBANK",
                                         "LWCHECK",
                                         "LWCCID",
                                         "LWOSRC",
                                         "LWOSTMP",
                                         "LWDSTMP",
                                         "LWTSTMP"} );
        }

        /// <summary>
        /// Retrieves the supported key fields based on the key number.
        /// </summary>
        /// <param name="keyNum">The number identifying the desired set of key fields.</param>
        /// <returns>An IEnumerable of String representing the key fields.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            // A fresh list is returned each time, so callers cannot change the key definitions
            // held here.
            List<string> keys = new List<string>();
            // The case labels must be compile-time constants that differ from each other and from
            // 0, or this switch will not compile.
            switch (keyNum)
            {
                // Key 0 is the single-field key on LWID alone.
                case 0:
                    keys.Add("LWID");
                    break;
                // Names are returned in the order added, so this key starts with LWVEND then
                // LWJOB, while the JobVendorReceived and JobVendorVoided keys below start with
                // LWJOB then LWVEND; a caller building key values must follow the list as
                // returned.
                case JCMasterDefs.LienWaiverByJobVendor:
                    keys.Add("LWVEND");
                    keys.Add("LWJOB");
                    keys.Add("LWID");
                    break;
                case JCMasterDefs.LienWaiverByJob:
                    keys.Add("LWJOB");
                    keys.Add("LWID");
                    break;
                case JCMasterDefs.LienWaiverByJobReceived:
                    keys.Add("LWJOB");
                    keys.Add("LWRECD");
                    keys.Add("LWID");
                    break;
                case JCMasterDefs.LienWaiverByJobVendorReceived:
                    keys.Add("LWJOB");
                    keys.Add("LWVEND");
                    keys.Add("LWRECD");
                    keys.Add("LWID");
                    break;
                case JCMasterDefs.LienWaiverByJobVoided:
                    keys.Add("LWJOB");
                    keys.Add("LWVOID");
                    keys.Add("LWID");
                    break;
                case JCMasterDefs.LienWaiverByJobVendorVoided:
                    keys.Add("LWJOB");
                    keys.Add("LWVEND");
                    keys.Add("LWVOID");
                    keys.Add("LWID");
                    break;
                // This is the widest key, five fields, with LWCOMM and LWTYPE between the job and
                // LWID.
                case JCMasterDefs.LienWaiverByVendorJobCommitmentType:
                    keys.Add("LWVEND");
                    keys.Add("LWJOB");
                    keys.Add("LWCOMM");
                    keys.Add("LWTYPE");
                    keys.Add("LWID");
                    break;
                // Every key list after key 0 ends with LWID, following the fields it is searched
                // by.
                case JCMasterDefs.LienWaiverBySecondaryVendor:
                    keys.Add("LW2VID");
                    keys.Add("LWID");
                    break;
                case JCMasterDefs.LienWaiverByPrimaryLienWaiverID:
                    keys.Add("LWPID");
                    keys.Add("LWID");
                    break;
                // Any key number not listed here, including values outside Indexes, throws instead
                // of returning an empty list.
                default:
                    throw new NotImplementedException();
            }
            return keys;
        }

        /// <summary>
        /// Sets the specified field on the model object to the provided value.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverCompliance that should be updated.</param>
        /// <param name="fieldName">The name of the field to update.</param>
        /// <param name="value">The new value for the field.</param>
        public void SetField(object dataObject, string fieldName, object value)
        {
            // When dataObject is not an ILienWaiverCompliance nothing is set, and a field name
            // with no matching case is also silently ignored.
            ILienWaiverCompliance lienWaiver = dataObject as ILienWaiverCompliance;
            if (lienWaiver != null)
            {
                // Shared by the LWDSTMP and LWTSTMP cases, the only cases that read the current
                // property before writing it.
                DateTime dtValue;
                switch (fieldName)
                {
                    case "LWID":
                        // These are unboxing casts, so the boxed value must be exactly the named
                        // type: a boxed float or int given for LWID throws InvalidCastException
                        // rather than being converted. The same holds for each short, bool, uint
                        // and string cast below.
                        lienWaiver.LienWaiverId = (double)value;
                        break;
                    case "LWPID":
                        lienWaiver.PrimaryLienWaiverId = (double)value;
                        break;
                    case "LWVEND":
                        lienWaiver.PrimaryVendor = (string)value;
                        break;
                    case "LW2VID":
                        lienWaiver.SecondaryVendorId = (double)value;
                        break;
                    case "LW2VPNM":
                        lienWaiver.SecondaryVendorRelationship = (string)value;
                        break;
                    case "LWTYPE":
                        // LWTYPE and LWLEVEL must arrive as boxed short; a boxed int of the same
                        // number still fails the cast.
                        lienWaiver.LienWaiverType = (short)value;
                        break;
                    case "LWLEVEL":
                        lienWaiver.VendorLevel = (short)value;
                        break;
                    case "LWJOB":
                        lienWaiver.Job = (string)value;
                        break;
                    case "LWCOMM":
                        lienWaiver.Commitment = (string)value;
                        break;
                    case "LWINV":
                        lienWaiver.Invoice = (string)value;
                        break;
                    case "LWCPREF":
                        lienWaiver.CreditCardRefNum = (string)value;
                        break;
                    case "LWEPREF":
                        lienWaiver.EFTRefNum = (string)value;
                        break;
                    case "LWAMT":
                        lienWaiver.LienWaiverAmount = (double)value;
                        break;
                    case "LWIAMT":
                        lienWaiver.InvoiceAmount = (double)value;
                        break;
                    case "LWDTISS":
                        // DBNull.Value becomes a null date; any other value must be a boxed
                        // DateTime. A null reference here would throw NullReferenceException from
                        // GetType before the check is made.
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            lienWaiver.DateIssued = null;
                        }
                        else
                        {
                            lienWaiver.DateIssued = (DateTime?)value;
                        }
                        break;
                    case "LWTHRUD":
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            lienWaiver.ThroughDate = null;
                        }
                        else
                        {
                            lienWaiver.ThroughDate = (DateTime?)value;
                        }
                        break;
                    case "LWRECD":
                        // Unlike the three date fields, bool fields have no DBNull branch, so
                        // DBNull.Value here throws InvalidCastException.
                        lienWaiver.Received = (bool)value;
                        break;
                    case "LWVOID":
                        lienWaiver.Voided = (bool)value;
                        break;
                    case "LWRECDT":
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            lienWaiver.DateReceived = null;
                        }
                        else
                        {
                            lienWaiver.DateReceived = (DateTime?)value;
                        }
                        break;
                    case "LWRECBY":
                        lienWaiver.ReceivedBy = (string)value;
                        break;
                    case "LWOVRRD":
                        lienWaiver.Override = (bool)value;
                        break;
                    case "LWPMTID":
                        lienWaiver.PaymentID = (double)value;
                        break;
                    case "LWPTYPE":
                        lienWaiver.PaymentType = (short)value;
                        break;
                    case "LWBANK":
                        lienWaiver.BankAccount = (string)value;
                        break;
                    case "LWCHECK":
                        // LWCHECK is the only unsigned field in this mapper and must be a boxed
                        // uint.
                        lienWaiver.Check = (uint)value;
                        break;
                    case "LWCCID":
                        lienWaiver.CreditCardID = (double)value;
                        break;
                    case "LWOSRC":
                        lienWaiver.OriginalLWSource = (string)value;
                        break;
                    case "LWOSTMP":
                        lienWaiver.OperatorStamp = (string)value;
                        break;
                    case "LWDSTMP":
                        // Must be a boxed DateTime; DBNull is not handled for the stamp fields.
                        dtValue = (DateTime)value;
                        // Takes year, month and day from the value and keeps the hour, minute and
                        // second already on DateTimeStamp, so loading LWDSTMP and LWTSTMP in
                        // either order gives the combined stamp. Milliseconds are dropped and the
                        // Kind becomes Unspecified.
                        lienWaiver.DateTimeStamp = new DateTime(dtValue.Year, dtValue.Month, dtValue.Day, lienWaiver.DateTimeStamp.Hour, lienWaiver.DateTimeStamp.Minute, lienWaiver.DateTimeStamp.Second);
                        break;
                    case "LWTSTMP":
                        dtValue = (DateTime)value;
                        // Keeps the stored date and takes only the time: if DateTimeStamp holds
                        // some date at 00:00:00 and the value's time is 14:30:15, the result is
                        // that same date at 14:30:15, whatever date the value itself carries.
                        lienWaiver.DateTimeStamp = new DateTime(lienWaiver.DateTimeStamp.Year, lienWaiver.DateTimeStamp.Month, lienWaiver.DateTimeStamp.Day, dtValue.Hour, dtValue.Minute, dtValue.Second);
                        break;
                }
            }
        }

        /// <summary>
        /// Retrieves the value of the specified field on the model object.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverCompliance that should be updated.</param>
        /// <param name="fieldName">The name of the field to retrieve.</param>
        /// <returns>The value of the requested field.</returns>
        public System.Object GetField(object dataObject, string fieldName)
        {
            // Returns null when dataObject is not an ILienWaiverCompliance or when fieldName
            // matches no case.
            ILienWaiverCompliance lienWaiver = dataObject as ILienWaiverCompliance;
            object result = null;
            if (lienWaiver != null)
            {
                switch (fieldName)
                {
                    case "LWID":
                        // Value-type properties are boxed as their declared type, so the object
                        // returned for LWID is a boxed double and can be fed straight back to
                        // SetField.
                        result = lienWaiver.LienWaiverId;
                        break;
                    case "LWPID":
                        result = lienWaiver.PrimaryLienWaiverId;
                        break;
                    case "LWVEND":
                        result = lienWaiver.PrimaryVendor;
                        break;
                    case "LW2VID":
                        result = lienWaiver.SecondaryVendorId;
                        break;
                    case "LW2VPNM":
                        result = lienWaiver.SecondaryVendorRelationship;
                        break;
                    case "LWTYPE":
                        result = lienWaiver.LienWaiverType;
                        break;
                    case "LWLEVEL":
                        result = lienWaiver.VendorLevel;
                        break;
                    case "LWJOB":
                        result = lienWaiver.Job;
                        break;
                    case "LWCOMM":
                        result = lienWaiver.Commitment;
                        break;
                    case "LWINV":
                        result = lienWaiver.Invoice;
                        break;
                    case "LWCPREF":
                        result = lienWaiver.CreditCardRefNum;
                        break;
                    case "LWEPREF":
                        result = lienWaiver.EFTRefNum;
                        break;
                    case "LWAMT":
                        result = lienWaiver.LienWaiverAmount;
                        break;
                    case "LWIAMT":
                        result = lienWaiver.InvoiceAmount;
                        break;
                    case "LWDTISS":
                        // A null DateTime? boxes to a null reference, so an empty date reads back
                        // as null, not DBNull, and looks the same as an unknown field name.
                        result = lienWaiver.DateIssued;
                        break;
                    case "LWTHRUD":
                        result = lienWaiver.ThroughDate;
                        break;
                    case "LWRECD":
                        result = lienWaiver.Received;
                        break;
                    case "LWVOID":
                        result = lienWaiver.Voided;
                        break;
                    case "LWRECDT":
                        result = lienWaiver.DateReceived;
                        break;
                    case "LWRECBY":
                        result = lienWaiver.ReceivedBy;
                        break;
                    case "LWOVRRD":
                        result = lienWaiver.Override;
                        break;
                    case "LWPMTID":
                        result = lienWaiver.PaymentID;
                        break;
                    case "LWPTYPE":
                        result = lienWaiver.PaymentType;
                        break;
                    case "LWBANK":
                        result = lienWaiver.BankAccount;
                        break;
                    case "LWCHECK":
                        result = lienWaiver.Check;
                        break;
                    case "LWCCID":
                        result = lienWaiver.CreditCardID;
                        break;
                    case "LWOSRC":
                        result = lienWaiver.OriginalLWSource;
                        break;
                    case "LWOSTMP":
                        result = lienWaiver.OperatorStamp;
                        break;
                    case "LWDSTMP":
                        // LWDSTMP and LWTSTMP both return the whole DateTimeStamp with date and
                        // time together; neither case strips the other part.
                        result = lienWaiver.DateTimeStamp;
                        break;
                    case "LWTSTMP":
                        result = lienWaiver.DateTimeStamp;
                        break;
                }
            }
            // Holds null unless a case above assigned it.
            return result;
        }

        /// <summary>
        /// Retreives the data object's collection of linked records from a many-to-many relationship.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverCompliance whose links which should be updated.</param>
        /// <returns>The data object's updated collection of links.</returns>
        public ArrayList GetLinks(object dataObject)
        {
            // Returns whatever the Links property returns, or null for any other object type.
            ILienWaiverCompliance lienWaiver = dataObject as ILienWaiverCompliance;
            ArrayList result = null;
            if (lienWaiver != null)
            {
                result = lienWaiver.Links;
            }
            return result;
        }

        /// <summary>
        /// Retreives the data object's Notes.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverCompliance whose notes which should be updated.</param>
        /// <returns>The data object's updated notes.</returns>
        public string GetNotes(object dataObject)
        {
            ILienWaiverCompliance lienWaiver = dataObject as ILienWaiverCompliance;
            // Starts as string.Empty so a wrong object type yields an empty string, while a
            // matching object's Notes is returned as is, even if null.
            string result = string.Empty;
            if (lienWaiver != null)
            {
                result = lienWaiver.Notes;
            }
            return result;
        }

        /// <summary>
        /// Sets the links for the data object.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverCompliance that should be updated.</param>
        /// <param name="value">The link value that should be updated.</param>
        public void SetLinks(object dataObject, ArrayList value)
        {
            ILienWaiverCompliance lienWaiver = dataObject as ILienWaiverCompliance;
            if (lienWaiver != null)
            {
                // The ArrayList reference is handed to the property as given; nothing happens for
                // an object of another type.
                lienWaiver.Links = value;
            }
        }

        /// <summary>
        /// Sets the notes for the data object.
        /// </summary>
        /// <param name="dataObject">The ILienWaiverCompliance that should be updated.</param>
        /// <param name="value">The note value that should be updated.</param>
        public void SetNotes(object dataObject, string value)
        {
            ILienWaiverCompliance lienWaiver = dataObject as ILienWaiverCompliance;
            if (lienWaiver != null)
            {
                // Assigns value as given, null included; objects not implementing
                // ILienWaiverCompliance are skipped.
                lienWaiver.Notes = value;
            }
        }
    }
}
