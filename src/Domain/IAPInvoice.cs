/*
 * Holds a payables invoice record keyed by vendor and invoice. Its double amounts fall into three
 * groups. The first is what was billed: amount, tax, discount offered, retainage and workers comp.
 * The second is what has happened since: paid, taken, lost, held, applied and deducted. The third
 * is the Pmt figures for a payment. It also carries batch, run and session origin, approval,
 * completion and hold state, a summary payee address, and stamps.
 */
using System;
using Sage.CRE300.Accounting;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Not CLS-compliant because Run and Sequence are UInt32.
    /// </summary>
    [CLSCompliant(false)]
    public interface IAPInvoice
    {
        string Vendor { get; set; }
        string Invoice { get; set; }
        string Description { get; set; }
        short Status { get; set; }
        double Amount { get; set; }
        double Tax { get; set; }
        double DiscountOffered { get; set; }
        double Retainage { get; set; }
        double WorkersComp { get; set; }
        double AmountPaid { get; set; }
        double TaxPaid { get; set; }
        double DiscountTaken { get; set; }
        double DiscountLost { get; set; }
        double RetainageHeld { get; set; }
        double RetainagePaid { get; set; }
        double WorkersCompApplied { get; set; }
        double MiscDeduction2Deducted { get; set; }
        /// <summary>
        /// These dates are nullable, so callers must handle an invoice with no invoice, received,
        /// discount, payment or accounting date.
        /// </summary>
        Nullable<DateTime> InvoiceDate { get; set; }
        Nullable<DateTime> DateReceived { get; set; }
        Nullable<DateTime> DiscountDate { get; set; }
        Nullable<DateTime> PaymentDate { get; set; }
        Nullable<DateTime> AccountingDate { get; set; }
        string Createdby { get; set; }
        string ApplofOrigin { get; set; }
        string Batch { get; set; }
        Int16 BatchSource { get; set; }
        string DPLocation { get; set; }
        string DPMapID { get; set; }
        [CLSCompliant(false)]
        UInt32 Run { get; set; }
        [CLSCompliant(false)]
        UInt32 Sequence { get; set; }
        bool PendingInvoice { get; set; }
        string Session { get; set; }
        Nullable<DateTime> DueBackDate { get; set; }
        bool Completed { get; set; }
        bool Approved { get; set; }
        string InvoiceCode1 { get; set; }
        string InvoiceCode2 { get; set; }
        Byte Journal { get; set; }
        /// <summary>
        /// The Smry payee fields keep a name and postal address on the invoice itself.
        /// </summary>
        string SmryPayeeName { get; set; }
        string SmryPayeeAddress1 { get; set; }
        string SmryPayeeAddress2 { get; set; }
        string SmryPayeeCity { get; set; }
        string SmryPayeeState { get; set; }
        string SmryPayeeZIP { get; set; }
        Nullable<DateTime> GenerateDate { get; set; }
        Byte OnholdStatus { get; set; }
        /// <summary>
        /// The Pmt fields that follow hold per-payment figures, kept apart from the running totals
        /// above.
        /// </summary>
        bool IncludedforPmt { get; set; }
        double PmtAmount { get; set; }
        double PmtRetainagetoPay { get; set; }
        double PmtDisctoApply { get; set; }
        double PmtRetainagetoHold { get; set; }
        double PmtWorkersCompDeduct { get; set; }
        string PaymentMemo { get; set; }
        bool SkipAmountVerifications { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
    }
}
