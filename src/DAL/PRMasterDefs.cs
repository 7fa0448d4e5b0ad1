namespace Sage.CRE300.Accounting.DAL
{

    /// <summary>
    /// Payroll Master File Definititions
    /// </summary>
    public class PRMasterDefs
    {
        /// <summary>
        /// Payroll Controls Master 
        /// </summary>
        public const int PRControlsHeaderNum = 1;

    }
}
