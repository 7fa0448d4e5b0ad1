/*
 * A job row for a combo box: job, description, short status and a get-only display string.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface IJobComboItem
    {
        string Job { get; set; }
        string Description { get; set; }
        short Status { get; set; }
        string JobDisplayMember { get; }

    }
}
