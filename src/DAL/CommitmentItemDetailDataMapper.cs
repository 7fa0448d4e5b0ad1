/*
 * Maps commitment item detail records between master-file field names and an ICommitmentItemDetail
 * entity. A record is keyed by commitment plus item number and carries job, extra, cost code,
 * category, three amounts, an operator stamp, and separate date and time stamps. SetField merges
 * the date and time stamps into the single DateTimeStamp property, and GetField returns that whole
 * value for both. Objects of any other type are ignored by the setters and give null from
 * GetField.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Provides the data mapper for Commitment Item Detail
    /// </summary>
    public class CommitmentItemDetailDataMapper : IDataMapper
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.CommitmentItemRecordNum;

        #region IDataMapper Members

        /// <summary>
        /// Sends the begin-of-load notice only when the object implements INotifyLoadData;
        /// otherwise it does nothing.
        /// </summary>
        public void BeginLoadData(object dataObject)
        {
            var notifyLoadData = dataObject as INotifyLoadData;
            if (notifyLoadData != null)
                notifyLoadData.BeginLoadData();
        }

        public void EndLoadData(object dataObject)
        {
            var notifyLoadData = dataObject as INotifyLoadData;
            if (notifyLoadData != null)
                notifyLoadData.EndLoadData();
        }

        /// <summary>
        /// Builds a new list of the 13 field names on each call; each one has a case in both
        /// SetField and GetField.
        /// </summary>
        public IEnumerable<string> GetFields()
        {
            return new List<string>()
            {
                "ISUB",
                "ITEM",
                "IDESC",
                "IJOB",
                "IEXTRA",
                "IPHASE",
                "ICAT",
                "IAMT",
                "IAMTINV",
                "IAMTPD",
                "IOSTAMP",
                "IDSTAMP",
                "ITSTAMP"
            };
        }

        /// <summary>
        /// Key 0 is commitment followed by item number, in that order. Any other key number throws
        /// NotImplementedException.
        /// </summary>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            var retVal = new List<string>();
            switch (keyNum)
            {
                case 0:
                    retVal.Add("ISUB");
                    retVal.Add("ITEM");
                    break;
                default:
                    throw new NotImplementedException();
            }
            return retVal;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            var entity = dataObject as ICommitmentItemDetail;
            if (entity == null)
                return;

            switch (fieldName)
            {
                case "ISUB":
                    entity.Commitment = (string)value;
                    break;
                case "ITEM":
                    // ITEM must arrive as a boxed UInt16, range 0 to 65535. A boxed int throws
                    // InvalidCastException even when its value is small.
                    entity.ItemNumber = (UInt16)value;
                    break;
                case "IDESC":
                    entity.Description = (string)value;
                    break;
                case "IJOB":
                    entity.Job = (string)value;
                    break;
                case "IEXTRA":
                    entity.Extra = (String)value;
                    break;
                case "IPHASE":
                    entity.CostCode = (String)value;
                    break;
                case "ICAT":
                    entity.Category = (String)value;
                    break;
                // The three amount fields each need a boxed double; null or DBNull throws here
                // because no DBNull check exists in this mapper.
                case "IAMT":
                    entity.Amount = (double)value;
                    break;
                case "IAMTINV":
                    entity.AmountInvoiced = (double)value;
                    break;
                case "IAMTPD":
                    entity.AmountPaid = (double)value;
                    break;
                case "IOSTAMP":
                    entity.OperatorStamp = (string)value;
                    break;
                // Replaces only the day and keeps the stamp's current time. Example: a stamp at
                // 08:30:15 given a new day keeps 08:30:15 on that day. Milliseconds are dropped.
                case "IDSTAMP":
                    var date = (DateTime)value;
                    entity.DateTimeStamp = new DateTime(date.Year, date.Month, date.Day, entity.DateTimeStamp.Hour, entity.DateTimeStamp.Minute, entity.DateTimeStamp.Second);
                    break;
                // Replaces only the hour, minute and second and keeps the stamp's current day, so
                // loading IDSTAMP and ITSTAMP in either order gives the same combined stamp.
                case "ITSTAMP":
                    var time = (DateTime)value;
                    entity.DateTimeStamp = new DateTime(entity.DateTimeStamp.Year, entity.DateTimeStamp.Month, entity.DateTimeStamp.Day,
                    time.Hour, time.Minute, time.Second);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns each property boxed as its own type, so ITEM comes back as a UInt16. An unknown
        /// name or a non-matching object both give null.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            object retVal = null;
            var entity = dataObject as ICommitmentItemDetail;
            if (entity == null)
                return retVal;

            switch (fieldName)
            {
                case "ISUB":
                    retVal = entity.Commitment;
                    break;
                case "ITEM":
                    retVal = entity.ItemNumber;
                    break;
                case "IDESC":
                    retVal = entity.Description;
                    break;
                case "IJOB":
                    retVal = entity.Job;
                    break;
                case "IEXTRA":
                    retVal = entity.Extra;
                    break;
                case "IPHASE":
                    retVal = entity.CostCode;
                    break;
                case "ICAT":
                    retVal = entity.Category;
                    break;
                case "IAMT":
                    retVal = entity.Amount;
                    break;
                case "IAMTINV":
                    retVal = entity.AmountInvoiced;
                    break;
                case "IAMTPD":
                    retVal = entity.AmountPaid;
                    break;
                case "IOSTAMP":
                    retVal = entity.OperatorStamp;
                    break;
                // Both stamp names return the full DateTimeStamp, not just its date or time half.
                case "IDSTAMP":
                    retVal = entity.DateTimeStamp;
                    break;
                case "ITSTAMP":
                    retVal = entity.DateTimeStamp;
                    break;
                default:
                    break;
            }

            return retVal;
        }
        #endregion
    }
}
