/*
 * Maps an electronic payment lookup record between its three named columns and an
 * IElectronicPaymentLookup object. Key number 0 is the payment identifier, and key number 47 pairs
 * the bank account with the electronic reference number. SetField and GetField work one column at
 * a time by name, skipping objects of another type and unknown names. The load calls reach only
 * objects that implement INotifyLoadData.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	public class ElectronicPaymentLookupDataMapper : IDataMapper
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
				"EPPMTID","EPBANK","EPREF"});
		}

		/// <summary>
		/// Key 47 lists the bank account before the reference; any number besides 0 and 47 throws
		/// NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> keys = new List<string>();
			switch (keyNum)
			{
				case (0):
					keys.Add("EPPMTID");
					break;
				case (47):
					keys.Add("EPBANK");
					keys.Add("EPREF");
					break;
				default:
					throw new NotImplementedException();
			}
			return keys;
		}

		public void SetField(object dataObject, string fieldName, object value)
		{
			IElectronicPaymentLookup electronicPayment = dataObject as IElectronicPaymentLookup;
			if (electronicPayment != null)
			{
				switch (fieldName)
				{
					case "EPPMTID":
						// The value must be a boxed double; a null value throws
						// NullReferenceException on unboxing, unlike the string columns, where a
						// null cast succeeds.
						electronicPayment.PaymentID = (double)value;
						break;
					case "EPBANK":
						electronicPayment.BankAccount = (string)value;
						break;
					case "EPREF":
						electronicPayment.ElectronicReferenceNum = (string)value;
						break;
					default:
						break;
				}
			}
		}

		public object GetField(object dataObject, string fieldName)
		{
			IElectronicPaymentLookup electronicPayment = dataObject as IElectronicPaymentLookup;
			object value = null;
			if (electronicPayment != null)
			{
				switch (fieldName)
				{
					case "EPPMTID":
						value = electronicPayment.PaymentID;
						break;
					case "EPBANK":
						value = electronicPayment.BankAccount;
						break;
					case "EPREF":
						value = electronicPayment.ElectronicReferenceNum;
						break;
					default:
						break;
				}
			}
			return value;
		}
	}
}
