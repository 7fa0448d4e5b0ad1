/*
 * Maps the compliance settings of a job to and from the named fields of the job record in the job
 * cost master file. GetFields lists thirty-four field names and GetKeyFields gives the key.
 * SetField and GetField turn each name into an IJobCompliance property and back, so the three
 * lists must agree. JDSTAMP and JTSTAMP share the single DateTimeStamp property: one sets its date
 * and the other its time, and either order yields the combined value. BeginLoadData and
 * EndLoadData only pass the load bracket on to objects that implement INotifyLoadData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// RecordId equals the JobRecordNum that JobDetailDataMapper also uses. Both mappers therefore
    /// read the same job record through the same JOB key, each with its own subset of fields.
    /// </summary>
    public class JobComplianceDataMapper : IDataMapper
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.JobRecordNum;

        #region IDataMapper Members

        /// <summary>
        /// Notifies only objects implementing INotifyLoadData; null and other objects are skipped
        /// because the as cast yields null.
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
        /// Closes the bracket on the same terms as BeginLoadData; no check is made that a load was
        /// begun.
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
        /// Returns a new list on each call. After the four report flags, the names repeat one group
        /// of five per category: a bool, a bool, two doubles and a bool. Every name here has a
        /// matching case in SetField and GetField.
        /// </summary>
        public IEnumerable<string> GetFields()
        {
            List<string> tableFields = new List<string>();
            tableFields.Add("JOB");
            tableFields.Add("JACTSD");
            tableFields.Add("JCLDOM");
            tableFields.Add("JCLWCTD");
            tableFields.Add("JCLWUTD");
            tableFields.Add("JCJUR");
            tableFields.Add("JCMCTOL");
            tableFields.Add("JCRSCR");
            tableFields.Add("JCRPCR");
            tableFields.Add("JCROCR");
            tableFields.Add("JCRECR");
            tableFields.Add("JCDWEND");
            tableFields.Add("JCPSLW");
            tableFields.Add("JCUSCLA");
            tableFields.Add("JCMLSCA");
            tableFields.Add("JCMLWSA");
            tableFields.Add("JCRSMA");
            tableFields.Add("JCPPLW");
            tableFields.Add("JCUPCLA");
            tableFields.Add("JCMLPCA");
            tableFields.Add("JCMLWPA");
            tableFields.Add("JCRPMA");
            tableFields.Add("JCPOLW");
            tableFields.Add("JCUOCLA");
            tableFields.Add("JCMLOCA");
            tableFields.Add("JCMLWOA");
            tableFields.Add("JCROMA");
            tableFields.Add("JCPELW");
            tableFields.Add("JCUECLA");
            tableFields.Add("JCMLECA");
            tableFields.Add("JCMLWEA");
            tableFields.Add("JCREMA");
            // The stamp arrives as two fields, date then time, which SetField merges into one
            // DateTimeStamp.
            tableFields.Add("JDSTAMP");
            tableFields.Add("JTSTAMP");

            return tableFields;
        }

        /// <summary>
        /// Only key 0 exists, made of JOB alone. Any other key number throws
        /// NotImplementedException.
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
        /// Ignores objects that are not IJobCompliance, and ignores unknown names. Unboxing is by
        /// exact type: JCLDOM needs a boxed byte, and JCLWCTD, JCLWUTD and JCDWEND need a boxed
        /// short. A boxed int, even one holding 5, throws InvalidCastException. Only JACTSD and
        /// JCJUR accept DBNull, and the value must not be null there because GetType is called on
        /// it.
        /// </summary>
        public void SetField(object dataObject, string fieldName, object value)
        {
            IJobCompliance jobCompliance = dataObject as IJobCompliance;

            if (jobCompliance != null)
            {
                // Scratch holder for the incoming stamp part, shared by the JDSTAMP and JTSTAMP
                // cases.
                DateTime dt;

                switch (fieldName)
                {
                    #region JOB

                    case "JOB":
                        jobCompliance.Job = (string)value;
                        break;

                    #endregion

                    #region JACTSD

                    case "JACTSD":
                        // DBNull marks a missing start date and is stored as null; any other value
                        // must be a boxed DateTime.
                        if (value.GetType() == typeof(DBNull))
                        {
                            jobCompliance.ActualStartDate = null;
                        }
                        else
                        {
                            jobCompliance.ActualStartDate = (DateTime?)value;
                        }

                        break;

                    #endregion

                    #region JCLDOM

                    case "JCLDOM":
                        // Must be a boxed byte, since unboxing performs no widening or narrowing
                        // conversion.
                        jobCompliance.LastDayofMonth = (byte)value;
                        break;

                    #endregion

                    #region JCLWCTD

                    case "JCLWCTD":
                        // Must be a boxed short, as must JCLWUTD and JCDWEND below.
                        jobCompliance.LWConditionalThruDate = (short)value;
                        break;

                    #endregion

                    #region JCLWUTD

                    case "JCLWUTD":
                        jobCompliance.LWUncondThruDate = (short)value;
                        break;

                    #endregion

                    #region JCJUR

                    case "JCJUR":
                        // JOB and JCJUR are the two string fields here, and JCJUR is the only one
                        // that tolerates DBNull. JOB is cast directly, so a DBNull key throws
                        // InvalidCastException.
                        if (value.GetType() == typeof(DBNull))
                        {
                            jobCompliance.Jurisdiction = null;
                        }
                        else
                        {
                            jobCompliance.Jurisdiction = (string)value;
                        }

                        break;

                    #endregion

                    #region JCMCTOL

                    case "JCMCTOL":
                        // The doubles here and below have no DBNull test, so an empty column
                        // throws InvalidCastException.
                        jobCompliance.MasterCmplncTolerance = (double)value;
                        break;

                    #endregion

                    #region JCRSCR

                    case "JCRSCR":
                        // The bool flags also have no DBNull test and must arrive as boxed bools.
                        jobCompliance.ReqSubcntrctrCrtfdRpts = (bool)value;
                        break;

                    #endregion

                    #region JCRPCR

                    case "JCRPCR":
                        jobCompliance.ReqSupplierCertifdRpts = (bool)value;
                        break;

                    #endregion

                    #region JCROCR

                    case "JCROCR":
                        jobCompliance.ReqOtherCertifiedRpts = (bool)value;
                        break;

                    #endregion

                    #region JCRECR

                    case "JCRECR":
                        jobCompliance.ReqEqpSupplrCrtfdRpts = (bool)value;
                        break;

                    #endregion

                    #region JCDWEND

                    case "JCDWEND":
                        jobCompliance.DayofWeekEndCertRpt = (short)value;
                        break;

                    #endregion

                    #region JCPSLW

                    case "JCPSLW":
                        jobCompliance.ProduceSubcntrctrLnWvr = (bool)value;
                        break;

                    #endregion

                    #region JCUSCLA

                    case "JCUSCLA":
                        jobCompliance.UseSbcntrctrCommLWAmn = (bool)value;
                        break;

                    #endregion

                    #region JCMLSCA

                    case "JCMLSCA":
                        jobCompliance.MinSbcntrctrCommLWAmn = (double)value;
                        break;

                    #endregion

                    #region JCMLWSA

                    case "JCMLWSA":
                        jobCompliance.MinSubcontractorLWAmnt = (double)value;
                        break;

                    #endregion

                    #region JCRSMA

                    case "JCRSMA":
                        jobCompliance.ReqSbcntrctrMstrApprvl = (bool)value;
                        break;

                    #endregion

                    #region JCPPLW

                    case "JCPPLW":
                        jobCompliance.ProduceSupplierLienWvr = (bool)value;
                        break;

                    #endregion

                    #region JCUPCLA

                    case "JCUPCLA":
                        jobCompliance.UseSupplrCommtmnLWAmn = (bool)value;
                        break;

                    #endregion

                    #region JCMLPCA

                    case "JCMLPCA":
                        jobCompliance.MinSupplrCommtmnLWAmn = (double)value;
                        break;

                    #endregion

                    #region JCMLWPA

                    case "JCMLWPA":
                        jobCompliance.MinSupplierLWAmount = (double)value;
                        break;

                    #endregion

                    #region JCRPMA

                    case "JCRPMA":
                        jobCompliance.ReqSupplierMastrApprvl = (bool)value;
                        break;

                    #endregion

                    #region JCPOLW

                    case "JCPOLW":
                        jobCompliance.ProduceOtherLienWaiver = (bool)value;
                        break;

                    #endregion

                    #region JCUOCLA

                    case "JCUOCLA":
                        jobCompliance.UseOthrCommtmntLWAmnt = (bool)value;
                        break;

                    #endregion

                    #region JCMLOCA

                    case "JCMLOCA":
                        jobCompliance.MinOthrCommtmntLWAmnt = (double)value;
                        break;

                    #endregion

                    #region JCMLWOA

                    case "JCMLWOA":
                        jobCompliance.MinOtherLWAmount = (double)value;
                        break;

                    #endregion

                    #region JCROMA

                    case "JCROMA":
                        jobCompliance.ReqOtherMasterApproval = (bool)value;
                        break;

                    #endregion

                    #region JCPELW

                    case "JCPELW":
                        jobCompliance.ProduceEqpSupplrLnWvr = (bool)value;
                        break;

                    #endregion

                    #region JCUECLA

                    case "JCUECLA":
                        jobCompliance.UseEqpSupplrComLWAmn = (bool)value;
                        break;

                    #endregion

                    #region JCMLECA

                    case "JCMLECA":
                        jobCompliance.MinEqpSupplrComLWAmn = (double)value;
                        break;

                    #endregion

                    #region JCMLWEA

                    case "JCMLWEA":
                        jobCompliance.MinEquipSupplrLWAmunt = (double)value;
                        break;

                    #endregion

                    #region JCREMA

                    case "JCREMA":
                        jobCompliance.ReqEqpSupplrMstrApprv = (bool)value;
                        break;

                    #endregion

                    #region JDSTAMP

                    case "JDSTAMP":
                        // Takes the date part from the incoming value and keeps the hour, minute
                        // and second already in DateTimeStamp. With a stored time of 08:15:30 and
                        // an incoming value at midnight on some day, the result is that day at
                        // 08:15:30. Milliseconds are dropped and Kind becomes Unspecified, because
                        // the six-argument constructor sets neither.
                        dt = (DateTime)value;
                        jobCompliance.DateTimeStamp = new DateTime(dt.Year, dt.Month, dt.Day, jobCompliance.DateTimeStamp.Hour, jobCompliance.DateTimeStamp.Minute, jobCompliance.DateTimeStamp.Second);
                        break;

                    #endregion

                    #region JTSTAMP

                    case "JTSTAMP":
                        // Mirror of JDSTAMP: keeps the stored day and takes only the hour, minute
                        // and second from the incoming value. Whichever of the two fields is set
                        // first, both parts end up merged. If this field is set alone, the day is
                        // whatever DateTimeStamp already held.
                        dt = (DateTime)value;
                        jobCompliance.DateTimeStamp = new DateTime(jobCompliance.DateTimeStamp.Year, jobCompliance.DateTimeStamp.Month, jobCompliance.DateTimeStamp.Day, dt.Hour, dt.Minute, dt.Second);
                        break;

                    #endregion

                }
            }
        }

        /// <summary>
        /// Returns the property behind a name, boxed, or null for an object that is not an
        /// IJobCompliance or for an unknown name. A null Jurisdiction or ActualStartDate also comes
        /// back as null, not DBNull.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            IJobCompliance jobCompliance = dataObject as IJobCompliance;
            object valueToReturn = null;

            if (jobCompliance != null)
            {
                switch (fieldName)
                {
                    #region JOB

                    case "JOB":
                        valueToReturn = jobCompliance.Job;
                        break;

                    #endregion

                    #region JACTSD

                    case "JACTSD":
                        valueToReturn = jobCompliance.ActualStartDate;
                        break;

                    #endregion

                    #region JCLDOM

                    case "JCLDOM":
                        // Boxed as a byte, and the next two as shorts, matching what SetField
                        // unboxes, so a value read here writes back unchanged.
                        valueToReturn = jobCompliance.LastDayofMonth;
                        break;

                    #endregion

                    #region JCLWCTD

                    case "JCLWCTD":
                        valueToReturn = jobCompliance.LWConditionalThruDate;
                        break;

                    #endregion

                    #region JCLWUTD

                    case "JCLWUTD":
                        valueToReturn = jobCompliance.LWUncondThruDate;
                        break;

                    #endregion

                    #region JCJUR

                    case "JCJUR":
                        valueToReturn = jobCompliance.Jurisdiction;
                        break;

                    #endregion

                    #region JCMCTOL

                    case "JCMCTOL":
                        valueToReturn = jobCompliance.MasterCmplncTolerance;
                        break;

                    #endregion

                    #region JCRSCR

                    case "JCRSCR":
                        valueToReturn = jobCompliance.ReqSubcntrctrCrtfdRpts;
                        break;

                    #endregion

                    #region JCRPCR

                    case "JCRPCR":
                        valueToReturn = jobCompliance.ReqSupplierCertifdRpts;
                        break;

                    #endregion

                    #region JCROCR

                    case "JCROCR":
                        valueToReturn = jobCompliance.ReqOtherCertifiedRpts;
                        break;

                    #endregion

                    #region JCRECR

                    case "JCRECR":
                        valueToReturn = jobCompliance.ReqEqpSupplrCrtfdRpts;
                        break;

                    #endregion

                    #region JCDWEND

                    case "JCDWEND":
                        valueToReturn = jobCompliance.DayofWeekEndCertRpt;
                        break;

                    #endregion

                    #region JCPSLW

                    case "JCPSLW":
                        valueToReturn = jobCompliance.ProduceSubcntrctrLnWvr;
                        break;

                    #endregion

                    #region JCUSCLA

                    case "JCUSCLA":
                        valueToReturn = jobCompliance.UseSbcntrctrCommLWAmn;
                        break;

                    #endregion

                    #region JCMLSCA

                    case "JCMLSCA":
                        valueToReturn = jobCompliance.MinSbcntrctrCommLWAmn;
                        break;

                    #endregion

                    #region JCMLWSA

                    case "JCMLWSA":
                        valueToReturn = jobCompliance.MinSubcontractorLWAmnt;
                        break;

                    #endregion

                    #region JCRSMA

                    case "JCRSMA":
                        valueToReturn = jobCompliance.ReqSbcntrctrMstrApprvl;
                        break;

                    #endregion

                    #region JCPPLW

                    case "JCPPLW":
                        valueToReturn = jobCompliance.ProduceSupplierLienWvr;
                        break;

                    #endregion

                    #region JCUPCLA

                    case "JCUPCLA":
                        valueToReturn = jobCompliance.UseSupplrCommtmnLWAmn;
                        break;

                    #endregion

                    #region JCMLPCA

                    case "JCMLPCA":
                        valueToReturn = jobCompliance.MinSupplrCommtmnLWAmn;
                        break;

                    #endregion

                    #region JCMLWPA

                    case "JCMLWPA":
                        valueToReturn = jobCompliance.MinSupplierLWAmount;
                        break;

                    #endregion

                    #region JCRPMA

                    case "JCRPMA":
                        valueToReturn = jobCompliance.ReqSupplierMastrApprvl;
                        break;

                    #endregion

                    #region JCPOLW

                    case "JCPOLW":
                        valueToReturn = jobCompliance.ProduceOtherLienWaiver;
                        break;

                    #endregion

                    #region JCUOCLA

                    case "JCUOCLA":
                        valueToReturn = jobCompliance.UseOthrCommtmntLWAmnt;
                        break;

                    #endregion

                    #region JCMLOCA

                    case "JCMLOCA":
                        valueToReturn = jobCompliance.MinOthrCommtmntLWAmnt;
                        break;

                    #endregion

                    #region JCMLWOA

                    case "JCMLWOA":
                        valueToReturn = jobCompliance.MinOtherLWAmount;
                        break;

                    #endregion

                    #region JCROMA

                    case "JCROMA":
                        valueToReturn = jobCompliance.ReqOtherMasterApproval;
                        break;

                    #endregion

                    #region JCPELW

                    case "JCPELW":
                        valueToReturn = jobCompliance.ProduceEqpSupplrLnWvr;
                        break;

                    #endregion

                    #region JCUECLA

                    case "JCUECLA":
                        valueToReturn = jobCompliance.UseEqpSupplrComLWAmn;
                        break;

                    #endregion

                    #region JCMLECA

                    case "JCMLECA":
                        valueToReturn = jobCompliance.MinEqpSupplrComLWAmn;
                        break;

                    #endregion

                    #region JCMLWEA

                    case "JCMLWEA":
                        valueToReturn = jobCompliance.MinEquipSupplrLWAmunt;
                        break;

                    #endregion

                    #region JCREMA

                    case "JCREMA":
                        valueToReturn = jobCompliance.ReqEqpSupplrMstrApprv;
                        break;

                    #endregion

                    #region JDSTAMP

                    case "JDSTAMP":
                        // JDSTAMP and JTSTAMP both yield the same full DateTimeStamp, date and
                        // time together, not only their own part.
                        valueToReturn = jobCompliance.DateTimeStamp;
                        break;

                    #endregion

                    #region JTSTAMP

                    case "JTSTAMP":
                        valueToReturn = jobCompliance.DateTimeStamp;
                        break;

                    #endregion

                }
            }

            return valueToReturn;
        }

        #endregion
    }
}
