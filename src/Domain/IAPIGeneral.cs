/*
 * Exposes a single double-valued counter named LastInvLWQuickReceive.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface IAPIGeneral
    {
        double LastInvLWQuickReceive { get; set; }
    }
}
