using System;
using System.Collections;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps secondary vendors on commitments to IJCSecondaryVendor, and also carries their notes
    /// and attachment links.
    /// </summary>
    public class JCSecondaryVendorDataMapper : Sage.Data.CRE.IDataMapper, Sage.Data.CRE.IDataMapperNotesAndAttachments
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.SecondaryVendorRecordNum;

        /// <summary>
        /// The keys the repository reads this record by.
        /// </summary>
        public enum Indexes
        {
            Commitment = JCMasterDefs.SecondaryVendorByCommitment,
            Vendor = JCMasterDefs.SecondaryVendorByPrimaryVendor
        }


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
            // Objects that do not implement INotifyLoadData are loaded without notification rather
            // than rejected.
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
            if (notifyLoadData != null)
                notifyLoadData.EndLoadData();
        }

        /// <summary>
        /// Provide a collection (IList) of the fields that need to be loaded.
        /// </summary>
        /// <returns>An IEnumerable of the string field names.</returns>
        public IEnumerable<string> GetFields()
        {
            // Each name here needs a matching case in both SetField and GetField, or the field is
            // silently skipped in one direction.
            return new List<string>()
            {
                "SVID",
                "SVPVID",
                "SVCOMM",
                "SVNAME",
                "SVRELNM",
                "SVABID",
                "SVCRTLW",
                "SVREQCR",
                "SVJCHKR",
                "SVAMNT",
                "SVAPVJ",
                "SVDESC",
                "SVDATE",
                "SVRELRC",
                "SVRRDT",
                "SVEMAIL",
                "SVPHONE",
                "SVMISC",
                "SVOSTMP",
                "SVDSTMP",
                "SVTSTMP",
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
            // Key 0 is the vendor id alone; keys 39 and 47 group vendors by commitment or by
            // primary vendor, each ending in the id so entries stay unique. The order of names
            // sets the key's field order.
            List<string> keyFields = new List<string>();
            switch (keyNum)
            {
                case 0:
                    keyFields.Add("SVID");
                    break;
                case JCMasterDefs.SecondaryVendorByCommitment:
                    keyFields.Add("SVCOMM");
                    keyFields.Add("SVID");
                    break;
                case JCMasterDefs.SecondaryVendorByPrimaryVendor:
                    keyFields.Add("SVPVID");
                    keyFields.Add("SVID");
                    break;
                default:
                    // Any other key number throws rather than returning an empty list.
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
            // A data object of any other type is ignored, so every field is silently dropped.
            IJCSecondaryVendor businessObject = dataObject as IJCSecondaryVendor;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "SVID":
                            // The id is held as Double, so the store must pass it boxed as Double
                            // or the cast throws.
                            businessObject.SecondaryVendorId = (Double)value;                        
                        break;
                    case "SVPVID":
                            businessObject.PrimaryVendor = (String)value;                        
                        break;
                    case "SVCOMM":
                            businessObject.Commitment = (String)value;                        
                        break;
                    case "SVNAME":
                            businessObject.SecondaryVendorName = (String)value;                        
                        break;
                    case "SVRELNM":
                            businessObject.Relationship = (String)value;                        
                        break;
                    case "SVABID":
                            businessObject.ABContactId = (String)value;                        
                        break;
                    case "SVCRTLW":
                            // Flags must arrive boxed as Boolean; a numeric 0 or 1 throws
                            // InvalidCastException.
                            businessObject.CreateLienWaivers = (Boolean)value;                        
                        break;
                    case "SVREQCR":
                            businessObject.RequireCertifiedReports = (Boolean)value;                        
                        break;
                    case "SVJCHKR":
                            businessObject.RequireJointCheck = (Boolean)value;                        
                        break;
                    case "SVAMNT":
                            businessObject.Amount = (Double)value;                        
                        break;
                    case "SVAPVJ":
                            businessObject.AmountPaidviaJoint = (Double)value;                        
                        break;
                    case "SVDESC":
                            businessObject.Description = (String)value;                        
                        break;
                    case "SVDATE":
                        // A null date column arrives as DBNull, and the cast below would throw on
                        // it, so it becomes a null date first; a plain null value would throw on
                        // GetType.
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            businessObject.Date = null;                            
                        }
                        else
                        {
                            businessObject.Date = (Nullable<DateTime>)value;                            
                        }                 
                   
                        break;
                    case "SVRELRC":
                            businessObject.ReleaseRecvd = (Boolean)value;                        
                        break;
                    case "SVRRDT":
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            businessObject.ReleaseRecvdDate = null;                            
                        }
                        else
                        {
                            businessObject.ReleaseRecvdDate = (Nullable<DateTime>)value;                            
                        }                 
                   
                        break;
                    case "SVEMAIL":
                            businessObject.EmailAddress = (String)value;                        
                        break;
                    case "SVPHONE":
                            businessObject.PhoneNumber = (String)value;                        
                        break;
                    case "SVMISC":
                            businessObject.Miscellaneous = (Boolean)value;                        
                        break;
                    case "SVOSTMP":
                            businessObject.OperatorStamp = (String)value;                        
                        break;
                    // The stamp is stored as two fields; this keeps the time already held and
                    // replaces only the date, so the two fields can arrive in either order, and
                    // only whole seconds survive.
                    case "SVDSTMP":
                        DateTime date = (DateTime)value;
                        businessObject.DateTimeStamp = new DateTime(date.Year, date.Month, date.Day, businessObject.DateTimeStamp.Hour, businessObject.DateTimeStamp.Minute, businessObject.DateTimeStamp.Second);
                        break;
                    // Keeps the date already held and replaces only the time; if this field comes
                    // first, the date is that of the default DateTime until the date field
                    // arrives.
                    case "SVTSTMP":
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
            IJCSecondaryVendor businessObject = dataObject as IJCSecondaryVendor;
            // Stays null for an unknown field name or an object of another type.
            object retVal = null;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "SVID":
                        retVal = businessObject.SecondaryVendorId;
                        break;
                    case "SVPVID":
                        retVal = businessObject.PrimaryVendor;
                        break;
                    case "SVCOMM":
                        retVal = businessObject.Commitment;
                        break;
                    case "SVNAME":
                        retVal = businessObject.SecondaryVendorName;
                        break;
                    case "SVRELNM":
                        retVal = businessObject.Relationship;
                        break;
                    case "SVABID":
                        retVal = businessObject.ABContactId;
                        break;
                    case "SVCRTLW":
                        retVal = businessObject.CreateLienWaivers;
                        break;
                    case "SVREQCR":
                        retVal = businessObject.RequireCertifiedReports;
                        break;
                    case "SVJCHKR":
                        retVal = businessObject.RequireJointCheck;
                        break;
                    case "SVAMNT":
                        retVal = businessObject.Amount;
                        break;
                    case "SVAPVJ":
                        retVal = businessObject.AmountPaidviaJoint;
                        break;
                    case "SVDESC":
                        retVal = businessObject.Description;
                        break;
                    case "SVDATE":
                        retVal = businessObject.Date;
                        break;
                    case "SVRELRC":
                        retVal = businessObject.ReleaseRecvd;
                        break;
                    case "SVRRDT":
                        retVal = businessObject.ReleaseRecvdDate;
                        break;
                    case "SVEMAIL":
                        retVal = businessObject.EmailAddress;
                        break;
                    case "SVPHONE":
                        retVal = businessObject.PhoneNumber;
                        break;
                    case "SVMISC":
                        retVal = businessObject.Miscellaneous;
                        break;
                    case "SVOSTMP":
                        retVal = businessObject.OperatorStamp;
                        break;
                    // Both stamp fields return the whole DateTime; the store is left to take the
                    // part it needs.
                    case "SVDSTMP":
                        retVal = businessObject.DateTimeStamp;
                        break;
                    case "SVTSTMP":
                        retVal = businessObject.DateTimeStamp;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the associated links from the business object.
        /// </summary>
        /// <param name="dataObject">The business object to operate on.</param>
        /// <returns>An ArrayList containing the links.</returns>
        public ArrayList GetLinks(object dataObject)
        {
            IJCSecondaryVendor businessObject = dataObject as IJCSecondaryVendor;
            // Null is returned for an object of another type, so callers must allow for no list at
            // all.
            ArrayList retVal = null;
            if (businessObject != null)
                retVal = businessObject.Links;

            return retVal;
        }

        /// <summary>
        /// Gets the associated notes from the business object.
        /// </summary>
        /// <param name="dataObject">The business object to operate on.</param>
        /// <returns>A string containing the notes.</returns>
        public string GetNotes(object dataObject)
        {
            IJCSecondaryVendor businessObject = dataObject as IJCSecondaryVendor;
            // An object of another type gives an empty string, but a matching object can still
            // return null if its notes are null.
            string retVal = String.Empty;
            if (businessObject != null)
                retVal = businessObject.Notes;

            return retVal;
        }

        /// <summary>
        /// Sets the associated links on a business object (from persistence).
        /// </summary>
        /// <param name="dataObject">The business object to operate on.</param>
        /// <param name="value">The list of links to set.</param>
        public void SetLinks(object dataObject, ArrayList value)
        {
            // The list is assigned as given, so null or an empty list passes straight through;
            // other types are ignored.
            IJCSecondaryVendor businessObject = dataObject as IJCSecondaryVendor;
            if (businessObject != null)
                businessObject.Links = value;
        }

        /// <summary>
        /// Sets the associated notes on a business object (from persistence).
        /// </summary>
        /// <param name="dataObject">The business object to operate on.</param>
        /// <param name="value">The notes to set.</param>
        public void SetNotes(object dataObject, string value)
        {
            IJCSecondaryVendor businessObject = dataObject as IJCSecondaryVendor;
            if (businessObject != null)
                businessObject.Notes = value;
        }

        #endregion
    }

}
