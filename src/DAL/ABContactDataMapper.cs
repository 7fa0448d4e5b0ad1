/*
 * Translates between an IABContact object and the seven named fields of an address book contact
 * record, for the IDataMapper contract, one field at a time through matching switches in SetField
 * and GetField. Objects of another type and unknown field names are passed over. Two key layouts
 * exist: the contact ID alone, and the name followed by the inactive flag. The record's date and
 * time stamp fields meet in DateTimeStamp.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps an address book contact, keyed by contact ID, or by name and then the inactive flag.
    /// </summary>
    public class ABContactDataMapper : IDataMapper
    {
        /// <summary>
        /// Forwards only to objects that implement INotifyLoadData, here and in EndLoadData.
        /// </summary>
        public void BeginLoadData(object dataObject)
        {
            INotifyLoadData notifyObject = dataObject as INotifyLoadData;
            if (notifyObject != null) notifyObject.BeginLoadData();
        }

        public void EndLoadData(object dataObject)
        {
            INotifyLoadData notifyObject = dataObject as INotifyLoadData;
            if (notifyObject != null) notifyObject.EndLoadData();
        }

        public IEnumerable<string> GetFields()
        {
            List<string> fields = new List<string>();

            fields.Add("CTID");
            fields.Add("CTNAME");
            fields.Add("CTTYPE");
            fields.Add("CTINACT");
            fields.Add("CTOSTMP");
            fields.Add("CTDSTMP");
            fields.Add("CTTSTMP");
            return fields;
        }

        /// <summary>
        /// Key numbers other than 0 and 1 throw NotImplementedException.
        /// </summary>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();

            // Key 1 keeps the records of one name together, active ones first.
            switch (keyNum)
            {
                case 0:
                    keys.Add("CTID");
                    break;
                case 1:
                    keys.Add("CTNAME");
                    keys.Add("CTINACT");
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        /// <summary>
        /// Field names missing from the switch are ignored, as are objects that are not IABContact.
        /// </summary>
        public void SetField(object dataObject, string fieldName, object value)
        {
            IABContact obj = dataObject as IABContact;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "CTID":
                        obj.ContactID = (string)value;
                        break;
                    case "CTNAME":
                        obj.ContactName = (string)value;
                        break;
                    case "CTTYPE":
                        // Type is stored as a short, so the value must be a boxed short: a boxed
                        // int or a null throws on this cast.
                        obj.Type = (short)value;
                        break;
                    case "CTINACT":
                        obj.Inactive = (bool)value;
                        break;
                    case "CTOSTMP":
                        obj.OperatorStamp = (string)value;
                        break;
                    case "CTDSTMP":
                        // The date and the time stamp each replace their own half of DateTimeStamp.
                        obj.DateTimeStamp = ((DateTime)value).Date + obj.DateTimeStamp.TimeOfDay;
                        break;
                    case "CTTSTMP":
                        // Only the time part is taken and the date is kept, so CTDSTMP and CTTSTMP
                        // can be set in either order: day D and then 08:15 give day D at 08:15
                        // either way.
                        obj.DateTimeStamp = obj.DateTimeStamp.Date + ((DateTime)value).TimeOfDay;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            IABContact obj = dataObject as IABContact;
            // Null is returned for unknown field names and for objects that are not IABContact.
            object value = null;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "CTID":
                        value = obj.ContactID;
                        break;
                    case "CTNAME":
                        value = obj.ContactName;
                        break;
                    case "CTTYPE":
                        value = obj.Type;
                        break;
                    case "CTINACT":
                        value = obj.Inactive;
                        break;
                    case "CTOSTMP":
                        value = obj.OperatorStamp;
                        break;
                    // Both stamp fields hand back the whole DateTimeStamp.
                    case "CTDSTMP":
                    case "CTTSTMP":
                        value = obj.DateTimeStamp;
                        break;
                }
            }

            return value;
        }
    }
}
