/*
 * Holds a job, its description and status for a combo list, and builds the display text from the
 * description and job.
 */
using System;
using System.ComponentModel;

namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>
	/// Summary description for JobComboItem.
	/// </summary>
	public class JobComboItem : IJobComboItem
	{
		#region Private Fields
		private string _Job;
		private string _Description;
		private short _Status;
		#endregion Private Fields

		#region Public Properties
		public string Job
		{
			get {return _Job;}
			set{_Job = value;}
		}

		public string Description
		{
			get {return _Description;}
			set{_Description = value;}
		}

		public short Status
		{
			get {return _Status;}
			set{_Status = value;}
		}

		public string JobDisplayMember
		{
			// For example, Description "Main" and Job "100" give "Main (100)". A null value
			// formats as empty, so a null Description gives " (100)".
			get{return String.Format("{0} ({1})", _Description, _Job);}
		}
		#endregion
	}
}
