/*
 * Maps ten named fields onto the properties of an IPREFTSettings object and back, using string
 * literals that must match exactly across GetFields, SetField and GetField. No key is defined, so
 * the mapper supports listing, reading and writing fields but not key lookup. SetField unboxes
 * each value to one fixed type per field. GetField returns the properties boxed, and null for
 * anything it does not recognise.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.STO.ApplicationAccessor;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
    public class PREFTSettingsDataMapper : IDataMapper
    {
        public void BeginLoadData(object dataObject)
        {
            // Forwarding happens only for objects implementing INotifyLoadData; any other object,
            // null included, is ignored, and EndLoadData works the same way.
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
            // The order of these additions is the order callers see, and each call returns a fresh
            // list.
            List<string> fields = new List<string>();

            fields.Add("DDCORIG");
            fields.Add("DDCDDC");
            fields.Add("DDCRII");
            fields.Add("DDCRBR");
            fields.Add("DDCRACC");
            fields.Add("DDCSII");
            fields.Add("DDCSBR");
            fields.Add("DDCSACC");
            fields.Add("DDCOHR");
            fields.Add("DDCITR");

            return fields;
        }

        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            // No key number has a case, so every call throws NotImplementedException.
            switch (keyNum)
            {
                default:
                    throw new NotImplementedException();
            }
        }

        public void SetField(object dataObject, string fieldName, object value)
        {
            // An object that is not an IPREFTSettings, or a name not listed below, leaves
            // everything unchanged without error.
            IPREFTSettings obj = dataObject as IPREFTSettings;

            if (obj != null)
            {
                // Each branch unboxes to one exact type: uint for DDCDDC and both branch routing
                // numbers, ushort for both institution ids, byte for DDCSACC, bool for the two
                // include flags and string for the rest. A value boxed as any other type throws
                // InvalidCastException, and null throws for every non-string field.
                switch (fieldName)
                {
                    case "DDCORIG":
                        obj.OriginatorsID = (string)value;
                        break;
                    case "DDCDDC":
                        obj.DestinationDataCentre = (uint)value;
                        break;
                    case "DDCRII":
                        obj.ReturnsInstitutionID = (ushort)value;
                        break;
                    case "DDCRBR":
                        obj.ReturnsBranchRoutingNumber = (uint)value;
                        break;
                    case "DDCRACC":
                        obj.ReturnsAccountNumber = (string)value;
                        break;
                    case "DDCSII":
                        obj.SettlementInstitutionID = (ushort)value;
                        break;
                    case "DDCSBR":
                        obj.SettlementBranchRoutingNumber = (uint)value;
                        break;
                    case "DDCSACC":
                        obj.SettlementAccountNumber = (byte)value;
                        break;
                    case "DDCOHR":
                        obj.IncludeOptionalHardReturn = (bool)value;
                        break;
                    case "DDCITR":
                        obj.IncludeItemTrace = (bool)value;
                        break;
                }
            }
        }

        public object GetField(object dataObject, string fieldName)
        {
            IPREFTSettings obj = dataObject as IPREFTSettings;
            // Remains null when the object type or the name does not match; numeric and bool
            // properties are returned boxed in the property's own type.
            object value = null;

            if (obj != null)
            {
                switch (fieldName)
                {
                    case "DDCORIG":
                        value = obj.OriginatorsID;
                        break;
                    case "DDCDDC":
                        value = obj.DestinationDataCentre;
                        break;
                    case "DDCRII":
                        value = obj.ReturnsInstitutionID;
                        break;
                    case "DDCRBR":
                        value = obj.ReturnsBranchRoutingNumber;
                        break;
                    case "DDCRACC":
                        value = obj.ReturnsAccountNumber;
                        break;
                    case "DDCSII":
                        value = obj.SettlementInstitutionID;
                        break;
                    case "DDCSBR":
                        value = obj.SettlementBranchRoutingNumber;
                        break;
                    case "DDCSACC":
                        value = obj.SettlementAccountNumber;
                        break;
                    case "DDCOHR":
                        value = obj.IncludeOptionalHardReturn;
                        break;
                    case "DDCITR":
                        value = obj.IncludeItemTrace;
                        break;
                }

            }

            return value;
        }
    }
}
