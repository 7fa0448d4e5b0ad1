/*
 * Describes one vendor's insurance requirement on a commitment: company, policy, coverage limit,
 * and received, required and override flags.
 */
using System;
using System.Collections;
using Sage.CRE300.Accounting;

namespace Sage.CRE300.Accounting.Domain
{
    public interface ICommitmentInsurance
    {
        String Commitment { get; set; }
        String Vendor { get; set; }
        /// <summary>
        /// Type uses the enum nested in the CommitmentInsurance class, so this interface depends on
        /// that class.
        /// </summary>
        CommitmentInsurance.CommitmentInsuranceType Type { get; set; }
        String Company { get; set; }
        String Policy { get; set; }
        /// <summary>
        /// Effective, expiration and received dates are nullable and may be unset.
        /// </summary>
        DateTime? EffectiveDate { get; set; }
        DateTime? ExpirationDate { get; set; }
        double Limit { get; set; }
        Boolean Received { get; set; }
        Boolean Required { get; set; }
        Boolean Override { get; set; }
        DateTime? ReceivedDate { get; set; }
        String ReceivedBy { get; set; }
        DateTime DateTimeStamp { get; set; }
        ArrayList Links { get; set; }
        String Notes { get; set; }
    }
}
