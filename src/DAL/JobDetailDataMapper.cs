/*
 * Maps the job-to-date totals of the job record to and from an IJobDetail, using the same record
 * number and JOB key as JobComplianceDataMapper but only three fields. GetFields names them,
 * SetField and GetField translate each name to a property and back, and the load notifications
 * pass through to INotifyLoadData objects.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    public class JobDetailDataMapper : IDataMapper
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.JobRecordNum;

        #region IDataMapper Members

        public void BeginLoadData(object dataObject)
        {
            INotifyLoadData objectThatNeedsNotification = dataObject as INotifyLoadData;

            if (objectThatNeedsNotification != null)
            {
                objectThatNeedsNotification.BeginLoadData();
            }
        }

        public void EndLoadData(object dataObject)
        {
            INotifyLoadData objectThatNeedsNotification = dataObject as INotifyLoadData;

            if (objectThatNeedsNotification != null)
            {
                objectThatNeedsNotification.EndLoadData();
            }
        }

        /// <summary>
        /// Builds a new list on each call. The three names must match the cases in SetField and
        /// GetField, or an unmatched name is ignored on set and read back as null.
        /// </summary>
        public IEnumerable<string> GetFields()
        {
            List<string> tableFields = new List<string>();
            tableFields.Add("JOB");
            tableFields.Add("JJTDWB");
            tableFields.Add("JJTDDP");
            return tableFields;
        }

        /// <summary>
        /// Only key 0, made of JOB, is defined; any other number throws NotImplementedException.
        /// </summary>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {

            List<string> keyFields = new List<string>();

            switch (keyNum)
            {
                case 0:
                    keyFields.Add("JOB");
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keyFields;
        }

        /// <summary>
        /// Ignores other objects and unknown names. JOB needs a string, and JJTDWB and JJTDDP need
        /// boxed doubles. None of them has a DBNull test, so an empty total throws
        /// InvalidCastException.
        /// </summary>
        public void SetField(object dataObject, string fieldName, object value)
        {
            IJobDetail jobDetail = dataObject as IJobDetail;

            if (jobDetail != null)
            {
                switch (fieldName)
                {
                    case "JOB":
                        jobDetail.Job = (string)value;
                        break;
                    case "JJTDWB":
                        jobDetail.JTDWorkBilled = (double)value;
                        break;
                    case "JJTDDP":
                        jobDetail.JTDDollarsPaid = (double)value;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null for an object that is not an IJobDetail or for an unknown name. Totals come
        /// back as boxed doubles that SetField accepts as they are.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            IJobDetail jobDetail = dataObject as IJobDetail;
            object valueToReturn = null;

            if (jobDetail != null)
            {
                switch (fieldName)
                {
                    case "JOB":
                        valueToReturn = jobDetail.Job;
                        break;
                    case "JJTDWB":
                        valueToReturn = jobDetail.JTDWorkBilled;
                        break;
                    case "JJTDDP":
                        valueToReturn = jobDetail.JTDDollarsPaid;
                        break;
                }
            }

            return valueToReturn;
        }

        #endregion
    }
}
