/*
 * Translates between three named record fields and the properties of an IPRAatrixGroupItem, with a
 * field list, a key definition and per-name set and get switches. The key is composite, made of
 * the group id and the item id together. Only the group id accepts DBNull on the way in, where it
 * becomes a null property.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.STO.ApplicationAccessor;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    public class PRAatrixGroupItemDataMapper : IDataMapper
    {
        public const string AIGRPID = "AIGRPID";
        public const string AIPRID = "AIPRID";
        public const string AILEVEL = "AILEVEL";

        #region IDataMapper Members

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
            return new List<string> { AIGRPID, AIPRID, AILEVEL
                                    };
        }

        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();

            // Key 0 is returned as AIGRPID followed by AIPRID; any other key number throws
            // NotImplementedException.
            switch (keyNum)
            {
                case 0:
                    keys.Add(AIGRPID);
                    keys.Add(AIPRID);
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            IPRAatrixGroupItem obj = dataObject as IPRAatrixGroupItem;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case AIGRPID:
                        // value must be non-null here because GetType is called on it; DBNull maps
                        // to a null AatrixGroupId, and anything else must be a string or the cast
                        // throws.
                        if (value.GetType() == typeof(DBNull))
                        { obj.AatrixGroupId = null; }
                        else { obj.AatrixGroupId = (string)value; }
                        break;
                    case AIPRID:
                        obj.PRItemId = (string)value;
                        break;
                    case AILEVEL:
                        // Unboxing needs a boxed short exactly, so a boxed int or a null value
                        // throws.
                        obj.TaxLevel = (short)value;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            IPRAatrixGroupItem obj = dataObject as IPRAatrixGroupItem;
            // Null is returned for unknown names or objects of another type, and a null
            // AatrixGroupId also comes back as null rather than DBNull.
            object value = null;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case AIGRPID:
                        value = obj.AatrixGroupId;
                        break;
                    case AIPRID:
                        value = obj.PRItemId;
                        break;
                    case AILEVEL:
                        value = obj.TaxLevel;
                        break;
                }
            }

            return value;
        }
        #endregion
    }
}
