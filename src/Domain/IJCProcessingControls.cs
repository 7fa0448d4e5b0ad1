/*
 * Keeps last-used numbers for batch, adjustment and several document kinds, plus the next document
 * ID.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IJCProcessingControls
    {
        string LastBatch { get; set; }
        /// <summary>
        /// LastAdjustmentID is the only unsigned counter; LastBatch is a string, and the other
        /// counters are doubles.
        /// </summary>
        [CLSCompliant(false)]
        uint LastAdjustmentID { get; set; }
        double NextDocID { get; set; }
        double LastLienWaiver { get; set; }
        double LastCertifiedReport { get; set; }
        double LastJobMiscCompliance { get; set; }
        double LastSecondaryVendor { get; set; }

    }
}
