/*
 * Maps a three-field view of the commitment item record (commitment, item number and job) onto an
 * ICommitmentItemJobSearch entity. The Indexes enum names the by-job alternate key that this view
 * is read through. Unlike the other item mappers, GetKeyFields returns an empty list for an
 * unknown key number instead of throwing.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.DAL.HelperEntitites;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Provides data mapping for Commitment Item Job Search
    /// </summary>
    internal class CommitmentItemJobSearchDataMapper : IDataMapper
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
            /// The enum value equals the alternate key constant, so casting Indexes.Job to int
            /// gives the exact number GetKeyFields recognises.
            /// </summary>
            Job = JCMasterDefs.CommitmentItemByJobCommitmentAlternateKey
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
        /// Key 0 is commitment then item number. The alternate key is job then commitment, and item
        /// number is not part of it. Any other key number gives an empty list.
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
                // Job comes first, so this key orders records by job and then by commitment within
                // each job.
                case JCMasterDefs.CommitmentItemByJobCommitmentAlternateKey:
                    retVal.Add("IJOB");
                    retVal.Add("ISUB");
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Only the three listed names are handled, and ITEM must be a boxed UInt16. A non-matching
        /// object or an unknown name changes nothing.
        /// </summary>
        public void SetField(object dataObject, string fieldName, object value)
        {
            var entity = dataObject as ICommitmentItemJobSearch;
            if (entity == null)
                return;

            switch (fieldName)
            {
                case "ISUB":
                    entity.Commitment = (string)value;
                    break;
                case "ITEM":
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
        /// Returns the matching property boxed, or null for an unknown name or a non-matching
        /// object.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            object retVal = null;
            var entity = dataObject as ICommitmentItemJobSearch;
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
