using System;
using System.Collections;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps certified payroll reports to ICertifiedReport, and also carries their notes and
    /// attachment links.
    /// </summary>
    public class CertifiedReportDataMapper : Sage.Data.CRE.IDataMapper, Sage.Data.CRE.IDataMapperNotesAndAttachments
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.CertifiedReportRecordNum;

        /// <summary>
        /// The keys the repository reads this record by.
        /// </summary>
        public enum Indexes
        {
            Job = JCMasterDefs.CertifiedReportByJobVendorFinal,
            JobVendorCompliant = JCMasterDefs.CertifiedReportByJobVendorCompliant,
            CertifiedCommitmentPrimaryVendorVendorJobFinal = JCMasterDefs.CertifiedReportByJobCommitmentVendorSecondaryVendorFinal,
            SecondaryVendor = JCMasterDefs.CertifiedReportBySecondaryVendor,
            JobCompliant = JCMasterDefs.CertifiedReportByJobCompliantVendor,
            Vendor = JCMasterDefs.CertifiedReportByPrimaryVendor,
            CertifiedCommitment = JCMasterDefs.CertifiedReportByCommitment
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
                "CRID",
                "CRPVEND",
                "CR2VID",
                "CR2VPNM",
                "CRJOB",
                "CRCOMM",
                "CRLEVEL",
                "CRRECD",
                "CRRECDT",
                "CRRECBY",
                "CROVRRD",
                "CRNOWRK",
                "CRCMPL",
                "CRFNL",
                "CRWKND",
                "CROSTMP",
                "CRDSTMP",
                "CRTSTMP",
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
            // The order of names sets each key's field order. Most keys end in the report id so
            // entries stay unique; key 40 has no id, so two reports alike in job, commitment,
            // vendors and final flag share one entry.
            List<string> keyFields = new List<string>();
            switch (keyNum)
            {
                case 0: //Primary Key
                    keyFields.Add("CRID");
                    break;
                // Keys 35, 36 and 51 group a job's reports by vendor and by the final or compliant
                // flag; 36 and 51 hold the same fields in a different order.
                case JCMasterDefs.CertifiedReportByJobVendorFinal:
                    keyFields.Add("CRJOB");
                    keyFields.Add("CRPVEND");
                    keyFields.Add("CRFNL");
                    keyFields.Add("CRID");
                    break;
                case JCMasterDefs.CertifiedReportByJobVendorCompliant:
                    keyFields.Add("CRJOB");
                    keyFields.Add("CRPVEND");
                    keyFields.Add("CRCMPL");
                    keyFields.Add("CRID");
                    break;
                case JCMasterDefs.CertifiedReportByJobCommitmentVendorSecondaryVendorFinal:
                    keyFields.Add("CRJOB");
                    keyFields.Add("CRCOMM");
                    keyFields.Add("CRPVEND");
                    keyFields.Add("CR2VID");
                    keyFields.Add("CRFNL");
                    break;
                case JCMasterDefs.CertifiedReportBySecondaryVendor:
                    keyFields.Add("CR2VID");
                    keyFields.Add("CRID");
                    break;
                case JCMasterDefs.CertifiedReportByJobCompliantVendor:
                    keyFields.Add("CRJOB");
                    keyFields.Add("CRCMPL");
                    keyFields.Add("CRPVEND");
                    keyFields.Add("CRID");
                    break;
                case JCMasterDefs.CertifiedReportByPrimaryVendor:
                    keyFields.Add("CRPVEND");
                    keyFields.Add("CRID");
                    break;
                case JCMasterDefs.CertifiedReportByCommitment:
                    keyFields.Add("CRCOMM");
                    keyFields.Add("CRID");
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
            ICertifiedReport businessObject = dataObject as ICertifiedReport;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "CRID":
                            businessObject.CertifiedReportId = (Double)value;                        
                        break;
                    case "CRPVEND":
                            businessObject.PrimaryVendor = (String)value;                        
                        break;
                    case "CR2VID":
                            businessObject.SecondaryVendorId = (Double)value;                        
                        break;
                    case "CR2VPNM":
                            businessObject.SecondaryVendorRelationship = (String)value;                        
                        break;
                    case "CRJOB":
                            businessObject.Job = (String)value;                        
                        break;
                    case "CRCOMM":
                            businessObject.Commitment = (String)value;                        
                        break;
                    case "CRLEVEL":
                            // The unboxing casts need the exact stored type: the level must arrive
                            // as Int16 and the flags as Boolean, or InvalidCastException is
                            // thrown.
                            businessObject.VendorLevel = (Int16)value;                        
                        break;
                    case "CRRECD":
                            businessObject.Received = (Boolean)value;                        
                        break;
                    case "CRRECDT":
                        // A null date column arrives as DBNull, and the cast below would throw on
                        // it, so it becomes a null date first; a plain null value would throw on
                        // GetType.
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            businessObject.DateReceived = null;                            
                        }
                        else
                        {
                            businessObject.DateReceived = (Nullable<DateTime>)value;                            
                        }                 
                   
                        break;
                    case "CRRECBY":
                            businessObject.ReceivedBy = (String)value;                        
                        break;
                    case "CROVRRD":
                            businessObject.Override = (Boolean)value;                        
                        break;
                    case "CRNOWRK":
                            businessObject.NoWork = (Boolean)value;                        
                        break;
                    case "CRCMPL":
                            businessObject.Compliant = (Boolean)value;                        
                        break;
                    case "CRFNL":
                            businessObject.Final = (Boolean)value;                        
                        break;
                    case "CRWKND":
                        if (value.GetType() == typeof(System.DBNull))
                        {
                            businessObject.WeekEndingDate = null;                            
                        }
                        else
                        {
                            businessObject.WeekEndingDate = (Nullable<DateTime>)value;                            
                        }                 
                   
                        break;
                    case "CROSTMP":
                            businessObject.OperatorStamp = (String)value;                        
                        break;
                    // The stamp is stored as two fields; this keeps the time already held and
                    // replaces only the date, so the fields can arrive in either order, and only
                    // whole seconds survive.
                    case "CRDSTMP":
                        DateTime date = (DateTime)value;
                        businessObject.DateTimeStamp = new DateTime(date.Year, date.Month, date.Day, businessObject.DateTimeStamp.Hour, businessObject.DateTimeStamp.Minute, businessObject.DateTimeStamp.Second);
                        break;
                    // Keeps the date already held and replaces only the time; if this field comes
                    // first, the date is that of the default DateTime until the date field
                    // arrives.
                    case "CRTSTMP":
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
            ICertifiedReport businessObject = dataObject as ICertifiedReport;
            // Stays null for an unknown field name or an object of another type.
            object retVal = null;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "CRID":
                        retVal = businessObject.CertifiedReportId;
                        break;
                    case "CRPVEND":
                        retVal = businessObject.PrimaryVendor;
                        break;
                    case "CR2VID":
                        retVal = businessObject.SecondaryVendorId;
                        break;
                    case "CR2VPNM":
                        retVal = businessObject.SecondaryVendorRelationship;
                        break;
                    case "CRJOB":
                        retVal = businessObject.Job;
                        break;
                    case "CRCOMM":
                        retVal = businessObject.Commitment;
                        break;
                    case "CRLEVEL":
                        retVal = businessObject.VendorLevel;
                        break;
                    case "CRRECD":
                        retVal = businessObject.Received;
                        break;
                    case "CRRECDT":
                        retVal = businessObject.DateReceived;
                        break;
                    case "CRRECBY":
                        retVal = businessObject.ReceivedBy;
                        break;
                    case "CROVRRD":
                        retVal = businessObject.Override;
                        break;
                    case "CRNOWRK":
                        retVal = businessObject.NoWork;
                        break;
                    case "CRCMPL":
                        retVal = businessObject.Compliant;
                        break;
                    case "CRFNL":
                        retVal = businessObject.Final;
                        break;
                    case "CRWKND":
                        retVal = businessObject.WeekEndingDate;
                        break;
                    case "CROSTMP":
                        retVal = businessObject.OperatorStamp;
                        break;
                    // Both stamp fields return the whole DateTime; the store is left to take the
                    // part it needs.
                    case "CRDSTMP":
                        retVal = businessObject.DateTimeStamp;
                        break;
                    case "CRTSTMP":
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
            ICertifiedReport businessObject = dataObject as ICertifiedReport;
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
            ICertifiedReport businessObject = dataObject as ICertifiedReport;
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
            // The list is assigned as given, so null passes straight through; other types are
            // ignored.
            ICertifiedReport businessObject = dataObject as ICertifiedReport;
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
            ICertifiedReport businessObject = dataObject as ICertifiedReport;
            if (businessObject != null)
                businessObject.Notes = value;
        }

        #endregion
    }

}
