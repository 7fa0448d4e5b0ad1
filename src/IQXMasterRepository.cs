/*
 * Reports counts of users and roles.
 */
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting
{
    public interface IQXMasterRepository
    {
        int GetUserCount();
        int GetRoleCount();
    }
}
