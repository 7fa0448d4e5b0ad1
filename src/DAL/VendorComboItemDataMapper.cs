/*
 * Maps the four vendor fields of an IVendorComboItem to and from named record fields, with the
 * vendor code alone as key 0. The class is internal, so only code in the same assembly can create
 * it.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.STO.ApplicationAccessor;
using Sage.CRE300.Accounting.Domain;


namespace Sage.CRE300.Accounting.DAL
{
	internal class VendorComboItemDataMapper : IDataMapper
	{
		#region IDataMapper implementation

		public void BeginLoadData(object dataObject)
		{
			// Forwards only to INotifyLoadData objects; anything else, including null, is left
			// alone.
			INotifyLoadData notifyObject = dataObject as INotifyLoadData;
			if(notifyObject != null) notifyObject.BeginLoadData();
		}

		public void EndLoadData(object dataObject)
		{
			INotifyLoadData notifyObject = dataObject as INotifyLoadData;
			if(notifyObject != null) notifyObject.EndLoadData();
		}

		public IEnumerable<string> GetFields()
		{
			List<string> fields = new List<string>();

			fields.Add("VENDOR");
			fields.Add("VNAME");
			fields.Add("VTYPE");
			fields.Add("VINACT");

			return fields;
		}

		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> keys = new List<string>();

			// Only key 0 exists; other numbers throw NotImplementedException.
			switch(keyNum)
			{
				case 0:
					keys.Add("VENDOR");
					break;

				default:
					throw new NotImplementedException();
			}

			return keys;
		}

		public void SetField(object dataObject, string fieldName, object value)
		{
            IVendorComboItem obj = dataObject as IVendorComboItem;

			if(obj != null)
			{
				// VTYPE needs a boxed Int16 and VINACT a boxed bool, so a value of another type,
				// or null, throws, while the string fields accept null. Unknown names are ignored.
				switch(fieldName)
				{
					case "VENDOR":
						obj.Vendor = (string)value;
						break;
					case "VNAME":
						obj.Name = (string)value;
						break;
					case "VTYPE":
						obj.Type = (Int16)value;
						break;
					case "VINACT":
						obj.Inactive = (bool)value;
						break;
				}
			}
		}

		public object GetField(object dataObject, string fieldName)
		{
            IVendorComboItem obj = dataObject as IVendorComboItem;
            // Stays null for a mismatched object or name; Type and Inactive come back boxed.
            object value = null;

			if(obj != null)
			{
				switch(fieldName)
				{
					case "VENDOR":
						value = obj.Vendor;
						break;
					case "VNAME":
						value = obj.Name;
						break;
					case "VTYPE":
						value = obj.Type;
						break;
					case "VINACT":
						value = obj.Inactive;
						break;
				}

			}

			return value;
		}
		#endregion
	}
}
