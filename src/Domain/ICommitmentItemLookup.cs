/*
 * Identifies a commitment line item by commitment, item number and job only, with no amounts or
 * descriptions.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface ICommitmentItemLookup
    {
        string Commitment { get; set; }
        [CLSCompliant(false)]
        ushort ItemNumber { get; set; }
        string Job { get; set; }

    }
}
