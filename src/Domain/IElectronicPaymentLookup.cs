/*
 * Pairs a payment ID with a bank account and an electronic reference number.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface IElectronicPaymentLookup
    {
        double PaymentID { get; set; }
        string BankAccount { get; set; }
        string ElectronicReferenceNum { get; set; }

    }
}
