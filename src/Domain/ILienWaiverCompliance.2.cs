namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public partial interface ILienWaiverCompliance
    {
    }
}
