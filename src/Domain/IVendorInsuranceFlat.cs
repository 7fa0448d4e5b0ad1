/*
 * Lays out a vendor's insurance settings as one flat record. Six coverage blocks of nine members
 * each cover general liability, automobile, workers' comp, umbrella and two miscellaneous slots.
 * Vendor, a short Type and a lien waiver flag come first, and an ABCompanyID sits among the
 * blocks. A timestamp, links and notes follow, and six Has methods report per kind.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;
using System.Collections;

    
    public interface IVendorInsuranceFlat
    {
        string Vendor { get; set; }
        /// <summary>
        /// Type is a plain short with no enumeration attached.
        /// </summary>
        short Type { get; set; }
        bool ReceivesLienWaiver { get; set; }
        /// <summary>
        /// Each block lists, in order, proof required, required per commitment, company, policy,
        /// received date, override, effective date, expiration date and limit. It has no received
        /// flag or received-by member, unlike the ten-member blocks on ICommitmentInsuranceFlat.
        /// </summary>
        bool GenLiabInsProofReq { get; set; }
        bool GenLiabInsReqPerCommitment { get; set; }
        /// <summary>
        /// Blocks run general liability, automobile, workers' comp, umbrella, whereas
        /// ICommitmentInsuranceFlat runs workers' comp, automobile, general liability, umbrella.
        /// Copying between the two by position would mix up kinds.
        /// </summary>
        string GLInsCompany { get; set; }
        string GLInsPolicyNumber { get; set; }
        System.Nullable<DateTime> GenLiabInsReceivedDt { get; set; }
        bool GenLiabInsOverride { get; set; }
        System.Nullable<DateTime> GLInsEffectiveDt { get; set; }
        System.Nullable<DateTime> GLInsExpirationDt { get; set; }
        double GLInsLimit { get; set; }
        bool AutoInsProofReq { get; set; }
        bool AutoInsRequirePerCommitment { get; set; }
        string AutoInsCompany { get; set; }
        string AutoInsPolicyNum { get; set; }
        System.Nullable<DateTime> AutoInsReceivedDt { get; set; }
        bool AutoInsOverride { get; set; }
        System.Nullable<DateTime> AutoInsEffectDt { get; set; }
        System.Nullable<DateTime> AutoInsExpirDt { get; set; }
        double AutoInsLimit { get; set; }
        bool WorkCompInsProofReq { get; set; }
        bool WorkCompRequirePerCommitment { get; set; }
        string WorkCompInsCmpany { get; set; }
        string WorkCompPolicyNum { get; set; }
        System.Nullable<DateTime> WorkCompInsReceivedDt { get; set; }
        bool WorkCompInsOverride { get; set; }
        System.Nullable<DateTime> WorkCompEffectDt { get; set; }
        System.Nullable<DateTime> WorkCompExpirDt { get; set; }
        double WorkCompInsLimit { get; set; }
        bool UmbrellaInsProofReq { get; set; }
        bool UmbRequirePerCommitment { get; set; }
        string UmbrellaInsCompany { get; set; }
        string UmbInsPolicyNum { get; set; }
        System.Nullable<DateTime> UmbInsReceivedDt { get; set; }
        bool UmbrellaInsOverride { get; set; }
        System.Nullable<DateTime> UmbInsEffectiveDt { get; set; }
        System.Nullable<DateTime> UmbInsExpirDt { get; set; }
        double UmbrellaInsLimit { get; set; }
        /// <summary>
        /// ABCompanyID sits between the umbrella and first miscellaneous blocks, so code that walks
        /// members by position must step over it.
        /// </summary>
        string ABCompanyID { get; set; }
        bool Miscellanes1InsPrfReq { get; set; }
        bool Misclln1InsReqperCmp { get; set; }
        string Miscellaneous1InsCmpny { get; set; }
        string Miscellns1InsPolcyNum { get; set; }
        System.Nullable<DateTime> Miscellans1InsRecvdDt { get; set; }
        bool Miscellaneous1InsOvrrd { get; set; }
        System.Nullable<DateTime> Miscellns1InsEffctvDt { get; set; }
        System.Nullable<DateTime> Miscellanes1InsExprDt { get; set; }
        double Miscellaneous1InsLimit { get; set; }
        bool Miscellanes2InsPrfReq { get; set; }
        bool Misclln2InsReqperCmp { get; set; }
        string Miscellaneous2InsCmpny { get; set; }
        string Miscellns2InsPolcyNum { get; set; }
        System.Nullable<DateTime> Miscellans2InsRecvdDt { get; set; }
        bool Miscellaneous2InsOvrrd { get; set; }
        System.Nullable<DateTime> Miscellns2InsEffctvDt { get; set; }
        System.Nullable<DateTime> Miscellanes2InsExprDt { get; set; }
        double Miscellaneous2InsLimit { get; set; }
        DateTime DateTimeStamp { get; set; }
        ArrayList Links { get; set; }
        string Notes { get; set; }

        /// <summary>
        /// These checks use the same names and order as on ICommitmentInsuranceFlat, even though
        /// the property blocks here are ordered differently.
        /// </summary>
        bool HasWorkersCompInsurance();
        bool HasAutomobileInsurance();
        bool HasGeneralLiabilityInsurance();
        bool HasUmbrellaInsurance();
        bool HasMisc1Insurance();
        bool HasMisc2Insurance();
    }
}
