using System;
using System.Collections.Generic;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps the job pick list entry, giving only the job, its description and status, to
    /// IJobComboItem; it is internal to this assembly.
    /// </summary>
    internal class JobComboItemDataMapper : Sage.Data.CRE.IDataMapper
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.JobRecordNum;

        /// <summary>
        /// The keys the repository reads this record by.
        /// </summary>
        public enum Indexes
        {
            Job = 0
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
            // Only these three fields are loaded, so an entry holds just enough to list and pick a
            // job.
            return new List<string>()
            {
                "JOB",
                "JDESC",
                "JSTATUS",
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
            // Only key 0, the job number alone, is supported.
            List<string> keyFields = new List<string>();
            switch (keyNum)
            {
                case 0:
                    keyFields.Add("JOB");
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
            // A data object of any other type is ignored, so no field is set.
            Domain.IJobComboItem businessObject = dataObject as Domain.IJobComboItem;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "JOB":
                            businessObject.Job = (String)value;                        
                        break;
                    case "JDESC":
                            businessObject.Description = (String)value;                        
                        break;
                    case "JSTATUS":
                            // Status must arrive boxed as Int16, or the cast throws
                            // InvalidCastException.
                            businessObject.Status = (Int16)value;                        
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
            Domain.IJobComboItem businessObject = dataObject as Domain.IJobComboItem;
            // Stays null for an unknown field name or an object of another type.
            object retVal = null;
            if (businessObject != null)
            {
                switch (fieldName)
                {
                    case "JOB":
                        retVal = businessObject.Job;
                        break;
                    case "JDESC":
                        retVal = businessObject.Description;
                        break;
                    case "JSTATUS":
                        retVal = businessObject.Status;
                        break;

                }
            }
            return retVal;
        }

        #endregion
    }

}
