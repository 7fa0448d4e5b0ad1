/*
 * Stores one receivables customer as three settable properties, with no validation and no load
 * notification. Status is a short code and is 0 until set.
 */
namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// A receivables customer with its status code.
	/// </summary>
	public class ARCustomer : IARCustomer
	{
		#region Private Fields
		private string _Customer;
		private string _Name;
		private short _Status;
		#endregion Private Fields

		#region Public Properties
		public string Customer
		{
			get {return _Customer;}
			set{_Customer = value;}
		}

		public string Name
		{
			get {return _Name;}
			set{_Name = value;}
		}

		public short Status
		{
			get {return _Status;}
			set{_Status = value;}
		}
		#endregion
	}
}
