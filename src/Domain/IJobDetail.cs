namespace Sage.CRE300.Accounting.Domain
{
	/// <summary>Shared attributes between Job Misc and Job Financial</summary>
	public interface IJobDetail
	{
		/// <summary>
		/// The PM project
		/// </summary>
		string Job { get; set; }

		/// <summary>
		/// The amount of work billed on this project
		/// </summary>
		double JTDWorkBilled { get; set; }

		/// <summary>
		/// The amount that has been paid on this project
		/// </summary>
		double JTDDollarsPaid { get; set; }
	}
}
