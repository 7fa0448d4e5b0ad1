using System;
using System.Collections;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>A Lien Waiver Compliance Certificate</summary>
	[CLSCompliant(false)]
	public interface ILienWaiverCompliance
	{
		/// <summary>The key to the LienWaiver record</summary>
		double LienWaiverId { get; set; }

		/// <summary>The initial LienWaiverId for Children LW's to establish series</summary>
		double PrimaryLienWaiverId { get; set; }

		/// <summary>The Primary Vendor Name</summary>
		string PrimaryVendor { get; set; }

		/// <summary>The Secondary Vendor ID</summary>
		double SecondaryVendorId { get; set; }

		/// <summary>The relationship of the secondary vendor to the primary vendor</summary>
		string SecondaryVendorRelationship { get; set; }

		/// <summary>The type of lien waiver (conditional partial, unconditional final, etc)</summary>
		short LienWaiverType { get; set; }

		/// <summary>Primary or Secondary</summary>
		short VendorLevel { get; set; }

		/// <summary>The project this waiver applies to</summary>
		string Job { get; set; }

		/// <summary>The commitment this waiver applies to</summary>
		string Commitment { get; set; }

		/// <summary>The associated invoice reference number</summary>
		string Invoice { get; set; }

		/// <summary>The credit card number if applicable</summary>
		string CreditCardRefNum { get; set; }

		/// <summary>The EFT reference number</summary>
		string EFTRefNum { get; set; }

		/// <summary>Amount this LW claims is owed</summary>
		double LienWaiverAmount { get; set; }

		/// <summary>The Amount the invoice was for</summary>
		double InvoiceAmount { get; set; }

		/// <summary>The date this lien waiver was issued</summary>
		DateTime? DateIssued { get; set; }

		/// <summary>The through date for this lien waiver</summary>
		DateTime? ThroughDate { get; set; }

		/// <summary>True if the lien waiver has been received</summary>
		bool Received { get; set; }

		/// <summary>True if the lien waiver has been voided</summary>
		bool Voided { get; set; }

		/// <summary>The date upon which the lien waiver was received</summary>
		DateTime? DateReceived { get; set; }

		/// <summary>User who accepted the lien waiver</summary>
		string ReceivedBy { get; set; }

		/// <summary>True if a user defines this lien waiver exception</summary>
		bool Override { get; set; }

		/// <summary>The key to the financial transaction the waiver is paying for</summary>
		double PaymentID { get; set; }

		/// <summary>The type of payment method</summary>
		short PaymentType { get; set; }

		/// <summary>Bank account for a check payment method</summary>
		string BankAccount { get; set; }

		/// <summary>Check number for a check payment method</summary>
		[CLSCompliant(false)]
		uint Check { get; set; }

		/// <summary>Credit card number for a credit card payment method</summary>
		double CreditCardID { get; set; }

		/// <summary>A consolidation of the pertinent data</summary>
		string OriginalLWSource { get; set; }

		/// <summary>The operator stamp</summary>
		string OperatorStamp { get; set; }

		/// <summary>The date at which this record was last updated</summary>
		DateTime DateTimeStamp { get; set; }

		/// <summary>A combined string of the notes and links associated with this record</summary>
		string Attachments { get; set; }

		/// <summary>An arraylist of the links in the attachment field</summary>
		ArrayList Links { get; set; }

		/// <summary>The notes in the attachment field.</summary>
		string Notes { get; set; }

		/// <summary>Copies the contents of the passed LW object to this object</summary>
		void CopyData(LienWaiverCompliance lw);
	}
}
