using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Maps an electronic payment lookup record to an IElectronicPaymentLookup object.
	/// </summary>
	public class ElectronicPaymentLookupDataMapper : IDataMapper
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
				"EPPMTID","EPBANK","EPREF"});
		}

		/// <summary>
		/// Key 47 is bank account followed by reference, in that order; key 0 is payment ID; other
		/// numbers throw NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> hold = new List<string>();
			switch (keyNum)
			{
				case (0):
					hold.Add("EPPMTID");
					break;
				case (47):
					hold.Add("EPBANK");
					hold.Add("EPREF");
					break;
				default:
					throw new NotImplementedException();
			}
			return hold;
		}

		/// <summary>
		/// EPPMTID must be a boxed double; the string fields take null but not DBNull.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
			IElectronicPaymentLookup x = dataObject as IElectronicPaymentLookup;
			if (x != null)
			{
				switch (fieldName)
				{
					case "EPPMTID":
						x.PaymentID = (double)value;
						break;
					case "EPBANK":
						x.BankAccount = (string)value;
						break;
					case "EPREF":
						x.ElectronicReferenceNum = (string)value;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Returns null when the object is not an IElectronicPaymentLookup or the code is unknown.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{
			IElectronicPaymentLookup x = dataObject as IElectronicPaymentLookup;
			object hold = null;
			if (x != null)
			{
				switch (fieldName)
				{
					case "EPPMTID":
						hold = x.PaymentID;
						break;
					case "EPBANK":
						hold = x.BankAccount;
						break;
					case "EPREF":
						hold = x.ElectronicReferenceNum;
						break;
					default:
						break;
				}
			}
			return hold;
		}
	}
}
