/*
 * Records how one invoice distribution was paid, keyed by vendor, invoice, payment ID and DistSeq.
 * It holds payment type, bank account and check number, and the amounts paid, taxed, discounted,
 * held and deducted. It also names the cash, discount, deduction, intercompany and credit card
 * accounts, plus the lien waiver and secondary vendor IDs.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IPaidDistribution
    {
        string Vendor { get; set; }
        string Invoice { get; set; }
        double PaymentID { get; set; }
        /// <summary>
        /// DistSeq is a ushort, like the field named DistSequence on IOpenDistribution and
        /// IJCNewTransaction.
        /// </summary>
        [CLSCompliant(false)]
        ushort DistSeq { get; set; }
        string Description { get; set; }
        short PaymentType { get; set; }
        string BankAccount { get; set; }
        [CLSCompliant(false)]
        uint Check { get; set; }
        /// <summary>
        /// All money values are doubles, so binary rounding applies, and a sum of several amounts
        /// can differ from a decimal total by tiny fractions.
        /// </summary>
        double AmountPaid { get; set; }
        double TaxPaid { get; set; }
        double TaxLiabilityAccounted { get; set; }
        double DiscountTaken { get; set; }
        double DiscountLost { get; set; }
        double RetainageHeld { get; set; }
        double RetainagePaid { get; set; }
        double WorkersCompApplied { get; set; }
        double MiscDeduction2Deducted { get; set; }
        string CashAccount { get; set; }
        string DiscountAccount { get; set; }
        string MiscDeduction2Account { get; set; }
        string IntercompanyReceivable { get; set; }
        string IntercompanyPayable { get; set; }
        string CreditCardPayable { get; set; }
        /// <summary>
        /// The waiver and secondary vendor IDs are doubles, like the matching ID fields on
        /// IOpenDistribution.
        /// </summary>
        double CondLienWaiverId { get; set; }
        double UncondLienWaiverId { get; set; }
        double PaidSecondaryVendorId { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }

    }
}
