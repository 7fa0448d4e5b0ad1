/*
 * Holds one set of company, originator, destination, returns and settlement account settings, plus
 * two Include flags.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IPREFTSettings
    {
        string CompanyName { get; set; }
        string OriginatorsID { get; set; }
        uint DestinationDataCentre { get; set; }
        ushort ReturnsInstitutionID { get; set; }
        uint ReturnsBranchRoutingNumber { get; set; }
        string ReturnsAccountNumber { get; set; }
        ushort SettlementInstitutionID { get; set; }
        uint SettlementBranchRoutingNumber { get; set; }
        /// <summary>
        /// SettlementAccountNumber is a byte and holds only 0 to 255, while ReturnsAccountNumber is
        /// a free-form string.
        /// </summary>
        byte SettlementAccountNumber { get; set; }
        bool IncludeOptionalHardReturn { get; set; }
        bool IncludeItemTrace { get; set; }

    }
}
