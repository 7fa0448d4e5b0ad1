namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Project Management Master File Definititions
    /// </summary>
    public class PJMasterDefs
    {
        /// <summary>
        /// The header record number for the project management master settings.
        /// </summary>
        public const int PJMasterSettingsHeaderNum = 1;
    }
}
