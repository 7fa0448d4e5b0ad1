/*
 * Pairs a payment ID with a credit card ID, reference number and vendor; both IDs are doubles.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface ICreditCardPaymentLookup
    {
        double PaymentID { get; set; }
        double CreditCardID { get; set; }
        string CreditCardReferenceNum { get; set; }
        string CreditCardVendor { get; set; }

    }
}
