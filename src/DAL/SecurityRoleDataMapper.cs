/*
 * Connects a two-field security role record to an ISecurityRole object. GetFields lists the role
 * id and the display flag, key 0 is the role id alone, and SetField and GetField convert between
 * field names and properties.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.STO.ApplicationAccessor;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    public class SecurityRoleDataMapper : IDataMapper
    {
        public void BeginLoadData(object dataObject)
        {
            // Objects without INotifyLoadData support, null included, are passed over; EndLoadData
            // behaves the same way.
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

            fields.Add("SRRLID");
            fields.Add("SRDISPL");
            
            return fields;
        }

        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();

            // Any key number other than 0 throws NotImplementedException.
            switch (keyNum)
            {
                case 0:
                    keys.Add("SRRLID");
                    break;

                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            ISecurityRole obj = dataObject as ISecurityRole;

            if (obj != null)
            {
                // SRDISPL requires a boxed bool, so null or any other type throws, while SRRLID
                // accepts null as a null id. Unknown names and objects of other types are ignored.
                switch (fieldName)
                {
                    case "SRRLID":
                        obj.SecurityRoleId = (string)value;
                        break;
                    case "SRDISPL":
                        obj.Displayed = (bool)value;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            ISecurityRole obj = dataObject as ISecurityRole;
            // Returned as null for an unmatched object or name; Displayed comes back as a boxed
            // bool.
            object value = null;
            
            if (obj != null)
            {
                switch (fieldName)
                {
                    case "SRRLID":
                        value = obj.SecurityRoleId;
                        break;
                    case "SRDISPL":
                        value = obj.Displayed;
                        break;
                }

            }

            return value;
        }
    }
}
