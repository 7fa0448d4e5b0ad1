using System.Collections;
using System;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>Job Misc Compliance</summary>
	public interface IJobMisc
	{
		/// <summary>Key to the job misc compliance record</summary>
		double JobMiscComplianceId { get; set; }

		/// <summary>Associated Job</summary>
		string Job { get; set; }

		/// <summary>Associated Vendor</summary>
		string Vendor { get; set; }

		/// <summary>True if this is a required compliance item</summary>
		bool Required { get; set; }

		/// <summary>Required for final compliance</summary>
		bool RequiredForFinalCompliance { get; set; }

		/// <summary>True if this requirement has been met</summary>
		bool Received { get; set; }

		/// <summary>Who received it</summary>
		string ReceivedBy { get; set; }

		/// <summary>True if certificate can be overridden by user</summary>
		bool Override { get; set; }

		/// <summary>Number associated with this compliance that's valid for the job</summary>
		string CertificateNumber { get; set; }

		/// <summary>The type code that categorizes this compliance item</summary>
		string ComplianceType { get; set; }

		/// <summary>The effective date for this compliance item</summary>
		DateTime? EffectiveDate { get; set; }

		/// <summary>The date this item was recorded as received</summary>
		DateTime? DateReceived { get; set; }

		/// <summary>The date this item expires</summary>
		DateTime? DateExpired { get; set; }

		/// <summary>A short description of what the item is</summary>
		string Description { get; set; }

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

		/// <summary>Copies the contents of the passed JobMisc object to this object</summary>
		void CopyData(JobMisc jm);
	}
}
