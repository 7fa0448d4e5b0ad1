/*
 * Describes a bank account list entry with its description and a flag for each module code that
 * accepts it.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface IBankAccountListItem
    {
        string BankAccount { get; set; }
        string Description { get; set; }
        bool ValidPRBankAccount { get; set; }
        bool ValidRcvblsBankAcct { get; set; }
        bool ValidAPBankAccount {get; set;}
        bool ValidPMBankAccount { get; set; }
        bool ValidRMBankAccount { get; set; }
    }
}
