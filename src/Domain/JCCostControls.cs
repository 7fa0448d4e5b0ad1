/*
 * Holds a single flag exposed through ProbhibClosedJob as a plain get and set, with no change
 * notification or load tracking.
 */
using Sage.Data.CRE;

namespace Sage.CRE300.Accounting.Domain
{
    public class JCCostControls : IJCCostControls
    {
        private bool _prohibClosedJob;

        #region Public Properties
        public bool ProbhibClosedJob
        {
            get
            {
                return _prohibClosedJob;
            }
            set
            {
                this._prohibClosedJob = value;
            }
        }
        #endregion
    }
}
