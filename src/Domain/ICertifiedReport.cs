/*
 * Holds a certified report linking a primary vendor, an optional secondary vendor by numeric ID
 * and relationship, a job and a commitment. It tracks receipt, override, no-work, compliance and
 * final status, and a nullable week-ending date.
 */
using System;
using System.Collections;
using Sage.CRE300.Accounting;

namespace Sage.CRE300.Accounting.Domain
{
    public interface ICertifiedReport
    {
        double CertifiedReportId { get; set; }
        string PrimaryVendor { get; set; }
        double SecondaryVendorId { get; set; }
        string SecondaryVendorRelationship { get; set; }
        string Job { get; set; }
        string Commitment { get; set; }
        short VendorLevel { get; set; }
        bool Received { get; set; }
        DateTime? DateReceived { get; set; }
        string ReceivedBy { get; set; }
        bool Override { get; set; }
        bool NoWork { get; set; }
        bool Compliant { get; set; }
        bool Final { get; set; }
        DateTime? WeekEndingDate { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
        /// <summary>
        /// Links is an ArrayList, so callers must cast its elements.
        /// </summary>
        ArrayList Links { get; set; }
        string Notes { get; set; }
    }

}
