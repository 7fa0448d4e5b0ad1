/*
 * Maps a credit card list entry between its named columns and an ICreditCardListItem object.
 * GetKeyFields offers two keys: the numeric identifier under key number 0 and the card column
 * under key number 43. SetField and GetField copy one column at a time by name, passing over
 * objects of another type and unknown column names without error. Load notifications reach the
 * object only if it implements INotifyLoadData.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	public class CreditCardListItemDataMapper : IDataMapper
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
				"CCID","CCCARD","CCNAME","CCVNDR","CCINACT"});
		}

		/// <summary>
		/// Accepts only 0 and 43, each returning a one-column key; any other number, such as 1,
		/// throws NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> keys = new List<string>();
			switch (keyNum)
			{
				case (0):
					keys.Add("CCID");
					break;
				case (43):
					keys.Add("CCCARD");
					break;
				default:
					throw new NotImplementedException();
			}
			return keys;
		}

		public void SetField(object dataObject, string fieldName, object value)
		{
			ICreditCardListItem creditCard = dataObject as ICreditCardListItem;
			if (creditCard != null)
			{
				switch (fieldName)
				{
					case "CCID":
						// The identifier is stored as a double, so the value must be boxed as
						// double even when it holds a whole number.
						creditCard.CreditCardID = (double)value;
						break;
					case "CCCARD":
						creditCard.CreditCard = (string)value;
						break;
					case "CCNAME":
						creditCard.Name = (string)value;
						break;
					case "CCVNDR":
						creditCard.Vendor = (string)value;
						break;
					case "CCINACT":
						creditCard.Inactive = (bool)value;
						break;
					default:
						break;
				}
			}
		}

		public object GetField(object dataObject, string fieldName)
		{
			ICreditCardListItem creditCard = dataObject as ICreditCardListItem;
			object value = null;
			if (creditCard != null)
			{
				switch (fieldName)
				{
					case "CCID":
						value = creditCard.CreditCardID;
						break;
					case "CCCARD":
						value = creditCard.CreditCard;
						break;
					case "CCNAME":
						value = creditCard.Name;
						break;
					case "CCVNDR":
						value = creditCard.Vendor;
						break;
					case "CCINACT":
						value = creditCard.Inactive;
						break;
					default:
						break;
				}
			}
			return value;
		}
	}
}
