using System;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// A commitment as shown in a pick list.
	/// </summary>
	public class CommitmentComboItem : ICommitmentComboItem
	{
		#region Private Fields
		private string _Commitment;
		private string _Description;
		private string _Vendor;
		private bool _Closed;
		#endregion Private Fields

		#region Public Properties
		public string Commitment
		{
			get {return _Commitment;}
			set{_Commitment = value;}
		}

		public string Description
		{
			get {return _Description;}
			set{_Description = value;}
		}

		public string Vendor
		{
			get {return _Vendor;}
			set{_Vendor = value;}
		}

		public bool Closed
		{
			get {return _Closed;}
			set{_Closed = value;}
		}

		/// <summary>
		/// Description comes first, with the commitment in parentheses, as for a job.
		/// </summary>
		public string DisplayMember
		{
			get{return String.Format("{0} ({1})", _Description, _Commitment);}
		}
		#endregion
	}
}
