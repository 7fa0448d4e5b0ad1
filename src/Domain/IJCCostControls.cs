/*
 * Holds a single boolean setting, ProbhibClosedJob, and nothing else.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IJCCostControls
    {
        [CLSCompliant(false)]
        bool ProbhibClosedJob { get; set; }

    }
}
