namespace Sage.CRE300.Accounting.Domain
{
    public interface IJobDetail
    {
        string Job { get; set; }
        double JTDWorkBilled { get; set; }
        double JTDDollarsPaid { get; set; }

    }
}
