/*
 * Tracks last-used values for payables: run, batch, the payment, credit card, lien waiver and
 * vendor misc ID counters, and the electronic payment reference.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
    [CLSCompliant(false)]
    public interface IAPProcessingControls
    {
        [CLSCompliant(false)]
        UInt32 LastRun{set; get;}
        string LastBatch {set; get;}
        double LastPaymentID{set; get;}
        double LastCreditCardID{set; get;}
        double LastLienWaiverID{set; get;}
        double LastVendorMiscID { set; get; }
        string LastElectronicPmtRef{set; get;}
    }
}
