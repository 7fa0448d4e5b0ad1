using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Maps a control file location record, keyed by FILEABR, to an IControlFileLocations object.
	/// </summary>
	public class ControlFileLocationsDataMapper : IDataMapper
	{
		public void BeginLoadData(object dataObject)
		{

			INotifyLoadData x = dataObject as INotifyLoadData;
			if (x != null)
			{
				x.BeginLoadData();
			}
		}

		public void EndLoadData(object dataObject)
		{

			INotifyLoadData x = dataObject as INotifyLoadData;
			if (x != null)
			{
				x.EndLoadData();
			}
		}

		public IEnumerable<string> GetFields()
		{
			return new List<string>(new string[]{
				"FILEABR","FILECOD","ASKNAME","DATAPTH"});
		}

		/// <summary>
		/// Key 0 is the only key; other key numbers throw NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> hold = new List<string>();
			switch (keyNum)
			{
				case (0):
					hold.Add("FILEABR");
					break;
				default:
					throw new NotImplementedException();
			}
			return hold;
		}

		/// <summary>
		/// Each cast unboxes to an exact type, so FILECOD must arrive as a boxed ushort and ASKNAME
		/// as a boxed bool, or an InvalidCastException follows.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
			IControlFileLocations x = dataObject as IControlFileLocations;
			if (x != null)
			{
				switch (fieldName)
				{
					case "FILEABR":
						x.FileAbbreviation = (string)value;
						break;
					case "FILECOD":
						x.FileCode = (ushort)value;
						break;
					case "ASKNAME":
						x.AskName = (bool)value;
						break;
					case "DATAPTH":
						x.DataPath = (string)value;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Null comes back both for unknown field codes and for objects of the wrong type, so
		/// callers cannot tell the two apart.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{
			IControlFileLocations x = dataObject as IControlFileLocations;
			object hold = null;
			if (x != null)
			{
				switch (fieldName)
				{
					case "FILEABR":
						hold = x.FileAbbreviation;
						break;
					case "FILECOD":
						hold = x.FileCode;
						break;
					case "ASKNAME":
						hold = x.AskName;
						break;
					case "DATAPTH":
						hold = x.DataPath;
						break;
					default:
						break;
				}
			}
			return hold;
		}
	}
}
