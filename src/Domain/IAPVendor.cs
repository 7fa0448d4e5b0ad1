/*
 * Holds a vendor record with a name, two contact emails, a numeric type and a linked address-book
 * company ID.
 */
using System;
using Sage.CRE300.Accounting;

namespace Sage.CRE300.Accounting.Domain
{
    public interface IAPVendor
    {
        string Vendor { get; set; }
        string Name { get; set; }
        string Contact1Email { get; set; }
        string Contact2Email { get; set; }
        Int16 Type { get; set; }
        string ABCompanyID { get; set; }
    }
}
