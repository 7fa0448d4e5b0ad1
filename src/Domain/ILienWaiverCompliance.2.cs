namespace Sage.CRE300.Accounting.Domain
{
using System;
using System.Collections;

    
    [CLSCompliant(false)]
    public interface ILienWaiverCompliance
    {
        /// <summary>
        /// Ids here (lien waiver, primary lien waiver, secondary vendor, payment, credit card) are
        /// all doubles, matching the other records.
        /// </summary>
        double LienWaiverId { get; set; }
        double PrimaryLienWaiverId { get; set; }
        string PrimaryVendor { get; set; }
        double SecondaryVendorId { get; set; }
        string SecondaryVendorRelationship { get; set; }
        short LienWaiverType { get; set; }
        short VendorLevel { get; set; }
        string Job { get; set; }
        string Commitment { get; set; }
        string Invoice { get; set; }
        string CreditCardRefNum { get; set; }
        string EFTRefNum { get; set; }
        /// <summary>
        /// LienWaiverAmount and InvoiceAmount are separate doubles.
        /// </summary>
        double LienWaiverAmount { get; set; }
        double InvoiceAmount { get; set; }
        System.Nullable<DateTime> DateIssued { get; set; }
        System.Nullable<DateTime> ThroughDate { get; set; }
        /// <summary>
        /// Received and Voided are separate flags.
        /// </summary>
        bool Received { get; set; }
        bool Voided { get; set; }
        System.Nullable<DateTime> DateReceived { get; set; }
        string ReceivedBy { get; set; }
        bool Override { get; set; }
        double PaymentID { get; set; }
        short PaymentType { get; set; }
        string BankAccount { get; set; }
        /// <summary>
        /// Check is unsigned, hence the non-CLS-compliant mark.
        /// </summary>
        [CLSCompliant(false)]
        uint Check { get; set; }
        double CreditCardID { get; set; }
        string OriginalLWSource { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
        ArrayList Links { get; set; }
        string Notes { get; set; }

    }
}
