/*
 * Stores one bank account with its GL accounts as settable properties with no validation; unset
 * strings are null and both flags start false.
 */
namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// A bank account with its general and receivables cash GL accounts.
	/// </summary>
	public class BankAccountGLAccounts : IBankAccountGLAccounts
	{
		#region Private Fields
		private string _BankAccount;
		private string _Description;
		private string _GeneralGLAccount;
		/// <summary>
		/// Nothing here ties this flag to ReceivablesGLAccount, so the account string can be set
		/// while the flag is false.
		/// </summary>
		private bool _ValidReceivablesBankAcct;
		private string _ReceivablesGLAccount;
		/// <summary>
		/// Stored as given, with no check against the GL account fields.
		/// </summary>
		private bool _MultipleCashAccounts;
		#endregion Private Fields

		#region Public Properties
		public string BankAccount
		{
			get {return _BankAccount;}
			set{_BankAccount = value;}
		}

		public string Description
		{
			get {return _Description;}
			set{_Description = value;}
		}

		public string GeneralGLAccount
		{
			get {return _GeneralGLAccount;}
			set{_GeneralGLAccount = value;}
		}

		public bool ValidReceivablesBankAcct
		{
			get {return _ValidReceivablesBankAcct;}
			set{_ValidReceivablesBankAcct = value;}
		}

		public string ReceivablesGLAccount
		{
			get {return _ReceivablesGLAccount;}
			set{_ReceivablesGLAccount = value;}
		}

		public bool MultipleCashAccounts
		{
			get {return _MultipleCashAccounts;}
			set{_MultipleCashAccounts = value;}
		}
		#endregion
	}
}
