using System;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>A Commitment</summary>
	public interface ICommitment
	{
		/// <summary>The vendor-side key to the Commitment</summary>
		string CommitmentKey { get; set; }

		/// <summary>Vendor code</summary>
		string Vendor { get; set; }

		/// <summary>The PM Project</summary>
		string Job { get; set; }

		/// <summary>The original amount of the Commitment</summary>
		double OriginalAmount { get; set; }

		/// <summary>The tax portion of the Original Amount</summary>
		double TaxAmount { get; set; }

		/// <summary>The amount of approved COs</summary>
		double ApprovedCOAmount { get; set; }

		/// <summary>The original amount plus the amount of approved COs</summary>
		double RevisedAmount { get; }

		/// <summary>The amount of the Commitment that has been invoiced</summary>
		double AmountInvoiced { get; set; }

		/// <summary>The amount of the Commitment that has been paid</summary>
		double AmountPaid { get; set; }

		/// <summary>True if a master compliance is required</summary>
		bool MasterComplianceApproval { get; set; }

		/// <summary>Actual start date</summary>
		DateTime? ActualStartDate { get; set; }

		/// <summary>Actual completion date</summary>
		DateTime? ActualCompletionDate { get; set; }

		/// <summary>Cert Report Generated Last Time</summary>
		DateTime? CertReportLastGenDate { get; set; }
	}
}
