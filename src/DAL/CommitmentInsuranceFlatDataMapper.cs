/*
 * Maps a commitment's flat insurance record between named master-file fields and an
 * ICommitmentInsuranceFlat entity, and also reads and writes that entity's notes and links.
 * GetFields and GetKeyFields describe the record, SetField loads one raw value at a time into the
 * entity, and GetField reads one back out, with BeginLoadData and EndLoadData forwarding load
 * notices to entities that implement INotifyLoadData. The record has four header fields, then six
 * insurance groups of ten fields each, then separate date and time stamp fields that both feed the
 * single DateTimeStamp property. Every method checks the object's type with `as` and quietly does
 * nothing for any other object: setters return, GetField and GetLinks give null, and GetNotes
 * gives an empty string.
 */
using System;
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Provides the data mapper for Commitment Insurance Flat
    /// </summary>
    public class CommitmentInsuranceFlatDataMapper : IDataMapper, IDataMapperNotesAndAttachments
    {
        /// <summary>
        /// The record number in the job cost master file.
        /// </summary>
        public const int RecordId = JCMasterDefs.CommitmentRecordNum;

        #region IDataMapper Members

        /// <summary>
        /// Sends the begin-of-load notice only when the object implements INotifyLoadData; any
        /// other object, null included, passes through without error because `as` yields null.
        /// </summary>
        public void BeginLoadData(object dataObject)
        {
            var notifyLoadData = dataObject as INotifyLoadData;
            if (notifyLoadData != null)
                notifyLoadData.BeginLoadData();
        }

        /// <summary>
        /// Closes the bracket opened by BeginLoadData, with the same INotifyLoadData check and the
        /// same silent skip for other objects.
        /// </summary>
        public void EndLoadData(object dataObject)
        {
            var notifyLoadData = dataObject as INotifyLoadData;
            if (notifyLoadData != null)
                notifyLoadData.EndLoadData();
        }

        /// <summary>
        /// Builds a new list on each call, so a caller that changes it affects no other caller. It
        /// holds 66 names: commitment, description, vendor and job; then six groups (SWC, SAT, SGL,
        /// SUM, SM1, SM2), each listing the suffixes CO, PR, PCY, EFFD, EXPD, LIM, RCVD, RECD,
        /// RECB, OVRD; then SDSTAMP and STSTAMP. Each name here has a matching case in SetField and
        /// GetField.
        /// </summary>
        public IEnumerable<string> GetFields()
        {
            return new List<string>()
            { 
                "SUB",
                "SDESC",
                "SVENDOR",
                "SJOB",
                "SWCCO",
                "SWCPR",
                "SWCPCY",
                "SWCEFFD",
                "SWCEXPD",
                "SWCLIM",
                "SWCRCVD",
                "SWCRECD",
                "SWCRECB",
                "SWCOVRD",
                "SATCO",
                "SATPR",
                "SATPCY",
                "SATEFFD",
                "SATEXPD",
                "SATLIM",
                "SATRCVD",
                "SATRECD",
                "SATRECB",
                "SATOVRD",
                "SGLCO",
                "SGLPR",
                "SGLPCY",
                "SGLEFFD",
                "SGLEXPD",
                "SGLLIM",
                "SGLRCVD",
                "SGLRECD",
                "SGLRECB",
                "SGLOVRD",
                "SUMCO",
                "SUMPR",
                "SUMPCY",
                "SUMEFFD",
                "SUMEXPD",
                "SUMLIM",
                "SUMRCVD",
                "SUMRECD",
                "SUMRECB",
                "SUMOVRD",
                "SM1CO",
                "SM1PR",
                "SM1PCY",
                "SM1EFFD",
                "SM1EXPD",
                "SM1LIM",
                "SM1RCVD",
                "SM1RECD",
                "SM1RECB",
                "SM1OVRD",
                "SM2CO",
                "SM2PR",
                "SM2PCY",
                "SM2EFFD",
                "SM2EXPD",
                "SM2LIM",
                "SM2RCVD",
                "SM2RECD",
                "SM2RECB",
                "SM2OVRD",
                "SDSTAMP",
                "STSTAMP"
            };
        }

        /// <summary>
        /// Only key 0 is defined, and it holds SUB alone. Any other key number throws
        /// NotImplementedException instead of returning an empty list.
        /// </summary>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            var retVal = new List<string>();
            switch (keyNum)
            {
                case 0:
                    retVal.Add("SUB");
                    break;
                default:
                    throw new NotImplementedException();
            }
            return retVal;
        }

        /// <summary>
        /// Unboxes or casts the raw value straight to the property's type, so a boxed value of
        /// another type throws InvalidCastException. An object that is not an
        /// ICommitmentInsuranceFlat is ignored.
        /// </summary>
        public void SetField(object dataObject, string fieldName, object value)
        {
            var entity = dataObject as ICommitmentInsuranceFlat;
            if (entity == null)
                return;

            // String fields accept null through the (string) cast, but the bool and double fields
            // need a boxed value of exactly that type; null or DBNull in one of them throws.
            switch (fieldName)
            {
                case "SUB":
                    entity.Commitment = (string)value;
                    break;
                case "SDESC":
                    entity.Description = (string)value;
                    break;
                case "SVENDOR":
                    entity.Vendor = (string)value;
                    break;
                case "SJOB":
                    entity.Job = (string)value;
                    break;
                // The SWC fields go to the WorkersComp properties. Each later group repeats the
                // same ten suffixes with the same types: CO, PCY and RECB are strings; EFFD, EXPD
                // and RECD are nullable dates; LIM is a double; PR, RCVD and OVRD are bools.
                case "SWCCO":
                    entity.WorkersCompCompany = (string)value;
                    break;
                case "SWCPCY":
                    entity.WorkersCompPolicy = (string)value;
                    break;
                case "SWCEFFD":
                    // Date fields are the only ones that test for DBNull, which becomes null on
                    // the nullable property. Any other value must be a boxed DateTime. The value
                    // itself must not be null, because GetType is called on it.
                    if (value.GetType() == typeof(System.DBNull))
                        entity.WorkersCompEffDate = null;
                    else
                        entity.WorkersCompEffDate = (DateTime?)value;
                    break;
                case "SWCEXPD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.WorkersCompExpDate = null;
                    else
                        entity.WorkersCompExpDate = (DateTime?)value;
                    break;
                // (double)value needs a boxed double; a boxed int, float or decimal throws
                // InvalidCastException even when the number would fit.
                case "SWCLIM":
                    entity.WorkersCompLimit = (double)value;
                    break;
                case "SWCPR":
                    entity.WorkersCompRequired = (bool)value;
                    break;
                case "SWCRCVD":
                    entity.WorkersCompReceived = (bool)value;
                    break;
                case "SWCRECD":
                    // The received date uses the same DBNull-to-null rule as the effective and
                    // expiration dates above.
                    if (value.GetType() == typeof(System.DBNull))
                        entity.WorkCompReceivedDate = null;
                    else
                        entity.WorkCompReceivedDate = (DateTime?)value;
                    break;
                case "SWCRECB":
                    entity.WorkersCompReceivedBy = (string)value;
                    break;
                case "SWCOVRD":
                    entity.WorkersCompOverride = (bool)value;
                    break;
                // The automobile group uses the same ten suffixes, types and DBNull handling as
                // the workers' comp group.
                case "SATCO":
                    entity.AutomobileCompany = (string)value;
                    break;
                case "SATPCY":
                    entity.AutomobilePolicy = (string)value;
                    break;
                case "SATEFFD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.AutomobileEffectiveDate = null;
                    else
                        entity.AutomobileEffectiveDate = (DateTime?)value;
                    break;
                case "SATEXPD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.AutomobileExpDate = null;
                    else
                        entity.AutomobileExpDate = (DateTime?)value;
                    break;
                case "SATLIM":
                    entity.AutomobileLimit = (double)value;
                    break;
                case "SATPR":
                    entity.AutomobileRequired = (bool)value;
                    break;
                case "SATRCVD":
                    entity.AutomobileReceived = (bool)value;
                    break;
                case "SATRECD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.AutomobileReceivedDate = null;
                    else
                        entity.AutomobileReceivedDate = (DateTime?)value;
                    break;
                case "SATRECB":
                    entity.AutomobileReceivedBy = (string)value;
                    break;
                case "SATOVRD":
                    entity.AutomobileOverride = (bool)value;
                    break;
                // The general liability group follows the same pattern as the groups above.
                case "SGLCO":
                    entity.GeneralLiabilityCompany = (string)value;
                    break;
                case "SGLPCY":
                    entity.GeneralLiabilityPolicy = (string)value;
                    break;
                case "SGLEFFD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.GenLiabilityEffDate = null;
                    else
                        entity.GenLiabilityEffDate = (DateTime?)value;
                    break;
                case "SGLEXPD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.GenLiabilityExpDate = null;
                    else
                        entity.GenLiabilityExpDate = (DateTime?)value;
                    break;
                case "SGLLIM":
                    entity.GeneralLiabilityLimit = (double)value;
                    break;
                case "SGLPR":
                    entity.GenLiabilityRequired = (bool)value;
                    break;
                case "SGLRCVD":
                    entity.GenLiabilityReceived = (bool)value;
                    break;
                case "SGLRECD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.GenLiabReceivedDate = null;
                    else
                        entity.GenLiabReceivedDate = (DateTime?)value;
                    break;
                case "SGLRECB":
                    entity.GenLiabReceivedBy = (string)value;
                    break;
                case "SGLOVRD":
                    entity.GenLiabilityOverride = (bool)value;
                    break;
                // The umbrella group follows the same pattern as the groups above.
                case "SUMCO":
                    entity.UmbrellaCompany = (string)value;
                    break;
                case "SUMPCY":
                    entity.UmbrellaPolicy = (string)value;
                    break;
                case "SUMEFFD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.UmbrellaEffectiveDate = null;
                    else
                        entity.UmbrellaEffectiveDate = (DateTime?)value;
                    break;
                case "SUMEXPD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.UmbrellaExpirationDate = null;
                    else
                        entity.UmbrellaExpirationDate = (DateTime?)value;
                    break;
                case "SUMLIM":
                    entity.UmbrellaLimit = (double)value;
                    break;
                case "SUMPR":
                    entity.UmbrellaRequired = (bool)value;
                    break;
                case "SUMRCVD":
                    entity.UmbrellaReceived = (bool)value;
                    break;
                case "SUMRECD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.UmbrellaReceivedDate = null;
                    else
                        entity.UmbrellaReceivedDate = (DateTime?)value;
                    break;
                case "SUMRECB":
                    entity.UmbrellaReceivedBy = (string)value;
                    break;
                case "SUMOVRD":
                    entity.UmbrellaOverride = (bool)value;
                    break;
                // The first miscellaneous group follows the same pattern, with its properties
                // named as they appear here.
                case "SM1CO":
                    entity.Miscellaneous1Company = (string)value;
                    break;
                case "SM1PCY":
                    entity.Miscellaneous1Policy = (string)value;
                    break;
                case "SM1EFFD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.Miscellanes1EffectvDat = null;
                    else
                        entity.Miscellanes1EffectvDat = (DateTime?)value;
                    break;
                case "SM1EXPD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.Miscellanes1ExpirtnDat = null;
                    else
                        entity.Miscellanes1ExpirtnDat = (DateTime?)value;
                    break;
                case "SM1LIM":
                    entity.Miscellaneous1Limit = (double)value;
                    break;
                case "SM1PR":
                    entity.Miscellaneous1Required = (bool)value;
                    break;
                case "SM1RCVD":
                    entity.Miscellaneous1Received = (bool)value;
                    break;
                case "SM1RECD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.Miscellaneous1RecvdDat = null;
                    else
                        entity.Miscellaneous1RecvdDat = (DateTime?)value;
                    break;
                case "SM1RECB":
                    entity.Miscellaneous1RecvedBy = (string)value;
                    break;
                case "SM1OVRD":
                    entity.Miscellaneous1Override = (bool)value;
                    break;
                // The second miscellaneous group mirrors the first, field for field.
                case "SM2CO":
                    entity.Miscellaneous2Company = (string)value;
                    break;
                case "SM2PCY":
                    entity.Miscellaneous2Policy = (string)value;
                    break;
                case "SM2EFFD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.Miscellanes2EffectvDat = null;
                    else
                        entity.Miscellanes2EffectvDat = (DateTime?)value;
                    break;
                case "SM2EXPD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.Miscellanes2ExpirtnDat = null;
                    else
                        entity.Miscellanes2ExpirtnDat = (DateTime?)value;
                    break;
                case "SM2LIM":
                    entity.Miscellaneous2Limit = (double)value;
                    break;
                case "SM2PR":
                    entity.Miscellaneous2Required = (bool)value;
                    break;
                case "SM2RCVD":
                    entity.Miscellaneous2Received = (bool)value;
                    break;
                case "SM2RECD":
                    if (value.GetType() == typeof(System.DBNull))
                        entity.Miscellaneous2RecvdDat = null;
                    else
                        entity.Miscellaneous2RecvdDat = (DateTime?)value;
                    break;
                case "SM2RECB":
                    entity.Miscellaneous2RecvedBy = (string)value;
                    break;
                case "SM2OVRD":
                    entity.Miscellaneous2Override = (bool)value;
                    break;
                // The date stamp and the time stamp share one DateTimeStamp. This case takes only
                // the year, month and day from the value and keeps the current hour, minute and
                // second, so the two fields can arrive in either order and still combine. Example:
                // the stamp holds 08:30:15 and a new day arrives with time 00:00:00; the result is
                // the new day at 08:30:15. Milliseconds are dropped and the new value's Kind is
                // Unspecified.
                case "SDSTAMP":
                    var date = (DateTime)value;
                    entity.DateTimeStamp = new DateTime(date.Year, date.Month, date.Day,
                        entity.DateTimeStamp.Hour, entity.DateTimeStamp.Minute, entity.DateTimeStamp.Second);
                    break;
                // This is the other half of the merge. It keeps the stamp's current year, month
                // and day and takes only the hour, minute and second from the value. Example: the
                // stamp's day at 08:30:15, given 17:05:42, becomes the same day at 17:05:42. Any
                // fraction of a second from either side is lost.
                case "STSTAMP":
                    var time = (DateTime)value;
                    entity.DateTimeStamp = new DateTime(entity.DateTimeStamp.Year, entity.DateTimeStamp.Month, entity.DateTimeStamp.Day,
                    time.Hour, time.Minute, time.Second);
                    break;
                // Unknown names are ignored, so a name added to GetFields without a case here
                // would never be loaded, and no error would show it.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the property value boxed as an object. An unknown field name and a non-matching
        /// object both give null, so a caller cannot tell those two cases from a property that is
        /// itself null.
        /// </summary>
        public object GetField(object dataObject, string fieldName)
        {
            object retVal = null;
            var entity = dataObject as ICommitmentInsuranceFlat;
            if (entity == null)
                return retVal;

            switch (fieldName)
            {
                case "SUB":
                    retVal = entity.Commitment;
                    break;
                case "SDESC":
                    retVal = entity.Description;
                    break;
                case "SVENDOR":
                    retVal = entity.Vendor;
                    break;
                case "SJOB":
                    retVal = entity.Job;
                    break;
                case "SWCCO":
                    retVal = entity.WorkersCompCompany;
                    break;
                case "SWCPCY":
                    retVal = entity.WorkersCompPolicy;
                    break;
                // An empty nullable date boxes to a null reference, not DBNull. SetField accepts
                // DBNull on the way in, but GetField hands back plain null on the way out.
                case "SWCEFFD":
                    retVal = entity.WorkersCompEffDate;
                    break;
                case "SWCEXPD":
                    retVal = entity.WorkersCompExpDate;
                    break;
                // The limit comes back as a boxed double, the same type SetField needs on the way
                // in.
                case "SWCLIM":
                    retVal = entity.WorkersCompLimit;
                    break;
                case "SWCPR":
                    retVal = entity.WorkersCompRequired;
                    break;
                case "SWCRCVD":
                    retVal = entity.WorkersCompReceived;
                    break;
                case "SWCRECD":
                    retVal = entity.WorkCompReceivedDate;
                    break;
                case "SWCRECB":
                    retVal = entity.WorkersCompReceivedBy;
                    break;
                case "SWCOVRD":
                    retVal = entity.WorkersCompOverride;
                    break;
                case "SATCO":
                    retVal = entity.AutomobileCompany;
                    break;
                case "SATPCY":
                    retVal = entity.AutomobilePolicy;
                    break;
                case "SATEFFD":
                    retVal = entity.AutomobileEffectiveDate;
                    break;
                case "SATEXPD":
                    retVal = entity.AutomobileExpDate;
                    break;
                case "SATLIM":
                    retVal = entity.AutomobileLimit;
                    break;
                case "SATPR":
                    retVal = entity.AutomobileRequired;
                    break;
                case "SATRCVD":
                    retVal = entity.AutomobileReceived;
                    break;
                case "SATRECD":
                    retVal = entity.AutomobileReceivedDate;
                    break;
                case "SATRECB":
                    retVal = entity.AutomobileReceivedBy;
                    break;
                case "SATOVRD":
                    retVal = entity.AutomobileOverride;
                    break;
                case "SGLCO":
                    retVal = entity.GeneralLiabilityCompany;
                    break;
                case "SGLPCY":
                    retVal = entity.GeneralLiabilityPolicy;
                    break;
                case "SGLEFFD":
                    retVal = entity.GenLiabilityEffDate;
                    break;
                case "SGLEXPD":
                    retVal = entity.GenLiabilityExpDate;
                    break;
                case "SGLLIM":
                    retVal = entity.GeneralLiabilityLimit;
                    break;
                case "SGLPR":
                    retVal = entity.GenLiabilityRequired;
                    break;
                case "SGLRCVD":
                    retVal = entity.GenLiabilityReceived;
                    break;
                case "SGLRECD":
                    retVal = entity.GenLiabReceivedDate;
                    break;
                case "SGLRECB":
                    retVal = entity.GenLiabReceivedBy;
                    break;
                case "SGLOVRD":
                    retVal = entity.GenLiabilityOverride;
                    break;
                case "SUMCO":
                    retVal = entity.UmbrellaCompany;
                    break;
                case "SUMPCY":
                    retVal = entity.UmbrellaPolicy;
                    break;
                case "SUMEFFD":
                    retVal = entity.UmbrellaEffectiveDate;
                    break;
                case "SUMEXPD":
                    retVal = entity.UmbrellaExpirationDate;
                    break;
                case "SUMLIM":
                    retVal = entity.UmbrellaLimit;
                    break;
                case "SUMPR":
                    retVal = entity.UmbrellaRequired;
                    break;
                case "SUMRCVD":
                    retVal = entity.UmbrellaReceived;
                    break;
                case "SUMRECD":
                    retVal = entity.UmbrellaReceivedDate;
                    break;
                case "SUMRECB":
                    retVal = entity.UmbrellaReceivedBy;
                    break;
                case "SUMOVRD":
                    retVal = entity.UmbrellaOverride;
                    break;
                case "SM1CO":
                    retVal = entity.Miscellaneous1Company;
                    break;
                case "SM1PCY":
                    retVal = entity.Miscellaneous1Policy;
                    break;
                case "SM1EFFD":
                    retVal = entity.Miscellanes1EffectvDat;
                    break;
                case "SM1EXPD":
                    retVal = entity.Miscellanes1ExpirtnDat;
                    break;
                case "SM1LIM":
                    retVal = entity.Miscellaneous1Limit;
                    break;
                case "SM1PR":
                    retVal = entity.Miscellaneous1Required;
                    break;
                case "SM1RCVD":
                    retVal = entity.Miscellaneous1Received;
                    break;
                case "SM1RECD":
                    retVal = entity.Miscellaneous1RecvdDat;
                    break;
                case "SM1RECB":
                    retVal = entity.Miscellaneous1RecvedBy;
                    break;
                case "SM1OVRD":
                    retVal = entity.Miscellaneous1Override;
                    break;
                case "SM2CO":
                    retVal = entity.Miscellaneous2Company;
                    break;
                case "SM2PCY":
                    retVal = entity.Miscellaneous2Policy;
                    break;
                case "SM2EFFD":
                    retVal = entity.Miscellanes2EffectvDat;
                    break;
                case "SM2EXPD":
                    retVal = entity.Miscellanes2ExpirtnDat;
                    break;
                case "SM2LIM":
                    retVal = entity.Miscellaneous2Limit;
                    break;
                case "SM2PR":
                    retVal = entity.Miscellaneous2Required;
                    break;
                case "SM2RCVD":
                    retVal = entity.Miscellaneous2Received;
                    break;
                case "SM2RECD":
                    retVal = entity.Miscellaneous2RecvdDat;
                    break;
                case "SM2RECB":
                    retVal = entity.Miscellaneous2RecvedBy;
                    break;
                case "SM2OVRD":
                    retVal = entity.Miscellaneous2Override;
                    break;
                // Neither stamp field is split here. Both SDSTAMP and STSTAMP return the whole
                // DateTimeStamp, date and time together.
                case "SDSTAMP":
                    retVal = entity.DateTimeStamp;
                    break;
                case "STSTAMP":
                    retVal = entity.DateTimeStamp;
                    break;
                default:
                    break;
            }

            return retVal;
        }
        #endregion

        #region IDataMapperNotesAndAttachments Members

        /// <summary>
        /// Gives null rather than an empty list when the object is not an ICommitmentInsuranceFlat.
        /// </summary>
        public System.Collections.ArrayList GetLinks(object dataObject)
        {
            var entity = dataObject as ICommitmentInsuranceFlat;
            System.Collections.ArrayList retVal = null;
            if (entity != null)
                retVal = entity.Links;
            return retVal;
        }

        /// <summary>
        /// Starts from string.Empty, so a non-matching object gives an empty string, unlike
        /// GetLinks, which gives null. For a matching entity the result is whatever Notes holds,
        /// which may itself be null.
        /// </summary>
        public string GetNotes(object dataObject)
        {
            var entity = dataObject as ICommitmentInsuranceFlat;
            var retVal = string.Empty;
            if (entity != null)
                retVal = entity.Notes;
            return retVal;
        }

        /// <summary>
        /// Assigns the given list to the entity's Links as passed, null included. Any other object
        /// is ignored.
        /// </summary>
        public void SetLinks(object dataObject, System.Collections.ArrayList value)
        {
            var entity = dataObject as ICommitmentInsuranceFlat;
            if (entity != null)
                entity.Links = value;
        }

        /// <summary>
        /// Stores the notes text on a matching entity; calls for any other object have no effect.
        /// </summary>
        public void SetNotes(object dataObject, string value)
        {
            var entity = dataObject as ICommitmentInsuranceFlat;
            if (entity != null)
                entity.Notes = value;
        }

        #endregion

    }
}
