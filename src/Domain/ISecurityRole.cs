/*
 * Names a security role by ID, with a Displayed flag.
 */
namespace Sage.CRE300.Accounting.Domain
{
    public interface ISecurityRole
    {
        string SecurityRoleId { get; set; }
        bool Displayed { get; set; }

    }
}
