/*
 * Describes one distribution of a vendor invoice, keyed by vendor, invoice and DistSequence. It
 * carries job cost and commitment coding, draw, equipment, bank account, joint payee and secondary
 * vendor. It holds several lien waiver IDs and two parallel sets of payment values, one under
 * Select and Payment names and one under Override names.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IOpenDistribution
    {
        string Vendor { get; set; }
        string Invoice { get; set; }
        [CLSCompliant(false)]
        ushort DistSequence { get; set; }
        string Description { get; set; }
        short Status { get; set; }
        double DistributionAmount { get; set; }
        string Job { get; set; }
        string Extra { get; set; }
        string CostCode { get; set; }
        string Category { get; set; }
        string Commitment { get; set; }
        /// <summary>
        /// CommitmentLineItem is a uint here, while ICommitmentItemDetail.ItemNumber and
        /// IJCNewTransaction.CommitmentLineItem are ushort. Values above 65535 cannot move into
        /// those fields without loss.
        /// </summary>
        [CLSCompliant(false)]
        uint CommitmentLineItem { get; set; }
        string Draw { get; set; }
        string Equipment { get; set; }
        /// <summary>
        /// MemoCostCode and OnHoldStatus are bytes with no declared codes, so each holds only 0 to
        /// 255.
        /// </summary>
        byte MemoCostCode { get; set; }
        string BankAccount { get; set; }
        string JointPayee { get; set; }
        double SecondaryVendorId { get; set; }
        string AllocationName { get; set; }
        byte OnHoldStatus { get; set; }
        /// <summary>
        /// All lien waiver IDs are doubles, matching the double ID fields elsewhere in these
        /// interfaces.
        /// </summary>
        double PostCondLienWaiverId { get; set; }
        double PostUncondLienWaiverId { get; set; }
        /// <summary>
        /// The Select/Payment set and the Override set mirror each other member for member in the
        /// same order. Each set has a conditional and unconditional waiver ID, an included flag, an
        /// amount, retainage to pay, discount, retainage to hold and a workers' comp deduction. A
        /// change to one set usually needs the matching change in the other.
        /// </summary>
        double SelectCondLienWaiverId { get; set; }
        double SelectUncondLienWaiverId { get; set; }
        bool IncludedForPayment { get; set; }
        double PaymentAmount { get; set; }
        double PaymentRetainagetoPay { get; set; }
        double PaymentDisctoApply { get; set; }
        double PaymentRetainagetoHold { get; set; }
        double PaymentWorkersCompDeduct { get; set; }
        double OverrideCondLienWaiverId { get; set; }
        double OverrideUncondLienWaiverId { get; set; }
        bool OverrideIncludedforPmt { get; set; }
        double OverridePmtAmount { get; set; }
        double OverridePmtRetainagetoPay { get; set; }
        double OverridePmtDiscounttoApply { get; set; }
        double OverridePmtRetainagetoHold { get; set; }
        double OverridePmtWorkrsCmpDedct { get; set; }
        double MiscDeduction2Percent { get; set; }
        bool LienWaiverMakeFinal { get; set; }
        short DefaultPaymentType { get; set; }
        DateTime DateTimeStamp { get; set; }

    }
}
