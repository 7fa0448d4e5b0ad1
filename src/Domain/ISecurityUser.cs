/*
 * Pairs a security user ID with the user's name.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface ISecurityUser
    {
        string SecurityUserId { get; set; }
        string UserName { get; set; }

    }
}
