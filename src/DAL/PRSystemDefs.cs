namespace Sage.CRE300.Accounting.DAL
{

    /// <summary>
    /// Payroll System Constants
    /// </summary>
    public class PRSystemDefs
    {

        /// <summary>
        /// These are static fields, not constants, so they can be changed at run time, unlike the
        /// const values below.
        /// </summary>
        public static int AatrixGroupRecordNum = 24; /* Payroll Group */

        public static int AatrixGroupItemRecordNum = 25; /* Payroll Type */

        /// <summary>
        /// Aatrix subject wages basis values
        /// </summary>
        public const int
            AXSUBJ_SUM = 1,
            AXSUBJ_HIGHEST = 2;

        /// <summary>
        /// Aatrix tax insurance organization level values
        /// </summary>
        public const int
            AILEVEL_STATE = 1,
            AILEVEL_LOCAL = 2;
    }
}
