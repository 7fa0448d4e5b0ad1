/*
 * Maps a credit card payment lookup record between its named columns and an
 * ICreditCardPaymentLookup object. A record is keyed either by its payment identifier alone (key
 * number 0) or by the card identifier and reference number together (key number 45). SetField and
 * GetField copy single columns by name and leave other object types and unknown names untouched.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	public class CreditCardPaymentLookupDataMapper : IDataMapper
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
				"CPPMTID","CPCCID","CPREF","CPCCVND"});
		}

		/// <summary>
		/// Key number 45 returns two columns, card identifier first and reference second. Numbers
		/// other than 0 and 45 throw NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> keys = new List<string>();
			switch (keyNum)
			{
				case (0):
					keys.Add("CPPMTID");
					break;
				case (45):
					keys.Add("CPCCID");
					keys.Add("CPREF");
					break;
				default:
					throw new NotImplementedException();
			}
			return keys;
		}

		public void SetField(object dataObject, string fieldName, object value)
		{
			ICreditCardPaymentLookup creditCardPayment = dataObject as ICreditCardPaymentLookup;
			if (creditCardPayment != null)
			{
				switch (fieldName)
				{
					case "CPPMTID":
						// Both identifier columns unbox as double, so whole-number identifiers
						// must still arrive boxed as double; a boxed int throws
						// InvalidCastException.
						creditCardPayment.PaymentID = (double)value;
						break;
					case "CPCCID":
						creditCardPayment.CreditCardID = (double)value;
						break;
					case "CPREF":
						creditCardPayment.CreditCardReferenceNum = (string)value;
						break;
					case "CPCCVND":
						creditCardPayment.CreditCardVendor = (string)value;
						break;
					default:
						break;
				}
			}
		}

		public object GetField(object dataObject, string fieldName)
		{
			ICreditCardPaymentLookup creditCardPayment = dataObject as ICreditCardPaymentLookup;
			object value = null;
			if (creditCardPayment != null)
			{
				switch (fieldName)
				{
					case "CPPMTID":
						value = creditCardPayment.PaymentID;
						break;
					case "CPCCID":
						value = creditCardPayment.CreditCardID;
						break;
					case "CPREF":
						value = creditCardPayment.CreditCardReferenceNum;
						break;
					case "CPCCVND":
						value = creditCardPayment.CreditCardVendor;
						break;
					default:
						break;
				}
			}
			return value;
		}
	}
}
