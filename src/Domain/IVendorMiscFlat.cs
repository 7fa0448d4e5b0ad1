/*
 * Describes one vendor item keyed by VMId and VMVendor. It has required, received and override
 * flags, and flags for being required on a job or for final compliance. It also holds certificate,
 * description, compliance type and jurisdiction, then effective, received and expiry dates,
 * operator stamp, timestamp, links and notes.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;
using System.Collections;

    
    public interface IVendorMiscFlat
    {
        double VMId { get; set; }
        string VMVendor { get; set; }
        bool VMRequired { get; set; }
        bool VMReceived { get; set; }
        string VMReceivedBy { get; set; }
        bool VMOverride { get; set; }
        bool VMRequiredOnJob { get; set; }
        bool VMRequiredForFinalCompliance { get; set; }
        string VMCertificateNumber { get; set; }
        string VMDescription { get; set; }
        string VMComplianceType { get; set; }
        string VMJurisdiction { get; set; }
        /// <summary>
        /// The three dates are independent nullable values, and the interface sets no order between
        /// them.
        /// </summary>
        System.Nullable<DateTime> VMEffectiveDate { get; set; }
        System.Nullable<DateTime> VMDateReceived { get; set; }
        System.Nullable<DateTime> VMDateExpired { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
        /// <summary>
        /// Links is an untyped ArrayList, so readers must cast its items.
        /// </summary>
        ArrayList Links { get; set; }
        string Notes { get; set; }

    }
}
