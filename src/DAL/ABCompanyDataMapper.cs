/*
 * Translates between an IABCompany object and the named fields of an address book company record,
 * for the data engine's IDataMapper contract. GetFields lists the twelve field names, GetKeyFields
 * gives the single key, and SetField and GetField move one field at a time by name through
 * matching switches. An object that is not an IABCompany, or a field name outside the list, is
 * passed over: SetField changes nothing and GetField returns null. The record's separate date and
 * time stamp fields meet in the one DataTimeStamp property.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Maps an address book company, keyed by contact ID alone.
    /// </summary>
    public class ABCompanyDataMapper : IDataMapper
    {
        /// <summary>
        /// Forwards the notice only when the object implements INotifyLoadData; any other object is
        /// left alone, and EndLoadData below does the same.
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

            fields.Add("COID");
            fields.Add("CONAME");
            fields.Add("COSORT");
            fields.Add("COTYPE");
            fields.Add("COPRIME");
            fields.Add("COPHONE");
            fields.Add("COFAX");
            fields.Add("COEMAIL");
            fields.Add("COINACT");
            fields.Add("COOSTMP");
            fields.Add("CODSTMP");
            fields.Add("COTSTMP");
            return fields;
        }

        /// <summary>
        /// Only key 0 exists; any other key number throws NotImplementedException.
        /// </summary>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();

            switch (keyNum)
            {
                case 0:
                    keys.Add("COID");
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            // The casts below demand the stored type exactly: a string field takes a string or
            // null, but COINACT unboxes a bool, so a null or any other type there throws.
            IABCompany obj = dataObject as IABCompany;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "COID":
                        obj.ContactID = (string)value;
                        break;
                    case "CONAME":
                        obj.CompanyName = (string)value;
                        break;
                    case "COSORT":
                        obj.SortAs = (string)value;
                        break;
                    case "COTYPE":
                        obj.Type = (string)value;
                        break;
                    case "COPRIME":
                        obj.PrimaryContactID = (string)value;
                        break;
                    case "COPHONE":
                        obj.PrimaryPhone = (string)value;
                        break;
                    case "COFAX":
                        obj.PrimaryFax = (string)value;
                        break;
                    case "COEMAIL":
                        obj.EmailAddress = (string)value;
                        break;
                    case "COINACT":
                        obj.Inactive = (bool)value;
                        break;
                    case "COOSTMP":
                        obj.OperatorStamp = (string)value;
                        break;
                    case "CODSTMP":
                        // The date and the time stamp each replace their own half of the stamp.
                        obj.DataTimeStamp = ((DateTime)value).Date + obj.DataTimeStamp.TimeOfDay;
                        break;
                    case "COTSTMP":
                        // COTSTMP keeps the date and takes only the time, so the two fields may
                        // arrive in either order: a stamp of day D at 09:00 given CODSTMP day E
                        // and then COTSTMP 16:45 ends as day E at 16:45, and the reverse order
                        // gives the same.
                        obj.DataTimeStamp = obj.DataTimeStamp.Date + ((DateTime)value).TimeOfDay;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            IABCompany obj = dataObject as IABCompany;
            // Stays null for an unknown field name or for an object that is not an IABCompany.
            object value = null;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "COID":
                        value = obj.ContactID;
                        break;
                    case "CONAME":
                        value = obj.CompanyName;
                        break;
                    case "COSORT":
                        value = obj.SortAs;
                        break;
                    case "COTYPE":
                        value = obj.Type;
                        break;
                    case "COPRIME":
                        value = obj.PrimaryContactID;
                        break;
                    case "COPHONE":
                        value = obj.PrimaryPhone;
                        break;
                    case "COFAX":
                        value = obj.PrimaryFax;
                        break;
                    case "COEMAIL":
                        value = obj.EmailAddress;
                        break;
                    case "COINACT":
                        value = obj.Inactive;
                        break;
                    case "COOSTMP":
                        value = obj.OperatorStamp;
                        break;
                    // Both stamp fields return the whole DataTimeStamp, date and time together;
                    // nothing here splits it.
                    case "CODSTMP":
                    case "COTSTMP":
                        value = obj.DataTimeStamp;
                        break;
                }
            }

            return value;
        }
    }
}
