/*
 * Holds a receivables customer record: code, name and a numeric status value.
 */
using System;
using Sage.CRE300.Accounting;

namespace Sage.CRE300.Accounting.Domain
{
    public interface IARCustomer
    {
        string Customer { get; set; }
        string Name { get; set; }
        Int16 Status { get; set; }
    }
}
