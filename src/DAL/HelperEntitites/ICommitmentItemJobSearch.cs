/*
 * Describes a lookup item keyed by commitment, numeric item number and job.
 */
using System;

namespace Sage.CRE300.Accounting.DAL.HelperEntitites
{
    internal interface ICommitmentItemJobSearch
    {
        string Commitment { get; set; }
        UInt16 ItemNumber { get; set; }
        string Job { get; set; }
        
    }
}
