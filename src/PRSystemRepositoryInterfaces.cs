/*
 * Declares payroll data access for Aatrix groups, plus the column-name constants for group and
 * group-item records. The repository exposes its data folder. It also offers a pair of page-level
 * security calls that take a list of file and auth numbers, and Initialize, Add, Update and Remove
 * for groups.
 */
using System;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE.Transactional;

namespace Sage.CRE300.Accounting
{
    [CLSCompliant(false)]
    public interface IPRSystemRepository
    {
        DataFolder GetDataFolder();

        #region Page Level Security Enabled Only
        void EnableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers);
        void DisableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers);
        #endregion

        /// <summary>
        /// The lookup returns the interface, while the mutators take the concrete PRAatrixGroup
        /// class.
        /// </summary>
        IPRAatrixGroup GetAatrixGroup(string groupId);
        void Initialize(PRAatrixGroup group);
        void Remove(PRAatrixGroup group);
        int Update(PRAatrixGroup group);
        void Add(PRAatrixGroup group);

    }
}

namespace Sage.CRE300.Accounting.DAL
{
    /// <summary>
    /// Column names for group records; each constant's value equals its own name.
    /// </summary>
    public static class PRAatrixGroupCol
    {
        public const string AXGRPID = "AXGRPID";
        public const string AXGDESC = "AXGDESC";
        public const string AXSTATE = "AXSTATE";
        public const string AXTYPE = "AXTYPE";
        public const string AXEMPID = "AXEMPID";
        public const string AXW2DES = "AXW2DES";
        public const string AXSUBJ = "AXSUBJ";
        public const string AXACTIV = "AXACTIV";
    }
    /// <summary>
    /// Column names for group-item records.
    /// </summary>
    public static class PRAatrixGroupItemCol
    {
        public const string AIGRPID = "AIGRPID";
        public const string AIPRID = "AIPRID";
        public const string AILEVEL = "AILEVEL";
    }
}
