/*
 * Returns the transaction total for one commitment as a double.
 */
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{     
    internal interface IJCTransactionRepository
    {
        double GetTransactionsTotalForCommitment(string commitment);
    }
}
