/*
 * Locates one entry by account, accounting date, journal byte, run number and sequence number. The
 * unsigned members make the interface CLS-noncompliant.
 */
namespace Sage.CRE300.Accounting.Domain
{
using System;

    
    [CLSCompliant(false)]
    public interface IGLTransaction
    {
        string Account { get; set; }
        DateTime AccountingDate { get; set; }
        byte Journal { get; set; }
        uint RunNumber { get; set; }
        uint SequenceNumber { get; set; }

    }
}
