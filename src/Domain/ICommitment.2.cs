namespace Sage.CRE300.Accounting.Domain
{
    public partial interface ICommitment
    {
        double ApprovedCOAmount { get; set; }
    }
}
