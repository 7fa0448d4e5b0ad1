/*
 * A vendor row for a combo box, with name, type, inactive flag and a get-only display string.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    public interface IVendorComboItem
    {
        /// <summary>
        /// Vendor is the only member here that carries the sort attribute.
        /// </summary>
        [UseSectionedComparerForSort]
        string Vendor { get; set; }
        string Name { get; set; }
        short Type { get; set; }
        bool Inactive { get; set; }
        string VendorDisplayMember { get; }

    }
}
