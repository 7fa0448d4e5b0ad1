using System;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// The payables EFT settings hold the same values as the payroll ones.
    /// </summary>
    [CLSCompliant(false)]
    public class APEFTSettings : PREFTSettings, IAPEFTSettings
    {
    }
}
