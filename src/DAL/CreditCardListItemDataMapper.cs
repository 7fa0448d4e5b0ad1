using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Maps a credit card list record to an ICreditCardListItem object; it can be found by card ID
	/// or by card code.
	/// </summary>
	public class CreditCardListItemDataMapper : IDataMapper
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
				"CCID","CCCARD","CCNAME","CCVNDR","CCINACT"});
		}

		/// <summary>
		/// Key 0 looks up by CCID and key 43 by CCCARD; any other key number throws
		/// NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> hold = new List<string>();
			switch (keyNum)
			{
				case (0):
					hold.Add("CCID");
					break;
				case (43):
					hold.Add("CCCARD");
					break;
				default:
					throw new NotImplementedException();
			}
			return hold;
		}

		/// <summary>
		/// CCID must arrive as a boxed double and CCINACT as a boxed bool, since an unboxing cast
		/// does not convert between numeric types.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
			ICreditCardListItem x = dataObject as ICreditCardListItem;
			if (x != null)
			{
				switch (fieldName)
				{
					case "CCID":
						x.CreditCardID = (double)value;
						break;
					case "CCCARD":
						x.CreditCard = (string)value;
						break;
					case "CCNAME":
						x.Name = (string)value;
						break;
					case "CCVNDR":
						x.Vendor = (string)value;
						break;
					case "CCINACT":
						x.Inactive = (bool)value;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Returns null when the object is not an ICreditCardListItem or the field code is unknown.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{
			ICreditCardListItem x = dataObject as ICreditCardListItem;
			object hold = null;
			if (x != null)
			{
				switch (fieldName)
				{
					case "CCID":
						hold = x.CreditCardID;
						break;
					case "CCCARD":
						hold = x.CreditCard;
						break;
					case "CCNAME":
						hold = x.Name;
						break;
					case "CCVNDR":
						hold = x.Vendor;
						break;
					case "CCINACT":
						hold = x.Inactive;
						break;
					default:
						break;
				}
			}
			return hold;
		}
	}
}
