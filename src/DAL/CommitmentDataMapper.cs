/*
 * Maps commitment objects to and from the named fields of one job cost master record. GetFields
 * and GetKeyFields publish the field names. SetField and GetField translate each of those names to
 * a property of an ICommitment and back, so the names in all three places must stay in step.
 * BeginLoadData and EndLoadData bracket a load by passing it on to the object when that object
 * implements INotifyLoadData. Each method works only through a type test on the object passed in,
 * and the class keeps no instance state, so one instance can serve any number of objects.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    public class CommitmentDataMapper : IDataMapper
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.CommitmentRecordNum;

        #region IDataMapper Members

        /// <summary>
        /// Forwards to INotifyLoadData.BeginLoadData when the object implements it. Any other
        /// object, and null, pass through with no effect, because the as cast yields null instead
        /// of throwing.
        /// </summary>
        public void BeginLoadData(object dataObject)
        {
            INotifyLoadData objectThatNeedsNotification = dataObject as INotifyLoadData;

            if (objectThatNeedsNotification != null)
            {
                objectThatNeedsNotification.BeginLoadData();
            }
        }

        /// <summary>
        /// Mirrors BeginLoadData. The object, not this mapper, tracks whether a load is open, so an
        /// EndLoadData call without a matching BeginLoadData is passed straight through unchecked.
        /// </summary>
        public void EndLoadData(object dataObject)
        {
            INotifyLoadData objectThatNeedsNotification = dataObject as INotifyLoadData;

            if (objectThatNeedsNotification != null)
            {
                objectThatNeedsNotification.EndLoadData();
            }
        }

        /// <summary>
        /// Builds a fresh list on each call, so a caller may change it without affecting later
        /// calls. The twelve names are exactly the cases SetField and GetField handle. A name added
        /// here without a case there would be silently ignored when set and read back as null.
        /// </summary>
        public IEnumerable<string> GetFields()
        {
            List<string> tableFields = new List<string>();
            tableFields.Add("SUB");
            tableFields.Add("SVENDOR");
            tableFields.Add("SJOB");
            tableFields.Add("SACTSD");
            tableFields.Add("SACTCD");
            tableFields.Add("SCRLGDT");
            tableFields.Add("SAMT");
            tableFields.Add("SITXAMT");
            tableFields.Add("SAPPRCO");
            tableFields.Add("SAMTINV");
            tableFields.Add("SAMTPD");
            tableFields.Add("SMSTRCA");
            return tableFields;
        }

        /// <summary>
        /// Only key number 0 exists, and it is made of SUB alone. Any other number throws
        /// NotImplementedException rather than returning an empty list.
        /// </summary>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {

            List<string> keyFields = new List<string>();

            switch (keyNum)
            {
                case 0:
                    keyFields.Add("SUB");
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keyFields;
        }

        /// <summary>
        /// Does nothing when the object is not an ICommitment or when the field name matches no
        /// case. Values arrive boxed and are unboxed by exact type, so a boxed float for SAMT, or a
        /// DBNull in any field without a DBNull test, throws InvalidCastException. The value must
        /// not be null for fields with a DBNull test, because GetType is called on it.
        /// </summary>
        public void SetField(object dataObject, string fieldName, object value)
        {
            ICommitment commitment = dataObject as ICommitment;

            if (commitment != null)
            {
                switch (fieldName)
                {
                    #region SUB

                    case "SUB":
                        commitment.CommitmentKey = (string)value;
                        break;

                    #endregion

                    #region SVENDOR

                    case "SVENDOR":
                        // DBNull marks a missing vendor and becomes null. This test, and the
                        // matching ones below, is what lets an empty column load without an
                        // InvalidCastException from the string or date cast.
                        if (value.GetType() == typeof(DBNull))
                        {
                            commitment.Vendor = null;
                        }
                        else
                        {
                            commitment.Vendor = (string)value;
                        }

                        break;

                    #endregion

                    #region SJOB

                    case "SJOB":
                        if (value.GetType() == typeof(DBNull))
                        {
                            commitment.Job = null;
                        }
                        else
                        {
                            commitment.Job = (string)value;
                        }

                        break;

                    #endregion

                    #region SACTSD

                    case "SACTSD":
                        if (value.GetType() == typeof(DBNull))
                        {
                            commitment.ActualStartDate = null;
                        }
                        else
                        {
                            // A boxed DateTime unboxes straight to DateTime?. A value of any other
                            // type, such as a date held as a string, throws InvalidCastException.
                            commitment.ActualStartDate = (DateTime?)value;
                        }

                        break;

                    #endregion

                    #region SACTCD

                    case "SACTCD":
                        if (value.GetType() == typeof(DBNull))
                        {
                            commitment.ActualCompletionDate = null;
                        }
                        else
                        {
                            commitment.ActualCompletionDate = (DateTime?)value;
                        }

                        break;

                    #endregion

                    #region SCRLGDT

                    case "SCRLGDT":
                        if (value.GetType() == typeof(DBNull))
                        {
                            commitment.CertReportLastGenDate = null;
                        }
                        else
                        {
                            commitment.CertReportLastGenDate = (DateTime?)value;
                        }

                        break;

                    #endregion

                    #region SAMT

                    // The amount fields and SMSTRCA have no DBNull test, so these columns must
                    // always deliver a boxed double, or a boxed bool for SMSTRCA. A decimal or a
                    // DBNull throws here.
                    case "SAMT":
                        commitment.OriginalAmount = (double)value;
                        break;

                    #endregion

                    #region SITXAMT

                    case "SITXAMT":
                        commitment.TaxAmount = (double)value;
                        break;

                    #endregion

                    #region SAPPRCO

                    case "SAPPRCO":
                        commitment.ApprovedCOAmount = (double)value;
                        break;

                    #endregion

                    #region SAMTINV

                    case "SAMTINV":
                        commitment.AmountInvoiced = (double)value;
                        break;

                    #endregion

                    #region SAMTPD

                    case "SAMTPD":
                        commitment.AmountPaid = (double)value;
                        break;

                    #endregion

                    #region SMSTRCA

                    case "SMSTRCA":
                        commitment.MasterComplianceApproval = (bool)value;
                        break;
                        #endregion

                }
            }
        }

        /// <summary>
        /// Returns the property behind a field name, boxed. The result is null for an object that
        /// is not an ICommitment, for an unknown name, and for a string or date property that holds
        /// null, so the result alone does not tell these cases apart.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            ICommitment commitment = dataObject as ICommitment;
            object valueToReturn = null;

            if (commitment != null)
            {
                switch (fieldName)
                {
                    #region SUB

                    case "SUB":
                        valueToReturn = commitment.CommitmentKey;
                        break;

                    #endregion

                    #region SVENDOR

                    case "SVENDOR":
                        valueToReturn = commitment.Vendor;
                        break;

                    #endregion

                    #region SJOB

                    case "SJOB":
                        valueToReturn = commitment.Job;
                        break;

                    #endregion
    
                    #region SACTSD

                    case "SACTSD":
                        // A null DateTime? boxes to a plain null, not DBNull, so a missing date
                        // comes back as null rather than in the DBNull form SetField tests for.
                        valueToReturn = commitment.ActualStartDate;
                        break;

                    #endregion

                    #region SACTCD

                    case "SACTCD":
                        valueToReturn = commitment.ActualCompletionDate;
                        break;

                    #endregion

                    #region SCRLGDT

                    case "SCRLGDT":
                        valueToReturn = commitment.CertReportLastGenDate;
                        break;

                    #endregion

                    #region SAMT

                    case "SAMT":
                        // Amounts come back as boxed doubles, which unbox again with the exact
                        // double cast SetField uses, so a value read here can be written back
                        // unchanged.
                        valueToReturn = commitment.OriginalAmount;
                        break;

                    #endregion

                    #region SITXAMT

                    case "SITXAMT":
                        valueToReturn = commitment.TaxAmount;
                        break;

                    #endregion

                    #region SAPPRCO

                    case "SAPPRCO":
                        valueToReturn = commitment.ApprovedCOAmount;
                        break;

                    #endregion

                    #region SAMTINV

                    case "SAMTINV":
                        valueToReturn = commitment.AmountInvoiced;
                        break;

                    #endregion

                    #region SAMTPD

                    case "SAMTPD":
                        valueToReturn = commitment.AmountPaid;
                        break;

                    #endregion

                    #region SMSTRCA

                    case "SMSTRCA":
                        valueToReturn = commitment.MasterComplianceApproval;
                        break;
                        #endregion

                }
            }

            return valueToReturn;
        }

        #endregion
    }
}
