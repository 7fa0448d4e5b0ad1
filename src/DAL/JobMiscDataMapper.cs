/*
 * Maps entries of the job misc record to and from IJobMisc objects, and carries their notes and
 * links through IDataMapperNotesAndAttachments. GetFields lists seventeen field names.
 * GetKeyFields gives three keys: one by MCID alone and two selected by the Indexes values.
 * SetField and GetField translate each name to a property and back, and MCDSTMP and MCTSTMP each
 * fill half of one DateTimeStamp. Apart from the load notifications, each method tests for
 * IJobMisc and does nothing, or returns null or an empty string, when the object is anything else.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    public class JobMiscDataMapper : IDataMapper, IDataMapperNotesAndAttachments
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.JobMiscRecordNum;

        /// <summary>
        /// The keys the repository reads this record by.
        /// </summary>
        public enum Indexes
        {
            /// <summary>
            /// Each member equals a JCMasterDefs constant that GetKeyFields switches on, so
            /// (int)Indexes.Vendor selects the vendor key list. The two values must differ from
            /// each other and from 0, or the case labels there would not compile.
            /// </summary>
            Job_Vendor = JCMasterDefs.JobMiscByJobVendor,
            Vendor = JCMasterDefs.JobMiscByPrimaryVendor
        }

        #region IDataMapper Members

        /// <summary>
        /// Forwards to INotifyLoadData.BeginLoadData only when the object implements that
        /// interface.
        /// </summary>
        public void BeginLoadData( object dataObject )
        {
            INotifyLoadData objectThatNeedsNotification = dataObject as INotifyLoadData;

            if( objectThatNeedsNotification != null )
            {
                objectThatNeedsNotification.BeginLoadData();
            }
        }

        /// <summary>
        /// Closes the bracket on the same terms, with no check that a load was begun.
        /// </summary>
        public void EndLoadData( object dataObject )
        {
            INotifyLoadData objectThatNeedsNotification = dataObject as INotifyLoadData;

            if( objectThatNeedsNotification != null )
            {
                objectThatNeedsNotification.EndLoadData();
            }
        }

        /// <summary>
        /// Builds a new list on each call. Each of the seventeen names has a case in SetField and
        /// GetField, and MCID, MCJOB and MCVEND also appear in the key lists.
        /// </summary>
        public IEnumerable<string> GetFields()
        {
            List<string> tableFields = new List<string>();
            tableFields.Add( "MCID" );
            tableFields.Add( "MCJOB" );
            tableFields.Add( "MCVEND" );
            tableFields.Add( "MCREQD" );
            tableFields.Add( "MCREQFC" );
            tableFields.Add( "MCRECD" );
            tableFields.Add( "MCRECBY" );
            tableFields.Add( "MCOVRD" );
            tableFields.Add( "MCCERTN" );
            tableFields.Add( "MCTYPE" );
            tableFields.Add( "MCEFFD" );
            tableFields.Add( "MCRECDT" );
            tableFields.Add( "MCEXPD" );
            tableFields.Add( "MCDESC" );
            tableFields.Add( "MCOSTMP" );
            tableFields.Add( "MCDSTMP" );
            tableFields.Add( "MCTSTMP" );

            return tableFields;
        }

        /// <summary>
        /// Key 0 is MCID alone. The two numbered keys start with the vendor, or with the job then
        /// the vendor, and end in MCID, so entries that share those leading values are still
        /// ordered by MCID. Any other number throws NotImplementedException.
        /// </summary>
        public IEnumerable<string> GetKeyFields( int keyNum )
        {
            List<string> keyFields = new List<string>();

            switch( keyNum )
            {
                case 0:
                    keyFields.Add( "MCID" );
                    break;

                case JCMasterDefs.JobMiscByJobVendor:
                    keyFields.Add( "MCJOB" );
                    keyFields.Add( "MCVEND" );
                    keyFields.Add( "MCID" );
                    break;

                case JCMasterDefs.JobMiscByPrimaryVendor:
                    keyFields.Add( "MCVEND" );
                    keyFields.Add( "MCID" );
                    break;

                default:
                    throw new NotImplementedException();
            }

            return keyFields;
        }

        /// <summary>
        /// Ignores unknown names and objects that are not IJobMisc. Only MCEFFD, MCRECDT and MCEXPD
        /// accept DBNull. Every string field is cast directly, so DBNull there throws
        /// InvalidCastException, while a null value passes as a null string. A null value for a
        /// bool or double field throws on unboxing.
        /// </summary>
        public void SetField( object dataObject, string fieldName, object value )
        {
            IJobMisc jobMisc = dataObject as IJobMisc;

            if( jobMisc != null )
            {
                // Scratch holder for the stamp part being merged by the MCDSTMP and MCTSTMP cases.
                DateTime dt;

                switch( fieldName )
                {
                    #region MCID

                    case "MCID":
                        // MCID is held as a double, so the key value must arrive boxed as a
                        // double; a boxed int throws InvalidCastException.
                        jobMisc.JobMiscComplianceId = ( double )value;
                        break;

                    #endregion

                    #region MCJOB

                    case "MCJOB":
                        jobMisc.Job = ( string )value;
                        break;

                    #endregion

                    #region MCVEND

                    case "MCVEND":
                        jobMisc.Vendor = ( string )value;
                        break;

                    #endregion

                    #region MCREQD

                    case "MCREQD":
                        jobMisc.Required = ( bool )value;
                        break;

                    #endregion

                    #region MCREQFC

                    case "MCREQFC":
                        jobMisc.RequiredForFinalCompliance = ( bool )value;
                        break;

                    #endregion

                    #region MCRECD

                    case "MCRECD":
                        jobMisc.Received = ( bool )value;
                        break;

                    #endregion

                    #region MCRECBY

                    case "MCRECBY":
                        jobMisc.ReceivedBy = ( string )value;
                        break;

                    #endregion

                    #region MCOVRD

                    case "MCOVRD":
                        jobMisc.Override = ( bool )value;
                        break;

                    #endregion

                    #region MCCERTN

                    case "MCCERTN":
                        jobMisc.CertificateNumber = ( string )value;
                        break;

                    #endregion

                    #region MCTYPE

                    case "MCTYPE":
                        jobMisc.ComplianceType = ( string )value;
                        break;

                    #endregion

                    #region MCEFFD

                    case "MCEFFD":
                        // DBNull marks a missing date and becomes null, as in the two date fields
                        // that follow.
                        if( value.GetType() == typeof( DBNull ) )
                        {
                            jobMisc.EffectiveDate = null;
                        }
                        else
                        {
                            jobMisc.EffectiveDate = ( DateTime? )value;
                        }
                        break;

                    #endregion

                    #region MCRECDT

                    case "MCRECDT":
                        if( value.GetType() == typeof( DBNull ) )
                        {
                            jobMisc.DateReceived = null;
                        }
                        else
                        {
                            jobMisc.DateReceived = ( DateTime? )value;
                        }
                        break;

                    #endregion

                    #region MCEXPD

                    case "MCEXPD":
                        if( value.GetType() == typeof( DBNull ) )
                        {
                            jobMisc.DateExpired = null;
                        }
                        else
                        {
                            jobMisc.DateExpired = ( DateTime? )value;
                        }
                        break;

                    #endregion

                    #region MCDESC

                    case "MCDESC":
                        jobMisc.Description = ( string )value;
                        break;

                    #endregion

                    #region MCOSTMP

                    case "MCOSTMP":
                        jobMisc.OperatorStamp = ( string )value;
                        break;

                    #endregion

                    #region MCDSTMP

                    case "MCDSTMP":
                        // Keeps the stored hour, minute and second and takes only the day from the
                        // incoming value. A stored 14:05:09 merged with an incoming midnight stays
                        // 14:05:09 on the new day. Milliseconds are lost and Kind becomes
                        // Unspecified.
                        dt = ( DateTime )value;
                        jobMisc.DateTimeStamp = new DateTime( dt.Year, dt.Month, dt.Day, jobMisc.DateTimeStamp.Hour, jobMisc.DateTimeStamp.Minute, jobMisc.DateTimeStamp.Second );
                        break;

                    #endregion

                    #region MCTSTMP

                    case "MCTSTMP":
                        // Keeps the stored day and takes only the time of day from the incoming
                        // value, so setting MCDSTMP and MCTSTMP in either order gives the same
                        // merged stamp.
                        dt = ( DateTime )value;
                        jobMisc.DateTimeStamp = new DateTime( jobMisc.DateTimeStamp.Year, jobMisc.DateTimeStamp.Month, jobMisc.DateTimeStamp.Day, dt.Hour, dt.Minute, dt.Second );
                        break;

                        #endregion
                }
            }
        }

        /// <summary>
        /// Returns the property behind a name, boxed, or null for an object that is not an IJobMisc
        /// or for an unknown name. MCID comes back as a boxed double, so it matches the cast
        /// SetField uses.
        /// </summary>
        public object GetField( object dataObject, string fieldName )
        {
            IJobMisc jobMisc = dataObject as IJobMisc;
            object valueToReturn = null;

            if( jobMisc != null )
            {
                switch( fieldName )
                {
                    #region MCID

                    case "MCID":
                        valueToReturn = jobMisc.JobMiscComplianceId;
                        break;

                    #endregion

                    #region MCJOB

                    case "MCJOB":
                        valueToReturn = jobMisc.Job;
                        break;

                    #endregion

                    #region MCVEND

                    case "MCVEND":
                        valueToReturn = jobMisc.Vendor;
                        break;

                    #endregion

                    #region MCREQD

                    case "MCREQD":
                        valueToReturn = jobMisc.Required;
                        break;

                    #endregion

                    #region MCREQFC

                    case "MCREQFC":
                        valueToReturn = jobMisc.RequiredForFinalCompliance;
                        break;

                    #endregion

                    #region MCRECD

                    case "MCRECD":
                        valueToReturn = jobMisc.Received;
                        break;

                    #endregion

                    #region MCRECBY

                    case "MCRECBY":
                        valueToReturn = jobMisc.ReceivedBy;
                        break;

                    #endregion

                    #region MCOVRD

                    case "MCOVRD":
                        valueToReturn = jobMisc.Override;
                        break;

                    #endregion

                    #region MCCERTN

                    case "MCCERTN":
                        valueToReturn = jobMisc.CertificateNumber;
                        break;

                    #endregion

                    #region MCTYPE

                    case "MCTYPE":
                        valueToReturn = jobMisc.ComplianceType;
                        break;

                    #endregion

                    #region MCEFFD

                    case "MCEFFD":
                        valueToReturn = jobMisc.EffectiveDate;
                        break;

                    #endregion

                    #region MCRECDT

                    case "MCRECDT":
                        valueToReturn = jobMisc.DateReceived;
                        break;

                    #endregion

                    #region MCEXPD

                    case "MCEXPD":
                        valueToReturn = jobMisc.DateExpired;
                        break;

                    #endregion

                    #region MCDESC

                    case "MCDESC":
                        valueToReturn = jobMisc.Description;
                        break;

                    #endregion

                    #region MCOSTMP

                    case "MCOSTMP":
                        valueToReturn = jobMisc.OperatorStamp;
                        break;

                    #endregion

                    #region MCDSTMP

                    case "MCDSTMP":
                        // MCDSTMP and MCTSTMP both return the whole DateTimeStamp, date and time
                        // together.
                        valueToReturn = jobMisc.DateTimeStamp;
                        break;

                    #endregion

                    #region MCTSTMP

                    case "MCTSTMP":
                        valueToReturn = jobMisc.DateTimeStamp;
                        break;

                        #endregion
                }
            }

            return valueToReturn;
        }

        #endregion

        #region IDataMapperNotesAndAttachments Members

        /// <summary>
        /// Returns whatever the Links property yields, or null when the object is not an IJobMisc.
        /// </summary>
        public ArrayList GetLinks( object dataObject )
        {
            IJobMisc jobMisc = dataObject as IJobMisc;
            ArrayList linksToReturn = null;

            if( jobMisc != null )
            {
                linksToReturn = jobMisc.Links;
            }

            return linksToReturn;
        }

        /// <summary>
        /// Returns string.Empty, not null, for an object that is not an IJobMisc, unlike GetLinks,
        /// which returns null in that case. Whatever Notes holds, null included, is returned as it
        /// is.
        /// </summary>
        public string GetNotes( object dataObject )
        {
            IJobMisc jobMisc = dataObject as IJobMisc;
            string notesToReturn = string.Empty;

            if( jobMisc != null )
            {
                notesToReturn = jobMisc.Notes;
            }

            return notesToReturn;
        }

        /// <summary>
        /// Assigns the list as given, null included, and does nothing for an object that is not an
        /// IJobMisc.
        /// </summary>
        public void SetLinks( object dataObject, ArrayList value )
        {
            IJobMisc jobMisc = dataObject as IJobMisc;

            if( jobMisc != null )
            {
                jobMisc.Links = value;
            }
        }

        /// <summary>
        /// Stores the notes as given, null included, and silently skips any object that is not an
        /// IJobMisc.
        /// </summary>
        public void SetNotes( object dataObject, string value )
        {
            IJobMisc jobMisc = dataObject as IJobMisc;

            if( jobMisc != null )
            {
                jobMisc.Notes = value;
            }
        }

        #endregion
    }
}
