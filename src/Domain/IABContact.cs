/*
 * Holds a minimal address-book contact record with a name, a numeric type, an inactive flag and
 * stamps.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
    public interface IABContact
    {
        string ContactID { get; set; }
        string ContactName { get; set; }
        short Type { get; set; }
        bool Inactive { get; set; }
        string OperatorStamp { get; set; }
        DateTime DateTimeStamp { get; set; }
    }

}
