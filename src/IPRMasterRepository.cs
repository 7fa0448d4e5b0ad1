/*
 * Provides payroll electronic funds transfer settings.
 */
using System;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    [CLSCompliant(false)]
    public interface IPRMasterRepository
    {
        IPREFTSettings GetPREFTSettings();
    }
}
