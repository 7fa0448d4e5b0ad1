using System;
using System.Collections.Generic;
using Sage.Data.CRE;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Maps a payables invoice record of 57 fields to an IAPInvoice object, keyed by vendor and
	/// invoice.
	/// </summary>
	public class APInvoiceDataMapper : IDataMapper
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
				"OIVND","OIINV","OIDESC","OISTAT","OIAMT","OITAX","OIDSC","OIRET",
				"OIMDED","OIAMTPD","OITAXPD","OIDSCT","OIDSCL","OIRETH","OIRETPD","OIMDEDA",
				"OIPPSD","OIDATE","OIDTRCV","OIDSCDT","OIPMTDT","OIACCDT","OICRTBY","OIAPPL",
				"OIBATCH","OISRC","OIDPLOC","OIDPMAP","OIRUN","OISEQ","OIPNDNG","OISESSN",
				"OIDUEDT","OICMPLT","OIAPRVD","OICODE1","OICODE2","OIOJRN","OISNAME","OISADR1",
				"OISADR2","OISCITY","OISST","OISZIP","OIGENDT","OIHOLD","OIINCLD","OIPAMT",
				"OIPRETP","OIPDSC","OIPRETH","OIPMDED","OIMEMO","OISAMTV","OIOSTMP","OIDSTMP","OITSTMP"});
		}

		/// <summary>
		/// Key 0 is vendor followed by invoice, and the order matters for the composite key; no
		/// other key numbers are supported.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> hold = new List<string>();
			switch (keyNum)
			{
				case (0):
					hold.Add("OIVND");
					hold.Add("OIINV");
					break;
				default:
					throw new NotImplementedException();
			}
			return hold;
		}

		/// <summary>
		/// Only the nullable date fields accept DBNull. Every other field unboxes directly, so
		/// DBNull or a boxed value of another numeric type throws InvalidCastException.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
			IAPInvoice x = dataObject as IAPInvoice;
			if (x != null)
			{
				switch (fieldName)
				{
					case "OIVND":
						x.Vendor = (string)value;
						break;
					case "OIINV":
						x.Invoice = (string)value;
						break;
					case "OIDESC":
						x.Description = (string)value;
						break;
					case "OISTAT":
						x.Status = (short)value;
						break;
					case "OIAMT":
						x.Amount = (double)value;
						break;
					case "OITAX":
						x.Tax = (double)value;
						break;
					case "OIDSC":
						x.DiscountOffered = (double)value;
						break;
					case "OIRET":
						x.Retainage = (double)value;
						break;
					case "OIMDED":
						x.WorkersComp = (double)value;
						break;
					case "OIAMTPD":
						x.AmountPaid = (double)value;
						break;
					case "OITAXPD":
						x.TaxPaid = (double)value;
						break;
					case "OIDSCT":
						x.DiscountTaken = (double)value;
						break;
					case "OIDSCL":
						x.DiscountLost = (double)value;
						break;
					case "OIRETH":
						x.RetainageHeld = (double)value;
						break;
					case "OIRETPD":
						x.RetainagePaid = (double)value;
						break;
					case "OIMDEDA":
						x.WorkersCompApplied = (double)value;
						break;
					case "OIPPSD":
						x.MiscDeduction2Deducted = (double)value;
						break;
					// DBNull becomes null here; value.GetType() would throw NullReferenceException
					// if value were a plain null.
					case "OIDATE":
						if(value.GetType()==typeof(DBNull)) x.InvoiceDate=null; else
						x.InvoiceDate = (DateTime?)value;
						break;
					case "OIDTRCV":
						if(value.GetType()==typeof(DBNull)) x.DateReceived=null; else
						x.DateReceived = (DateTime?)value;
						break;
					case "OIDSCDT":
						if(value.GetType()==typeof(DBNull)) x.DiscountDate=null; else
						x.DiscountDate = (DateTime?)value;
						break;
					case "OIPMTDT":
						if(value.GetType()==typeof(DBNull)) x.PaymentDate=null; else
						x.PaymentDate = (DateTime?)value;
						break;
					case "OIACCDT":
						if(value.GetType()==typeof(DBNull)) x.AccountingDate=null; else
						x.AccountingDate = (DateTime?)value;
						break;
					case "OICRTBY":
						x.Createdby = (string)value;
						break;
					case "OIAPPL":
						x.ApplofOrigin = (string)value;
						break;
					case "OIBATCH":
						x.Batch = (string)value;
						break;
					case "OISRC":
						x.BatchSource = (short)value;
						break;
					case "OIDPLOC":
						x.DPLocation = (string)value;
						break;
					case "OIDPMAP":
						x.DPMapID = (string)value;
						break;
					case "OIRUN":
						x.Run = (uint)value;
						break;
					case "OISEQ":
						x.Sequence = (uint)value;
						break;
					case "OIPNDNG":
						x.PendingInvoice = (bool)value;
						break;
					case "OISESSN":
						x.Session = (string)value;
						break;
					case "OIDUEDT":
						if(value.GetType()==typeof(DBNull)) x.DueBackDate=null; else
						x.DueBackDate = (DateTime?)value;
						break;
					case "OICMPLT":
						x.Completed = (bool)value;
						break;
					case "OIAPRVD":
						x.Approved = (bool)value;
						break;
					case "OICODE1":
						x.InvoiceCode1 = (string)value;
						break;
					case "OICODE2":
						x.InvoiceCode2 = (string)value;
						break;
					case "OIOJRN":
						x.Journal = (byte)value;
						break;
					case "OISNAME":
						x.SmryPayeeName = (string)value;
						break;
					case "OISADR1":
						x.SmryPayeeAddress1 = (string)value;
						break;
					case "OISADR2":
						x.SmryPayeeAddress2 = (string)value;
						break;
					case "OISCITY":
						x.SmryPayeeCity = (string)value;
						break;
					case "OISST":
						x.SmryPayeeState = (string)value;
						break;
					case "OISZIP":
						x.SmryPayeeZIP = (string)value;
						break;
					case "OIGENDT":
						if(value.GetType()==typeof(DBNull)) x.GenerateDate=null; else
						x.GenerateDate = (DateTime?)value;
						break;
					case "OIHOLD":
						x.OnholdStatus = (byte)value;
						break;
					case "OIINCLD":
						x.IncludedforPmt = (bool)value;
						break;
					case "OIPAMT":
						x.PmtAmount = (double)value;
						break;
					case "OIPRETP":
						x.PmtRetainagetoPay = (double)value;
						break;
					case "OIPDSC":
						x.PmtDisctoApply = (double)value;
						break;
					case "OIPRETH":
						x.PmtRetainagetoHold = (double)value;
						break;
					case "OIPMDED":
						x.PmtWorkersCompDeduct = (double)value;
						break;
					case "OIMEMO":
						x.PaymentMemo = (string)value;
						break;
					case "OISAMTV":
						x.SkipAmountVerifications = (bool)value;
						break;
					case "OIOSTMP":
						x.OperatorStamp = (string)value;
						// OIDSTMP and OITSTMP share the single DateTimeStamp property. Each one
						// replaces only its own half and keeps the other half, so they can be
						// applied in either order.
						break;
					case "OIDSTMP":
						// Takes the date from the value and keeps the current time; for example, a
						// date of 3/5 on a stamp of 1/1 10:20:30 gives 3/5 10:20:30.
						DateTime dateValue = (DateTime)value;
						x.DateTimeStamp = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day, x.DateTimeStamp.Hour, x.DateTimeStamp.Minute, x.DateTimeStamp.Second);
						break;
					case "OITSTMP":
						// Takes the hour, minute and second from the value and keeps the current
						// date. Milliseconds are dropped because the constructor stops at seconds.
						DateTime timeValue = (DateTime)value;
						x.DateTimeStamp = new DateTime(x.DateTimeStamp.Year, x.DateTimeStamp.Month, x.DateTimeStamp.Day, timeValue.Hour, timeValue.Minute, timeValue.Second);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Null is returned for an unknown code or a non-IAPInvoice object. A null nullable date
		/// comes back as null, not DBNull.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{
			IAPInvoice x = dataObject as IAPInvoice;
			object hold = null;
			if (x != null)
			{
				switch (fieldName)
				{
					case "OIVND":
						hold = x.Vendor;
						break;
					case "OIINV":
						hold = x.Invoice;
						break;
					case "OIDESC":
						hold = x.Description;
						break;
					case "OISTAT":
						hold = x.Status;
						break;
					case "OIAMT":
						hold = x.Amount;
						break;
					case "OITAX":
						hold = x.Tax;
						break;
					case "OIDSC":
						hold = x.DiscountOffered;
						break;
					case "OIRET":
						hold = x.Retainage;
						break;
					case "OIMDED":
						hold = x.WorkersComp;
						break;
					case "OIAMTPD":
						hold = x.AmountPaid;
						break;
					case "OITAXPD":
						hold = x.TaxPaid;
						break;
					case "OIDSCT":
						hold = x.DiscountTaken;
						break;
					case "OIDSCL":
						hold = x.DiscountLost;
						break;
					case "OIRETH":
						hold = x.RetainageHeld;
						break;
					case "OIRETPD":
						hold = x.RetainagePaid;
						break;
					case "OIMDEDA":
						hold = x.WorkersCompApplied;
						break;
					case "OIPPSD":
						hold = x.MiscDeduction2Deducted;
						break;
					case "OIDATE":
						hold = x.InvoiceDate;
						break;
					case "OIDTRCV":
						hold = x.DateReceived;
						break;
					case "OIDSCDT":
						hold = x.DiscountDate;
						break;
					case "OIPMTDT":
						hold = x.PaymentDate;
						break;
					case "OIACCDT":
						hold = x.AccountingDate;
						break;
					case "OICRTBY":
						hold = x.Createdby;
						break;
					case "OIAPPL":
						hold = x.ApplofOrigin;
						break;
					case "OIBATCH":
						hold = x.Batch;
						break;
					case "OISRC":
						hold = x.BatchSource;
						break;
					case "OIDPLOC":
						hold = x.DPLocation;
						break;
					case "OIDPMAP":
						hold = x.DPMapID;
						break;
					case "OIRUN":
						hold = x.Run;
						break;
					case "OISEQ":
						hold = x.Sequence;
						break;
					case "OIPNDNG":
						hold = x.PendingInvoice;
						break;
					case "OISESSN":
						hold = x.Session;
						break;
					case "OIDUEDT":
						hold = x.DueBackDate;
						break;
					case "OICMPLT":
						hold = x.Completed;
						break;
					case "OIAPRVD":
						hold = x.Approved;
						break;
					case "OICODE1":
						hold = x.InvoiceCode1;
						break;
					case "OICODE2":
						hold = x.InvoiceCode2;
						break;
					case "OIOJRN":
						hold = x.Journal;
						break;
					case "OISNAME":
						hold = x.SmryPayeeName;
						break;
					case "OISADR1":
						hold = x.SmryPayeeAddress1;
						break;
					case "OISADR2":
						hold = x.SmryPayeeAddress2;
						break;
					case "OISCITY":
						hold = x.SmryPayeeCity;
						break;
					case "OISST":
						hold = x.SmryPayeeState;
						break;
					case "OISZIP":
						hold = x.SmryPayeeZIP;
						break;
					case "OIGENDT":
						hold = x.GenerateDate;
						break;
					case "OIHOLD":
						hold = x.OnholdStatus;
						break;
					case "OIINCLD":
						hold = x.IncludedforPmt;
						break;
					case "OIPAMT":
						hold = x.PmtAmount;
						break;
					case "OIPRETP":
						hold = x.PmtRetainagetoPay;
						break;
					case "OIPDSC":
						hold = x.PmtDisctoApply;
						break;
					case "OIPRETH":
						hold = x.PmtRetainagetoHold;
						break;
					case "OIPMDED":
						hold = x.PmtWorkersCompDeduct;
						break;
					case "OIMEMO":
						hold = x.PaymentMemo;
						break;
					case "OISAMTV":
						hold = x.SkipAmountVerifications;
						break;
					case "OIOSTMP":
						hold = x.OperatorStamp;
						break;
					// Both stamp codes return the full DateTimeStamp, so the caller must keep only
					// the date part or the time part it needs.
					case "OIDSTMP":
						hold = x.DateTimeStamp;
						break;
					case "OITSTMP":
						hold = x.DateTimeStamp;
						break;
					default:
						break;
				}
			}
			return hold;
		}
	}
}
