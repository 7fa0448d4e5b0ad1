using System;
using Sage.CRE300.Accounting;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Commitment amounts, dates and approval state.
    /// </summary>
    public interface ICommitment
    {
        string CommitmentKey { get; set; }
        string Vendor { get; set; }
        string Job { get; set; }
        DateTime? ActualStartDate { get; set; }
        DateTime? ActualCompletionDate { get; set; }
        DateTime? CertReportLastGenDate { get; set; }
        /// <summary>
        /// RevisedAmount has no setter, so its value comes from the implementation.
        /// </summary>
        double RevisedAmount { get; }
        double OriginalAmount { get; set; }
        double TaxAmount { get; set; }
        double ApprovedCOAmount { get; set; }
        double AmountInvoiced { get; set; }
        double AmountPaid { get; set; }
        bool MasterComplianceApproval { get; set; }
    }
}
