/*
 * Holds one vendor insurance entry whose kind is a VendorInsurance.VendorInsuranceType value. It
 * has a single set of company, policy, dates, limit, required, per-commitment and override flags,
 * plus received details, timestamp, links and notes. IVendorInsuranceFlat instead repeats such a
 * set once per kind.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;
using System.Collections;

    
    public interface IVendorInsurance
    {
        string Vendor { get; set; }
        VendorInsurance.VendorInsuranceType Type { get; set; }
        string Company { get; set; }
        string Policy { get; set; }
        System.Nullable<DateTime> EffectiveDate { get; set; }
        System.Nullable<DateTime> ExpirationDate { get; set; }
        double Limit { get; set; }
        bool Received { get; set; }
        bool Required { get; set; }
        bool RequiredPerCommitment { get; set; }
        bool Override { get; set; }
        System.Nullable<DateTime> ReceivedDate { get; set; }
        string ReceivedBy { get; set; }
        DateTime DateTimeStamp { get; set; }
        /// <summary>
        /// Links is an untyped ArrayList, so readers must cast its items.
        /// </summary>
        ArrayList Links { get; set; }
        string Notes { get; set; }

    }
}
