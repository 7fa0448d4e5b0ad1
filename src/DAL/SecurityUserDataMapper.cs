/*
 * Maps the user id and user name fields of a security user record onto an ISecurityUser object and
 * back, with the user id alone forming key 0. Both fields are strings, so SetField's casts accept
 * null as well as string values.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.STO.ApplicationAccessor;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    public class SecurityUserDataMapper : IDataMapper
    {
        public void BeginLoadData(object dataObject)
        {
            // Forwards only when the object implements INotifyLoadData; anything else, including
            // null, is ignored, and EndLoadData does the same.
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
            // A new list on every call. The names must match the case labels in SetField and
            // GetField exactly, because string switches compare ordinally and case-sensitively.
            List<string> fields = new List<string>();

            fields.Add("SUUSRID");
            fields.Add("SUUSRNM");
            return fields;
        }

        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();

            // Other key numbers throw NotImplementedException.
            switch (keyNum)
            {
                case 0:
                    keys.Add("SUUSRID");
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            // Nothing is set when the object is not an ISecurityUser or the name is unknown; a
            // non-string value throws InvalidCastException.
            ISecurityUser obj = dataObject as ISecurityUser;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "SUUSRID":
                        obj.SecurityUserId = (string)value;
                        break;
                    case "SUUSRNM":
                        obj.UserName = (string)value;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            ISecurityUser obj = dataObject as ISecurityUser;
            // Left null when nothing matches, which looks the same to a caller as a null user id
            // or name.
            object value = null;
            
            if (obj != null)
            {
                switch (fieldName)
                {
                    case "SUUSRID":
                        value = obj.SecurityUserId;
                        break;
                    case "SUUSRNM":
                        value = obj.UserName;
                        break;
                }

            }

            return value;
        }
    }
}
