/*
 * Exposes a security role's ID and displayed flag through properties that read and write the
 * fields of a private struct held in currentData. Because the struct is a field of the object, the
 * setters change it in place, and a new role starts with a null ID and Displayed false.
 * BeginLoadData and EndLoadData set and clear a private loading flag.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using Sage.Data.CRE;

    public class SecurityRole : ISecurityRole, INotifyLoadData
    {
        #region Private Fields

        SecurityRoleData currentData;

        #endregion Private Fields

        #region Public Properties

        public string SecurityRoleId
        {
            get { return currentData._SecurityRoleId; }
            set { currentData._SecurityRoleId = value; }
        }

        public bool Displayed
        {
            get { return currentData._Displayed; }
            set { currentData._Displayed = value; }
        }

        #endregion Public Properties

        #region Private Methods

        #region Private Structures

        private struct SecurityRoleData
        {
            internal string _SecurityRoleId;
            internal bool _Displayed;
        }

        #endregion Private Structures

        private bool _loadingData;

        #endregion Private Methods

        #region INotifyLoadData Members

        public void BeginLoadData()
        {
            _loadingData = true;
        }

        public void EndLoadData()
        {
            _loadingData = false;
        }

        #endregion INotifyLoadData Members
    }
}
