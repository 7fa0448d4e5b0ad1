/*
 * Assigns one PRItemId to a group by AatrixGroupId, with a TaxLevel short.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface IPRAatrixGroupItem
    {
        string AatrixGroupId { get; set; }
        string PRItemId { get; set; }
        short TaxLevel { get; set; }

    }
}
