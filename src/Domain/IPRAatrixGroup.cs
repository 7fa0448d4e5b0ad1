/*
 * Describes one group keyed by AatrixGroupId, with description, state, unsigned tax code, employer
 * ID, W2Description, UseSubjectTo and an active flag. The same string key appears on
 * IPRAatrixGroupItem.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IPRAatrixGroup
    {
        string AatrixGroupId { get; set; }
        string GroupDescription { get; set; }
        string State { get; set; }
        [CLSCompliant(false)]
        ushort AatrixTaxCode { get; set; }
        string EmployerId { get; set; }
        string W2Description { get; set; }
        short UseSubjectTo { get; set; }
        bool GroupIsActive { get; set; }

    }
}
