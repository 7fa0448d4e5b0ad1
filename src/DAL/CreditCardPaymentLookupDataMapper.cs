using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Maps a credit card payment lookup record to an ICreditCardPaymentLookup object.
	/// </summary>
	public class CreditCardPaymentLookupDataMapper : IDataMapper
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
				"CPPMTID","CPCCID","CPREF","CPCCVND"});
		}

		/// <summary>
		/// Key 45 is a two-part key and the order in which its fields are added sets the key order:
		/// card ID first, then reference. Key 0 is payment ID alone.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> hold = new List<string>();
			switch (keyNum)
			{
				case (0):
					hold.Add("CPPMTID");
					break;
				case (45):
					hold.Add("CPCCID");
					hold.Add("CPREF");
					break;
				default:
					throw new NotImplementedException();
			}
			return hold;
		}

		/// <summary>
		/// PaymentID and CreditCardID are unboxed as double, so integer-typed values throw; unknown
		/// codes are skipped.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
			ICreditCardPaymentLookup x = dataObject as ICreditCardPaymentLookup;
			if (x != null)
			{
				switch (fieldName)
				{
					case "CPPMTID":
						x.PaymentID = (double)value;
						break;
					case "CPCCID":
						x.CreditCardID = (double)value;
						break;
					case "CPREF":
						x.CreditCardReferenceNum = (string)value;
						break;
					case "CPCCVND":
						x.CreditCardVendor = (string)value;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Null is returned for an unknown code or an object of the wrong type.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{
			ICreditCardPaymentLookup x = dataObject as ICreditCardPaymentLookup;
			object hold = null;
			if (x != null)
			{
				switch (fieldName)
				{
					case "CPPMTID":
						hold = x.PaymentID;
						break;
					case "CPCCID":
						hold = x.CreditCardID;
						break;
					case "CPREF":
						hold = x.CreditCardReferenceNum;
						break;
					case "CPCCVND":
						hold = x.CreditCardVendor;
						break;
					default:
						break;
				}
			}
			return hold;
		}
	}
}
