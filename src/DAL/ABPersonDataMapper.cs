/*
 * Translates between an IABPerson object and the thirteen named fields of an address book person
 * record, for the IDataMapper contract. GetFields names them, GetKeyFields offers one key on the
 * contact ID, and SetField and GetField move a single field by name through matching switches. An
 * object that is not an IABPerson, or a name outside the list, is passed over, and GetField then
 * returns null. PNCOID carries a contact ID into CompanyContactID, and the separate date and time
 * stamp fields meet in DateTimeStamp.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps an address book person, keyed by contact ID alone.
    /// </summary>
    public class ABPersonDataMapper : IDataMapper
    {
        /// <summary>
        /// Forwards only to objects that implement INotifyLoadData; EndLoadData below follows the
        /// same rule.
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
            // The names are handed out in this order, and each has a matching case in SetField and
            // GetField.
            List<string> fields = new List<string>();

            fields.Add("PNID");
            fields.Add("PNNAME");
            fields.Add("PNSORT");
            fields.Add("PNPHONE");
            fields.Add("PNFAX");
            fields.Add("PNMOBIL");
            fields.Add("PNEMAIL");
            fields.Add("PNCOID");
            fields.Add("PNINACT");
            fields.Add("PNEXT");
            fields.Add("PNOSTMP");
            fields.Add("PNDSTMP");
            fields.Add("PNTSTMP");
            return fields;
        }

        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();

            // Only key 0, the contact ID, exists; any other number throws NotImplementedException.
            switch (keyNum)
            {
                case 0:
                    keys.Add("PNID");
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            // Each string field takes a string or null, while PNINACT unboxes a bool and throws on
            // a null or any other type.
            IABPerson obj = dataObject as IABPerson;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "PNID":
                        obj.ContactID = (string)value;
                        break;
                    case "PNNAME":
                        obj.PersonName = (string)value;
                        break;
                    case "PNSORT":
                        obj.SortAs = (string)value;
                        break;
                    case "PNPHONE":
                        obj.BusinessPhone = (string)value;
                        break;
                    case "PNFAX":
                        obj.BusinessFax = (string)value;
                        break;
                    case "PNMOBIL":
                        obj.MobilePhone = (string)value;
                        break;
                    case "PNEMAIL":
                        obj.EmailAddress = (string)value;
                        break;
                    case "PNCOID":
                        obj.CompanyContactID = (string)value;
                        break;
                    case "PNINACT":
                        obj.Inactive = (bool)value;
                        break;
                    case "PNEXT":
                        obj.BusinessExtension = (string)value;
                        break;
                    case "PNOSTMP":
                        obj.OperatorStamp = (string)value;
                        break;
                    case "PNDSTMP":
                        // The date and the time stamp each replace their own half of DateTimeStamp.
                        obj.DateTimeStamp = ((DateTime)value).Date + obj.DateTimeStamp.TimeOfDay;
                        break;
                    case "PNTSTMP":
                        // Only the time part replaces the stamp's time and the date stays: day D
                        // at 10:00 given 17:20 becomes day D at 17:20, so PNDSTMP and PNTSTMP may
                        // come in either order.
                        obj.DateTimeStamp = obj.DateTimeStamp.Date + ((DateTime)value).TimeOfDay;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            IABPerson obj = dataObject as IABPerson;
            // Null is returned when the name is unknown or the object is not an IABPerson.
            object value = null;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "PNID":
                        value = obj.ContactID;
                        break;
                    case "PNNAME":
                        value = obj.PersonName;
                        break;
                    case "PNSORT":
                        value = obj.SortAs;
                        break;
                    case "PNPHONE":
                        value = obj.BusinessPhone;
                        break;
                    case "PNFAX":
                        value = obj.BusinessFax;
                        break;
                    case "PNMOBIL":
                        value = obj.MobilePhone;
                        break;
                    case "PNEMAIL":
                        value = obj.EmailAddress;
                        break;
                    case "PNCOID":
                        value = obj.CompanyContactID;
                        break;
                    case "PNINACT":
                        value = obj.Inactive;
                        break;
                    case "PNEXT":
                        value = obj.BusinessExtension;
                        break;
                    case "PNOSTMP":
                        value = obj.OperatorStamp;
                        break;
                    // Both stamp names return the full DateTimeStamp, with date and time together.
                    case "PNDSTMP":
                    case "PNTSTMP":
                        value = obj.DateTimeStamp;
                        break;
                }
            }

            return value;
        }
    }
}
