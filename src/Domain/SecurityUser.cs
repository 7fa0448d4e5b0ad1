/*
 * Exposes a security user's ID and name through properties backed by a private struct stored in
 * currentData, which holds both strings as null in a new instance. Because currentData is a field
 * and not a property copy, assigning to its members in the setters updates the object itself.
 * BeginLoadData sets and EndLoadData clears a private loading flag.
 */
namespace Sage.CRE300.Accounting.Domain
{
    using Sage.Data.CRE;

    public class SecurityUser : ISecurityUser, INotifyLoadData
    {
        #region Private Fields

        SecurityUserData currentData;
        private bool _loadingData;

        #endregion Private Fields

        #region Public Properties

        public string SecurityUserId
        {
            get { return currentData._SecurityUserId; }
            set { currentData._SecurityUserId = value; }
        }

        public string UserName
        {
            get { return currentData._UserName; }
            set { currentData._UserName = value; }
        }
        #endregion Public Properties

        #region Private Structures

        private struct SecurityUserData
        {
            internal string _SecurityUserId;
            internal string _UserName;
        }
        #endregion Private Structures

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
