/*
 * One credit card entry for a list: a double ID, card string, name, vendor and inactive flag.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface ICreditCardListItem
    {
        double CreditCardID { get; set; }
        string CreditCard { get; set; }
        string Name { get; set; }
        string Vendor { get; set; }
        bool Inactive { get; set; }

    }
}
