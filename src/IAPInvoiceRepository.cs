/*
 * Provides internal invoice-side access to quick-receive lien waivers: the data folder, lookup by
 * vendor and invoice, and initialize, add, update and remove.
 */
using System.Collections.Generic;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE.Transactional;

namespace Sage.CRE300.Accounting
{
    internal interface IAPInvoiceRepository
    {
        DataFolder GetDataFolder();
        IEnumerable<LienWaiverQuickReceive> GetQuickReceiveLienWaiversByVendorInvoice(string vendor, string invoice);
        void Initialize(LienWaiverQuickReceive lwqr);
        void Remove(LienWaiverQuickReceive lwqr);
        int Update(LienWaiverQuickReceive lwqr);
        void Add(LienWaiverQuickReceive lwqr);
    }
}
