/*
 * One bank account pick-list entry: its key, its description and five independent validity flags,
 * one each for PR, Rcvbls, AP, PM and RM. All five flags are false until set.
 */
namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// A bank account as shown in a pick list, with the modules it is valid for.
	/// </summary>
	public class BankAccountListItem : IBankAccountListItem
	{
		#region Private Fields
		private string _BankAccount;
		private string _Description;
		/// <summary>
		/// The flags do not depend on one another, so an account can be valid for several modules
		/// or for none, and nothing here enforces at least one.
		/// </summary>
		private bool _ValidPRBankAccount;
		private bool _ValidRcvblsBankAcct;
		private bool _ValidAPBankAccount;
		private bool _ValidPMBankAccount;
		private bool _ValidRMBankAccount;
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

		public bool ValidPRBankAccount
		{
			get {return _ValidPRBankAccount;}
			set{_ValidPRBankAccount = value;}
		}

		public bool ValidRcvblsBankAcct
		{
			get {return _ValidRcvblsBankAcct;}
			set{_ValidRcvblsBankAcct = value;}
		}

		public bool ValidAPBankAccount
		{
			get {return _ValidAPBankAccount;}
			set{_ValidAPBankAccount = value;}
		}

		public bool ValidPMBankAccount
		{
			get {return _ValidPMBankAccount;}
			set{_ValidPMBankAccount = value;}
		}

		public bool ValidRMBankAccount
		{
			get {return _ValidRMBankAccount;}
			set{_ValidRMBankAccount = value;}
		}
		#endregion
	}
}
