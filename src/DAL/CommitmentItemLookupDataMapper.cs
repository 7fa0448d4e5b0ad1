/*
 * Maps the commitment, item number and job fields of the commitment item record onto an
 * ICommitmentItemLookup entity. The Indexes enum names the commitment-then-job alternate key, and
 * GetKeyFields also answers for the job-then-commitment key and primary key 0. Any other key
 * number throws. As in the other mappers, a non-matching object is ignored by SetField and gives
 * null from GetField.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Provides data mapping for Commitment Item Lookup
    /// </summary>
    public class CommitmentItemLookupDataMapper : IDataMapper
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.CommitmentItemRecordNum;

        /// <summary>
        /// The keys the repository reads this record by.
        /// </summary>
        public enum Indexes
        {
            /// <summary>
            /// Only the commitment-then-job key is named here, although GetKeyFields also handles
            /// the job-then-commitment key.
            /// </summary>
            JobCommitmentItem = JCMasterDefs.CommitmentItemByCommitmentJobAlternateKey
        }

        #region IDataMapper Members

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

        public IEnumerable<string> GetFields()
        {
            return new List<string>()
            { 
                "ISUB",
                "ITEM",
                "IJOB"
            };
        }

        /// <summary>
        /// All three keys use only these three fields. Key 0 is commitment then item number, and
        /// the two alternate keys hold commitment and job in opposite orders. Any other number
        /// throws NotImplementedException.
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
                // Commitment comes first, so this key groups items by commitment and then by job.
                case JCMasterDefs.CommitmentItemByCommitmentJobAlternateKey:
                    retVal.Add("ISUB");
                    retVal.Add("IJOB");
                    break;
                // This is the reverse order, job first and then commitment, the same pair that the
                // job search mapper uses.
                case JCMasterDefs.CommitmentItemByJobCommitmentAlternateKey:
                    retVal.Add("IJOB");
                    retVal.Add("ISUB");
                    break;
                default:
                    throw new NotImplementedException();
            }

            return retVal;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            var entity = dataObject as ICommitmentItemLookup;
            if (entity == null)
                return;

            switch (fieldName)
            {
                case "ISUB":
                    entity.Commitment = (string)value;
                    break;
                case "ITEM":
                    // ITEM needs a boxed UInt16; a boxed int throws InvalidCastException.
                    entity.ItemNumber = (UInt16)value;
                    break;
                case "IJOB":
                    entity.Job = (string)value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the property boxed as its own type, so ITEM comes back as a UInt16. An unknown
        /// name or a non-matching object gives null.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            object retVal = null;
            var entity = dataObject as ICommitmentItemLookup;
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
                case "IJOB":
                    retVal = entity.Job;
                    break;
                default:
                    break;
            }

            return retVal;
        }
        #endregion
    }
}
