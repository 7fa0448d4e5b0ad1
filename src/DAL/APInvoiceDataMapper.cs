/*
 * Moves accounts payable invoice records between named storage columns and an IAPInvoice object,
 * so generic data-access code can read and write an invoice one column at a time without knowing
 * its properties. GetFields supplies the column names and GetKeyFields the columns that form a
 * key. SetField and GetField translate one column per call through a switch on the name.
 * BeginLoadData and EndLoadData bracket a load by forwarding to the object when it implements
 * INotifyLoadData. The mapper has no fields, so one instance can serve any number of invoice
 * objects.
 */
using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Each method that takes a target receives it as object and casts it itself, so an object of
	/// the wrong type is passed over rather than rejected.
	/// </summary>
	public class APInvoiceDataMapper : IDataMapper
	{
		/// <summary>
		/// Forwards the start of a load only when the object implements INotifyLoadData; any other
		/// object, or null, passes through with no effect.
		/// </summary>
		public void BeginLoadData(object dataObject)
		{

			INotifyLoadData notifyObject = dataObject as INotifyLoadData;
			if (notifyObject != null)
			{
				notifyObject.BeginLoadData();
			}
		}

		/// <summary>
		/// Forwarded the same way as BeginLoadData; what either call does is left to the object's
		/// own implementation.
		/// </summary>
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
			// A fresh list is built on every call, so a caller that changes the result does not
			// change what later calls return. Each name here has a matching case in both SetField
			// and GetField; a column added without those cases would be ignored on write and read
			// back as null.
			return new List<string>(new string[]{
				"OIVND","OIINV","OIDESC","OISTAT","OIAMT","OITAX","OIDSC","OIRET",
				"OIMDED","OIAMTPD","OITAXPD","OIDSCT","OIDSCL","OIRETH","OIRETPD","OIMDEDA",
				"OIPPSD","OIDATE","OIDTRCV","OIDSCDT","OIPMTDT","OIACCDT","OICRTBY","OIAPPL",
				"OIBATCH","OISRC","OIDPLOC","OIDPMAP","OIRUN","OISEQ","OIPNDNG","OISESSN",
				"OIDUEDT","OICMPLT","OIAPRVD","OICODE1","OICODE2","OIOJRN","OISNAME","OISADR1",
				"OISADR2","OISCITY","OISST","OISZIP","OIGENDT","OIHOLD","OIINCLD","OIPAMT",
				"OIPRETP","OIPDSC","OIPRETH","OIPMDED","OIMEMO","OISAMTV","OIOSTMP","OIDSTMP","OITSTMP"});
		}

		/// <summary>
		/// Key number 0 is the only one defined: the vendor column followed by the invoice column,
		/// in that order.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> keys = new List<string>();
			switch (keyNum)
			{
				case (0):
					keys.Add("OIVND");
					keys.Add("OIINV");
					break;
				default:
					// Any other key number, negative ones included, throws NotImplementedException
					// instead of returning an empty list.
					throw new NotImplementedException();
			}
			return keys;
		}

		/// <summary>
		/// The casts below are unboxing conversions, so value must be boxed as exactly the type it
		/// is cast to. For example, a boxed int passed for OISTAT throws InvalidCastException,
		/// because only a boxed short unboxes to short.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
			IAPInvoice invoice = dataObject as IAPInvoice;
			if (invoice != null)
			{
				switch (fieldName)
				{
					case "OIVND":
						invoice.Vendor = (string)value;
						break;
					case "OIINV":
						invoice.Invoice = (string)value;
						break;
					case "OIDESC":
						invoice.Description = (string)value;
						break;
					case "OISTAT":
						invoice.Status = (short)value;
						break;
					case "OIAMT":
						invoice.Amount = (double)value;
						break;
					case "OITAX":
						invoice.Tax = (double)value;
						break;
					case "OIDSC":
						invoice.DiscountOffered = (double)value;
						break;
					case "OIRET":
						invoice.Retainage = (double)value;
						break;
					case "OIMDED":
						invoice.WorkersComp = (double)value;
						break;
					case "OIAMTPD":
						invoice.AmountPaid = (double)value;
						break;
					case "OITAXPD":
						invoice.TaxPaid = (double)value;
						break;
					case "OIDSCT":
						invoice.DiscountTaken = (double)value;
						break;
					case "OIDSCL":
						invoice.DiscountLost = (double)value;
						break;
					case "OIRETH":
						invoice.RetainageHeld = (double)value;
						break;
					case "OIRETPD":
						invoice.RetainagePaid = (double)value;
						break;
					case "OIMDEDA":
						invoice.WorkersCompApplied = (double)value;
						break;
					case "OIPPSD":
						invoice.MiscDeduction2Deducted = (double)value;
						break;
					case "OIDATE":
						// Date columns arrive as DBNull when empty and are stored as null; any
						// other value must be a boxed DateTime, which unboxes directly to
						// DateTime?. A plain null value, as opposed to DBNull, throws
						// NullReferenceException at GetType.
						if(value.GetType()==typeof(DBNull)) invoice.InvoiceDate=null; else
						invoice.InvoiceDate = (DateTime?)value;
						break;
					case "OIDTRCV":
						if(value.GetType()==typeof(DBNull)) invoice.DateReceived=null; else
						invoice.DateReceived = (DateTime?)value;
						break;
					case "OIDSCDT":
						if(value.GetType()==typeof(DBNull)) invoice.DiscountDate=null; else
						invoice.DiscountDate = (DateTime?)value;
						break;
					case "OIPMTDT":
						if(value.GetType()==typeof(DBNull)) invoice.PaymentDate=null; else
						invoice.PaymentDate = (DateTime?)value;
						break;
					case "OIACCDT":
						if(value.GetType()==typeof(DBNull)) invoice.AccountingDate=null; else
						invoice.AccountingDate = (DateTime?)value;
						break;
					case "OICRTBY":
						invoice.Createdby = (string)value;
						break;
					case "OIAPPL":
						invoice.ApplofOrigin = (string)value;
						break;
					case "OIBATCH":
						invoice.Batch = (string)value;
						break;
					case "OISRC":
						invoice.BatchSource = (short)value;
						break;
					case "OIDPLOC":
						invoice.DPLocation = (string)value;
						break;
					case "OIDPMAP":
						invoice.DPMapID = (string)value;
						break;
					case "OIRUN":
						// The value must be boxed as uint; a boxed int holding the same number is
						// rejected.
						invoice.Run = (uint)value;
						break;
					case "OISEQ":
						invoice.Sequence = (uint)value;
						break;
					case "OIPNDNG":
						invoice.PendingInvoice = (bool)value;
						break;
					case "OISESSN":
						invoice.Session = (string)value;
						break;
					case "OIDUEDT":
						if(value.GetType()==typeof(DBNull)) invoice.DueBackDate=null; else
						invoice.DueBackDate = (DateTime?)value;
						break;
					case "OICMPLT":
						invoice.Completed = (bool)value;
						break;
					case "OIAPRVD":
						invoice.Approved = (bool)value;
						break;
					case "OICODE1":
						invoice.InvoiceCode1 = (string)value;
						break;
					case "OICODE2":
						invoice.InvoiceCode2 = (string)value;
						break;
					case "OIOJRN":
						invoice.Journal = (byte)value;
						break;
					case "OISNAME":
						invoice.SmryPayeeName = (string)value;
						break;
					case "OISADR1":
						invoice.SmryPayeeAddress1 = (string)value;
						break;
					case "OISADR2":
						invoice.SmryPayeeAddress2 = (string)value;
						break;
					case "OISCITY":
						invoice.SmryPayeeCity = (string)value;
						break;
					case "OISST":
						invoice.SmryPayeeState = (string)value;
						break;
					case "OISZIP":
						invoice.SmryPayeeZIP = (string)value;
						break;
					case "OIGENDT":
						if(value.GetType()==typeof(DBNull)) invoice.GenerateDate=null; else
						invoice.GenerateDate = (DateTime?)value;
						break;
					case "OIHOLD":
						invoice.OnholdStatus = (byte)value;
						break;
					case "OIINCLD":
						invoice.IncludedforPmt = (bool)value;
						break;
					case "OIPAMT":
						invoice.PmtAmount = (double)value;
						break;
					case "OIPRETP":
						invoice.PmtRetainagetoPay = (double)value;
						break;
					case "OIPDSC":
						invoice.PmtDisctoApply = (double)value;
						break;
					case "OIPRETH":
						invoice.PmtRetainagetoHold = (double)value;
						break;
					case "OIPMDED":
						invoice.PmtWorkersCompDeduct = (double)value;
						break;
					case "OIMEMO":
						invoice.PaymentMemo = (string)value;
						break;
					case "OISAMTV":
						invoice.SkipAmountVerifications = (bool)value;
						break;
					case "OIOSTMP":
						invoice.OperatorStamp = (string)value;
						break;
					case "OIDSTMP":
						// The date column and the time column share the single DateTimeStamp
						// property. This case replaces only the calendar date and keeps the hour,
						// minute and second already held.
						DateTime dateValue = (DateTime)value;
						// Each of the two stamp cases keeps the other's half, so they give the
						// same result in either order. Milliseconds are dropped, because this
						// constructor takes only year through second.
						invoice.DateTimeStamp = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day, invoice.DateTimeStamp.Hour, invoice.DateTimeStamp.Minute, invoice.DateTimeStamp.Second);
						break;
					case "OITSTMP":
						DateTime timeValue = (DateTime)value;
						// If the stamp holds day D at 00:00:00 and timeValue carries 14:30:05 on
						// any day, the result is day D at 14:30:05; the day part of timeValue is
						// discarded.
						invoice.DateTimeStamp = new DateTime(invoice.DateTimeStamp.Year, invoice.DateTimeStamp.Month, invoice.DateTimeStamp.Day, timeValue.Hour, timeValue.Minute, timeValue.Second);
						break;
					// Unknown column names fall through here and leave the invoice unchanged.
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Returns the property boxed as object, or null when dataObject is not an IAPInvoice or
		/// the name has no case. The result alone cannot tell an unknown column from a property
		/// that is itself null.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{
			IAPInvoice invoice = dataObject as IAPInvoice;
			object value = null;
			if (invoice != null)
			{
				switch (fieldName)
				{
					case "OIVND":
						value = invoice.Vendor;
						break;
					case "OIINV":
						value = invoice.Invoice;
						break;
					case "OIDESC":
						value = invoice.Description;
						break;
					case "OISTAT":
						value = invoice.Status;
						break;
					case "OIAMT":
						value = invoice.Amount;
						break;
					case "OITAX":
						value = invoice.Tax;
						break;
					case "OIDSC":
						value = invoice.DiscountOffered;
						break;
					case "OIRET":
						value = invoice.Retainage;
						break;
					case "OIMDED":
						value = invoice.WorkersComp;
						break;
					case "OIAMTPD":
						value = invoice.AmountPaid;
						break;
					case "OITAXPD":
						value = invoice.TaxPaid;
						break;
					case "OIDSCT":
						value = invoice.DiscountTaken;
						break;
					case "OIDSCL":
						value = invoice.DiscountLost;
						break;
					case "OIRETH":
						value = invoice.RetainageHeld;
						break;
					case "OIRETPD":
						value = invoice.RetainagePaid;
						break;
					case "OIMDEDA":
						value = invoice.WorkersCompApplied;
						break;
					case "OIPPSD":
						value = invoice.MiscDeduction2Deducted;
						break;
					case "OIDATE":
						// A null nullable date boxes to a null reference, not DBNull, so a caller
						// sees null for an empty date rather than the DBNull that SetField
						// accepts.
						value = invoice.InvoiceDate;
						break;
					case "OIDTRCV":
						value = invoice.DateReceived;
						break;
					case "OIDSCDT":
						value = invoice.DiscountDate;
						break;
					case "OIPMTDT":
						value = invoice.PaymentDate;
						break;
					case "OIACCDT":
						value = invoice.AccountingDate;
						break;
					case "OICRTBY":
						value = invoice.Createdby;
						break;
					case "OIAPPL":
						value = invoice.ApplofOrigin;
						break;
					case "OIBATCH":
						value = invoice.Batch;
						break;
					case "OISRC":
						value = invoice.BatchSource;
						break;
					case "OIDPLOC":
						value = invoice.DPLocation;
						break;
					case "OIDPMAP":
						value = invoice.DPMapID;
						break;
					case "OIRUN":
						value = invoice.Run;
						break;
					case "OISEQ":
						value = invoice.Sequence;
						break;
					case "OIPNDNG":
						value = invoice.PendingInvoice;
						break;
					case "OISESSN":
						value = invoice.Session;
						break;
					case "OIDUEDT":
						value = invoice.DueBackDate;
						break;
					case "OICMPLT":
						value = invoice.Completed;
						break;
					case "OIAPRVD":
						value = invoice.Approved;
						break;
					case "OICODE1":
						value = invoice.InvoiceCode1;
						break;
					case "OICODE2":
						value = invoice.InvoiceCode2;
						break;
					case "OIOJRN":
						value = invoice.Journal;
						break;
					case "OISNAME":
						value = invoice.SmryPayeeName;
						break;
					case "OISADR1":
						value = invoice.SmryPayeeAddress1;
						break;
					case "OISADR2":
						value = invoice.SmryPayeeAddress2;
						break;
					case "OISCITY":
						value = invoice.SmryPayeeCity;
						break;
					case "OISST":
						value = invoice.SmryPayeeState;
						break;
					case "OISZIP":
						value = invoice.SmryPayeeZIP;
						break;
					case "OIGENDT":
						value = invoice.GenerateDate;
						break;
					case "OIHOLD":
						value = invoice.OnholdStatus;
						break;
					case "OIINCLD":
						value = invoice.IncludedforPmt;
						break;
					case "OIPAMT":
						value = invoice.PmtAmount;
						break;
					case "OIPRETP":
						value = invoice.PmtRetainagetoPay;
						break;
					case "OIPDSC":
						value = invoice.PmtDisctoApply;
						break;
					case "OIPRETH":
						value = invoice.PmtRetainagetoHold;
						break;
					case "OIPMDED":
						value = invoice.PmtWorkersCompDeduct;
						break;
					case "OIMEMO":
						value = invoice.PaymentMemo;
						break;
					case "OISAMTV":
						value = invoice.SkipAmountVerifications;
						break;
					case "OIOSTMP":
						value = invoice.OperatorStamp;
						break;
					case "OIDSTMP":
						// Both stamp columns return the whole DateTimeStamp, date and time
						// together. This case and the next yield the same value, so splitting it
						// into separate date and time parts happens outside this method.
						value = invoice.DateTimeStamp;
						break;
					case "OITSTMP":
						value = invoice.DateTimeStamp;
						break;
					default:
						break;
				}
			}
			return value;
		}
	}
}
