/*
 * Holds electronic funds transfer settings: originator identity, destination, and institution,
 * routing and account numbers for returns and settlement.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Marked non-CLS-compliant because several members use unsigned types, which some .NET
    /// languages cannot consume.
    /// </summary>
    [CLSCompliant(false)]
    public interface IAPEFTSettings
    {
        string CompanyName {get; set;}
        string OriginatorsID {get; set;}
        uint DestinationDataCentre {get; set;}
        UInt16 ReturnsInstitutionID {get; set;}
        uint ReturnsBranchRoutingNumber {get; set;}
        string ReturnsAccountNumber {get; set;}
        UInt16 SettlementInstitutionID {get; set;}
        uint SettlementBranchRoutingNumber {get; set;}
        Byte SettlementAccountNumber {get; set;} 
        bool IncludeOptionalHardReturn {get; set;} 
        bool IncludeItemTrace { get; set; }
    }
}
