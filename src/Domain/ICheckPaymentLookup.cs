/*
 * Maps a bank account and UInt32 check number to a payment ID.
 */
using System;

namespace Sage.CRE300.Accounting.Domain
{
    [CLSCompliant(false)]
    public interface ICheckPaymentLookup
    {
        string BankAccount {set; get;}
        [CLSCompliant(false)]
        UInt32 Check {set; get;}
        double PaymentID {set; get;}
    }
}
