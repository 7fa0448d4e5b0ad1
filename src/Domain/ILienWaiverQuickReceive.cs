/*
 * Records one quick-receive entry for a lien waiver. It holds primary and secondary vendor, waiver
 * type and vendor level, job, commitment and invoice. It also carries waiver and invoice amounts,
 * issued and through dates, and who received it and when.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    public interface ILienWaiverQuickReceive
    {
        double LWQuickReceiveId { get; set; }
        string PrimaryVendor { get; set; }
        double SecondaryVendorId { get; set; }
        string SecondaryVendorRelationship { get; set; }
        short LienWaiverType { get; set; }
        short VendorLevel { get; set; }
        string Job { get; set; }
        string Commitment { get; set; }
        string Invoice { get; set; }
        double LienWaiverAmount { get; set; }
        /// <summary>
        /// LienWaiverAmountForDisplay is get-only, so callers cannot assign it. Its value is
        /// whatever the implementer derives, kept apart from the settable LienWaiverAmount.
        /// </summary>
        double LienWaiverAmountForDisplay { get; }
        double InvoiceAmount { get; set; }
        System.Nullable<DateTime> DateIssued { get; set; }
        System.Nullable<DateTime> ThroughDate { get; set; }
        bool Received { get; set; }
        System.Nullable<DateTime> DateReceived { get; set; }
        string ReceivedBy { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }

    }
}
