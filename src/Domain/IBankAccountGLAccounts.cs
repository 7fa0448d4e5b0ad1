/*
 * Pairs a bank account with its general GL account and receivables GL account, plus flags for
 * receivables use and multiple cash accounts.
 */
using Sage.CRE300.Accounting;

namespace Sage.CRE300.Accounting.Domain
{
    public interface IBankAccountGLAccounts
    {
        string BankAccount { get; set; }
        string Description { get; set; }
        string GeneralGLAccount { get; set; }
        bool ValidReceivablesBankAcct { get; set; }
        string ReceivablesGLAccount { get; set; }
        bool MultipleCashAccounts { get; set; }
    }
}
