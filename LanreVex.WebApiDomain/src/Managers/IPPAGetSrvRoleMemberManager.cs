/*
 * Answers whether a given user holds a given role.
 */
namespace LanreVex.WebApiDomain.Managers
{
    public interface IPPAGetSrvRoleMemberManager
    {
        bool HasRole(string user, string role);
    }
}
