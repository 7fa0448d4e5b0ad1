/*
 * Provides receivables access: the count of active customers and the full customer list.
 */
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    public interface IARMasterRepository
    {
        int GetActiveCustomerCount();
        IEnumerable<ARCustomer> GetAllARCustomers();
    }
}
