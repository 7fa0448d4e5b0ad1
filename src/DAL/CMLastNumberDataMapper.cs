/*
 * Maps a last-number record, a string key paired with a double value, to and from an ICMLastNumber
 * object one named column at a time. Load notifications are forwarded to the object, GetFields
 * lists the two columns, and SetField and GetField switch on the column name, ignoring other
 * object types and unknown names.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	public class CMLastNumberDataMapper : IDataMapper
	{
		public void BeginLoadData(object dataObject)
		{

			INotifyLoadData notifyObject = dataObject as INotifyLoadData;
			if (notifyObject != null)
			{
				notifyObject.BeginLoadData();
			}
		}

		public void EndLoadData(object dataObject)
		{

			INotifyLoadData notifyObject = dataObject as INotifyLoadData;
			if (notifyObject != null)
			{
				notifyObject.EndLoadData();
			}
		}

		public IEnumerable<string> GetFields()
		{
			return new List<string>(new string[]{
				"LNUMKEY","LNUMVAL"});
		}

		/// <summary>
		/// Only key number 0, the single LNUMKEY column, is defined; every other number throws
		/// NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> keys = new List<string>();
			switch (keyNum)
			{
				case (0):
					keys.Add("LNUMKEY");
					break;
				default:
					throw new NotImplementedException();
			}
			return keys;
		}

		public void SetField(object dataObject, string fieldName, object value)
		{
			ICMLastNumber lastNumber = dataObject as ICMLastNumber;
			if (lastNumber != null)
			{
				switch (fieldName)
				{
					case "LNUMKEY":
						lastNumber.Key = (string)value;
						break;
					case "LNUMVAL":
						// The value must be a boxed double; a boxed int or decimal throws
						// InvalidCastException on unboxing.
						lastNumber.Value = (double)value;
						break;
					default:
						break;
				}
			}
		}

		public object GetField(object dataObject, string fieldName)
		{
			ICMLastNumber lastNumber = dataObject as ICMLastNumber;
			object value = null;
			if (lastNumber != null)
			{
				switch (fieldName)
				{
					case "LNUMKEY":
						value = lastNumber.Key;
						break;
					case "LNUMVAL":
						value = lastNumber.Value;
						break;
					default:
						break;
				}
			}
			return value;
		}
	}
}
