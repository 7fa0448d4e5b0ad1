/*
 * Maps between named record fields and the properties of an IPRAatrixGroup object, so a generic
 * data layer can read and write the object without knowing its type. GetFields lists the eight
 * field names and GetKeyFields names the fields of key 0. SetField and GetField each turn one
 * field name into a single property write or read. The public constants give each name one
 * spelling, shared by the field list and both switches, so a new field has to be added in all
 * three places.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    public class PRAatrixGroupDataMapper : IDataMapper
    {
        #region Property Consts
        /// <summary>
        /// Declared const so that each name can serve as a switch case label in SetField and
        /// GetField as well as an entry in GetFields.
        /// </summary>
        public const string AXGRPID = "AXGRPID";
        public const string AXGDESC = "AXGDESC";
        public const string AXSTATE = "AXSTATE";
        public const string AXTYPE = "AXTYPE";
        public const string AXEMPID = "AXEMPID";
        public const string AXW2DES = "AXW2DES";
        public const string AXSUBJ = "AXSUBJ";
        public const string AXACTIV = "AXACTIV";
        #endregion

        #region IDataMapper Members

        public void BeginLoadData(object dataObject)
        {
            // Objects that do not implement INotifyLoadData, including null, are left alone;
            // EndLoadData below follows the same rule.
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
            // A new list is built on every call, so a caller that changes the result does not
            // affect what later calls return.
            return new List<string> {AXGRPID, AXGDESC, AXSTATE, AXTYPE, AXEMPID, AXW2DES, AXSUBJ, AXACTIV
                                    };
        }

        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> keys = new List<string>();

            // Key 0 is the group id alone; any other key number throws NotImplementedException
            // instead of returning an empty list.
            switch (keyNum)
            {
                case 0:
                    keys.Add(AXGRPID);
                    break;
                default:
                    throw new NotImplementedException();
            }

            return keys;
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            // A null object, an object that is not an IPRAatrixGroup, or an unknown field name is
            // ignored without error.
            IPRAatrixGroup obj = dataObject as IPRAatrixGroup;

            if (obj != null)
            {
                // Each cast unboxes, so value must already be boxed as the exact type: a boxed int
                // for AXTYPE throws InvalidCastException. Null throws for the ushort, short and
                // bool fields but simply clears the string ones.
                switch (fieldName)
                {
                    case AXGRPID:
                        obj.AatrixGroupId = (string)value;
                        break;
                    case AXGDESC:
                        obj.GroupDescription = (string)value;
                        break;
                    case AXSTATE:
                        obj.State = (string)value;
                        break;
                    case AXTYPE:
                        obj.AatrixTaxCode = (ushort)value;
                        break;
                    case AXEMPID:
                        obj.EmployerId = (string)value;
                        break;
                    case AXW2DES:
                        obj.W2Description = (string)value;
                        break;
                    case AXSUBJ:
                        obj.UseSubjectTo = (short)value;
                        break;
                    case AXACTIV:
                        obj.GroupIsActive = (bool)value;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            IPRAatrixGroup obj = dataObject as IPRAatrixGroup;
            // Stays null when the object is not an IPRAatrixGroup or the name is unknown, so a
            // null result alone does not mean the property is null; value-type properties come
            // back boxed.
            object value = null;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case AXGRPID:
                        value = obj.AatrixGroupId;
                        break;
                    case AXGDESC:
                        value = obj.GroupDescription;
                        break;
                    case AXSTATE:
                        value = obj.State;
                        break;
                    case AXTYPE:
                        value = obj.AatrixTaxCode;
                        break;
                    case AXEMPID:
                        value = obj.EmployerId;
                        break;
                    case AXW2DES:
                        value = obj.W2Description;
                        break;
                    case AXSUBJ:
                        value = obj.UseSubjectTo;
                        break;
                    case AXACTIV:
                        value = obj.GroupIsActive;
                        break;                        
                    }
            }

            return value;
        }
        #endregion
    }
}
