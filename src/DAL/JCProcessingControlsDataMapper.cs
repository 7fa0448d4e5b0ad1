using System;
using System.Collections.Generic;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps the job-cost processing counters to IJCProcessingControls; the record is read and
    /// written field by field only, with no key defined.
    /// </summary>
    public class JCProcessingControlsDataMapper : Sage.Data.CRE.IDataMapper
    {
        /// <summary>
        /// The header number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.JCProcessingControlsHeaderNum;

        /// <summary>
        /// The processing controls are a single header record.
        /// </summary>
        public const int SingleRecordNumber = RecordId;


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
            // Each name here needs a matching case in both SetField and GetField, or that counter
            // is silently skipped on load or save.
            return new List<string>()
            {
                "LASTBAT",
                "LASTADJ",
                "NDOCID",
                "LASTLW",
                "LASTCR",
                "LASTJMC",
                "LAST2DV",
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
            // No key number is supported, so every call throws NotImplementedException.
            switch (keyNum)
            {

                default:
                    throw new NotImplementedException();
            }
            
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
            // A data object of any other type is ignored, so no counter is set.
            Domain.IJCProcessingControls businessObject = dataObject as Domain.IJCProcessingControls;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "LASTBAT":
                        businessObject.LastBatch = (String)value;
                        break;
                    case "LASTADJ":
                        // The unboxing casts need the exact stored type; a counter boxed as
                        // another numeric type throws InvalidCastException.
                        businessObject.LastAdjustmentID = (UInt32)value;
                        break;
                    case "NDOCID":
                        // The document and report counters are held as Double, so the store must
                        // hand them over boxed as Double.
                        businessObject.NextDocID = (Double)value;
                        break;
                    case "LASTLW":
                        businessObject.LastLienWaiver = (Double)value;
                        break;
                    case "LASTCR":
                        businessObject.LastCertifiedReport = (Double)value;
                        break;
                    case "LASTJMC":
                        businessObject.LastJobMiscCompliance = (Double)value;
                        break;
                    case "LAST2DV":
                        businessObject.LastSecondaryVendor = (Double)value;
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
            Domain.IJCProcessingControls businessObject = dataObject as Domain.IJCProcessingControls;
            // Stays null for an unknown field name or an object of another type.
            object retVal = null;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "LASTBAT":
                        retVal = businessObject.LastBatch;
                        break;
                    case "LASTADJ":
                        retVal = businessObject.LastAdjustmentID;
                        break;
                    case "NDOCID":
                        retVal = businessObject.NextDocID;
                        break;
                    case "LASTLW":
                        retVal = businessObject.LastLienWaiver;
                        break;
                    case "LASTCR":
                        retVal = businessObject.LastCertifiedReport;
                        break;
                    case "LASTJMC":
                        retVal = businessObject.LastJobMiscCompliance;
                        break;
                    case "LAST2DV":
                        retVal = businessObject.LastSecondaryVendor;
                        break;

                }
            }
            return retVal;
        }

        #endregion
    }

}
