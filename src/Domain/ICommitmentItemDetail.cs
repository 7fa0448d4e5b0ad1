/*
 * Carries one commitment line item: its job, extra, cost code and category coding, its amount
 * alongside the invoiced and paid amounts, and an operator and time stamp.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface ICommitmentItemDetail
    {
        string Commitment { get; set; }
        /// <summary>
        /// ItemNumber is an unsigned ushort, which is not CLS-compliant, so both the member and the
        /// interface carry the attribute.
        /// </summary>
        [CLSCompliant(false)]
        ushort ItemNumber { get; set; }
        string Description { get; set; }
        string Job { get; set; }
        string Extra { get; set; }
        string CostCode { get; set; }
        string Category { get; set; }
        double Amount { get; set; }
        double AmountInvoiced { get; set; }
        double AmountPaid { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }

    }
}
