/*
 * Returns the number of GL transactions as an int.
 */
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    public interface IGLTransactionRepository
    {
        int GetTransactionCount();
    }
}
