/*
 * Describes one new transaction against a job, extra, cost code and category. It carries a type
 * code, run and sequence numbers, dates, units, cost and amount. Vendor invoice, commitment line,
 * change order and payment links are optional.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IJCNewTransaction
    {
        string Job { get; set; }
        string Extra { get; set; }
        string CostCode { get; set; }
        string Category { get; set; }
        /// <summary>
        /// TransactionType, CommitmentType and PaymentType are plain shorts with no enumeration
        /// attached, so their meanings come from whoever reads them.
        /// </summary>
        short TransactionType { get; set; }
        [CLSCompliant(false)]
        uint Run { get; set; }
        [CLSCompliant(false)]
        uint Sequence { get; set; }
        /// <summary>
        /// Both dates are nullable, so either may be absent; DateTimeStamp alone is required.
        /// </summary>
        System.Nullable<DateTime> TransactionDate { get; set; }
        System.Nullable<DateTime> AccountingDate { get; set; }
        string Description { get; set; }
        /// <summary>
        /// Amount is stored separately from Units and UnitCost, and nothing here requires it to
        /// equal their product, for example 3 units at 10 giving 30.
        /// </summary>
        double Units { get; set; }
        double UnitCost { get; set; }
        double Amount { get; set; }
        string Vendor { get; set; }
        string Invoice { get; set; }
        [CLSCompliant(false)]
        ushort DistSequence { get; set; }
        short CommitmentType { get; set; }
        string Commitment { get; set; }
        [CLSCompliant(false)]
        ushort CommitmentLineItem { get; set; }
        string ChangeOrder { get; set; }
        string CommitmentCO { get; set; }
        double APPaymentID { get; set; }
        short PaymentType { get; set; }
        string BankAccount { get; set; }
        [CLSCompliant(false)]
        uint Check { get; set; }
        DateTime DateTimeStamp { get; set; }

    }
}
