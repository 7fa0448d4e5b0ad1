/*
 * Maps a control-file location record between its four named columns and an IControlFileLocations
 * object, so generic data-access code can read or write it one column at a time. SetField and
 * GetField switch on the column name and ignore objects of another type and unknown names.
 * GetFields and GetKeyFields describe the columns to the caller.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	public class ControlFileLocationsDataMapper : IDataMapper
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
				"FILEABR","FILECOD","ASKNAME","DATAPTH"});
		}

		/// <summary>
		/// Key number 0 is the FILEABR column alone; any other number throws
		/// NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> keys = new List<string>();
			switch (keyNum)
			{
				case (0):
					keys.Add("FILEABR");
					break;
				default:
					throw new NotImplementedException();
			}
			return keys;
		}

		public void SetField(object dataObject, string fieldName, object value)
		{
			IControlFileLocations location = dataObject as IControlFileLocations;
			if (location != null)
			{
				switch (fieldName)
				{
					case "FILEABR":
						location.FileAbbreviation = (string)value;
						break;
					case "FILECOD":
						// The value is unboxed to ushort, so it must be boxed as exactly ushort; a
						// boxed int holding the same number throws InvalidCastException.
						location.FileCode = (ushort)value;
						break;
					case "ASKNAME":
						location.AskName = (bool)value;
						break;
					case "DATAPTH":
						location.DataPath = (string)value;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Returns null for a non-matching object or an unknown column, and otherwise the property
		/// value boxed.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{
			IControlFileLocations location = dataObject as IControlFileLocations;
			object value = null;
			if (location != null)
			{
				switch (fieldName)
				{
					case "FILEABR":
						value = location.FileAbbreviation;
						break;
					case "FILECOD":
						value = location.FileCode;
						break;
					case "ASKNAME":
						value = location.AskName;
						break;
					case "DATAPTH":
						value = location.DataPath;
						break;
					default:
						break;
				}
			}
			return value;
		}
	}
}
