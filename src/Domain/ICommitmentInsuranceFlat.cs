/*
 * Describes one commitment's insurance tracking as a single flat record instead of one row per
 * coverage kind. Commitment, Vendor and Job come first. Six coverage blocks follow: workers' comp,
 * automobile, general liability, umbrella and two miscellaneous slots. A timestamp, links and
 * notes close the record. The six Has methods match the six blocks, and how each decides its
 * answer is left to the implementer.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;
using System.Collections;

    
    public interface ICommitmentInsuranceFlat
    {
        /// <summary>
        /// Commitment, Vendor and Job are plain strings, and the interface declares no key or null
        /// rule for them.
        /// </summary>
        string Commitment { get; set; }
        string Description { get; set; }
        string Vendor { get; set; }
        string Job { get; set; }
        /// <summary>
        /// Every block repeats the same ten members in the same order: company, policy, effective
        /// date, expiration date, limit, required, received, received date, received by and
        /// override. A change to one block usually needs the same change in the other five.
        /// </summary>
        string WorkersCompCompany { get; set; }
        string WorkersCompPolicy { get; set; }
        /// <summary>
        /// Coverage dates are nullable, so a block can have no date at all. DateTimeStamp is the
        /// only non-nullable date in the record.
        /// </summary>
        System.Nullable<DateTime> WorkersCompEffDate { get; set; }
        System.Nullable<DateTime> WorkersCompExpDate { get; set; }
        /// <summary>
        /// Limits are doubles with no null state, so at this level an unset limit cannot be told
        /// apart from a zero limit.
        /// </summary>
        double WorkersCompLimit { get; set; }
        bool WorkersCompRequired { get; set; }
        bool WorkersCompReceived { get; set; }
        System.Nullable<DateTime> WorkCompReceivedDate { get; set; }
        string WorkersCompReceivedBy { get; set; }
        bool WorkersCompOverride { get; set; }
        string AutomobileCompany { get; set; }
        string AutomobilePolicy { get; set; }
        System.Nullable<DateTime> AutomobileEffectiveDate { get; set; }
        System.Nullable<DateTime> AutomobileExpDate { get; set; }
        double AutomobileLimit { get; set; }
        bool AutomobileRequired { get; set; }
        bool AutomobileReceived { get; set; }
        System.Nullable<DateTime> AutomobileReceivedDate { get; set; }
        string AutomobileReceivedBy { get; set; }
        bool AutomobileOverride { get; set; }
        string GeneralLiabilityCompany { get; set; }
        string GeneralLiabilityPolicy { get; set; }
        System.Nullable<DateTime> GenLiabilityEffDate { get; set; }
        System.Nullable<DateTime> GenLiabilityExpDate { get; set; }
        double GeneralLiabilityLimit { get; set; }
        bool GenLiabilityRequired { get; set; }
        bool GenLiabilityReceived { get; set; }
        System.Nullable<DateTime> GenLiabReceivedDate { get; set; }
        string GenLiabReceivedBy { get; set; }
        bool GenLiabilityOverride { get; set; }
        string UmbrellaCompany { get; set; }
        string UmbrellaPolicy { get; set; }
        System.Nullable<DateTime> UmbrellaEffectiveDate { get; set; }
        System.Nullable<DateTime> UmbrellaExpirationDate { get; set; }
        double UmbrellaLimit { get; set; }
        bool UmbrellaRequired { get; set; }
        bool UmbrellaReceived { get; set; }
        System.Nullable<DateTime> UmbrellaReceivedDate { get; set; }
        string UmbrellaReceivedBy { get; set; }
        bool UmbrellaOverride { get; set; }
        string Miscellaneous1Company { get; set; }
        string Miscellaneous1Policy { get; set; }
        System.Nullable<DateTime> Miscellanes1EffectvDat { get; set; }
        System.Nullable<DateTime> Miscellanes1ExpirtnDat { get; set; }
        double Miscellaneous1Limit { get; set; }
        bool Miscellaneous1Required { get; set; }
        bool Miscellaneous1Received { get; set; }
        System.Nullable<DateTime> Miscellaneous1RecvdDat { get; set; }
        string Miscellaneous1RecvedBy { get; set; }
        bool Miscellaneous1Override { get; set; }
        string Miscellaneous2Company { get; set; }
        string Miscellaneous2Policy { get; set; }
        System.Nullable<DateTime> Miscellanes2EffectvDat { get; set; }
        System.Nullable<DateTime> Miscellanes2ExpirtnDat { get; set; }
        double Miscellaneous2Limit { get; set; }
        bool Miscellaneous2Required { get; set; }
        bool Miscellaneous2Received { get; set; }
        System.Nullable<DateTime> Miscellaneous2RecvdDat { get; set; }
        string Miscellaneous2RecvedBy { get; set; }
        bool Miscellaneous2Override { get; set; }
        DateTime DateTimeStamp { get; set; }
        /// <summary>
        /// Links is an untyped ArrayList, so the interface fixes no element type and readers must
        /// cast each item.
        /// </summary>
        ArrayList Links { get; set; }
        string Notes { get; set; }

        /// <summary>
        /// The six checks take no arguments and follow the same order as the property blocks, so
        /// each answers from the implementing object's own state.
        /// </summary>
        bool HasWorkersCompInsurance();
        bool HasAutomobileInsurance();
        bool HasGeneralLiabilityInsurance();
        bool HasUmbrellaInsurance();
        bool HasMisc1Insurance();
        bool HasMisc2Insurance();
    }
}
