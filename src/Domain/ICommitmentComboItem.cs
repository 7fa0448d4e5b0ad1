/*
 * Describes a commitment entry for a picker; DisplayMember is read-only and supplies the shown
 * text.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
    public interface ICommitmentComboItem
    {
        String Commitment { get; set; }
        String Description { get; set; }
        String Vendor { get; set; }
        Boolean Closed { get; set; }
        String DisplayMember { get; }
    }
}
