/*
 * Carries a commitment, a job and a 16-bit item number behind ICommitmentItemJobSearch; each
 * property only reads or writes its backing field, so unset strings stay null and the item stays
 * 0.
 */
using System;

namespace Sage.CRE300.Accounting.DAL.HelperEntitites
{
    internal class CommitmentItemJobSearch : ICommitmentItemJobSearch
    {
        string _Commitment;
        UInt16 _ItemNumber;
        string _Job;
        public string Commitment
        {
            get { return _Commitment; }
            set { _Commitment = value; }
        }
        public UInt16 ItemNumber
        {
            get { return _ItemNumber; }
            set { _ItemNumber = value; }
        }
        public string Job
        {
            get { return _Job; }
            set { _Job = value; }
        }
    }
}
