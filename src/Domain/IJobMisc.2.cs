namespace Sage.CRE300.Accounting.Domain
{
using System;
using System.Collections;

    
    public interface IJobMisc
    {
        /// <summary>
        /// The id is a double, matching LastJobMiscCompliance in IJCProcessingControls.
        /// </summary>
        double JobMiscComplianceId { get; set; }
        string Job { get; set; }
        string Vendor { get; set; }
        bool Required { get; set; }
        bool RequiredForFinalCompliance { get; set; }
        bool Received { get; set; }
        string ReceivedBy { get; set; }
        bool Override { get; set; }
        string CertificateNumber { get; set; }
        string ComplianceType { get; set; }
        /// <summary>
        /// Effective, received and expired dates are all nullable.
        /// </summary>
        System.Nullable<DateTime> EffectiveDate { get; set; }
        System.Nullable<DateTime> DateReceived { get; set; }
        System.Nullable<DateTime> DateExpired { get; set; }
        string Description { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
        ArrayList Links { get; set; }
        string Notes { get; set; }

    }
}
