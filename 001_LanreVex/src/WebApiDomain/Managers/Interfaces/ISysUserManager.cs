/*
 * Declares lookups over VPaSysUsersSelect users by search text, numeric id or user name.
 * GetAllUsersWithTasks takes an optional searchTerm and returns an untyped object, and
 * IsDoubleCurr returns a string.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISysUserManager
    {
        IQueryable<VPaSysUsersSelect> GetUsers(string search);

        IQueryable<VPaSysUsersSelect> GetAllUsers(string search);

        VPaSysUsersSelect GetUserById(int id);

        VPaSysUsersSelect GetUser(string userName);

        object GetAllUsersWithTasks(string searchTerm = "");

        string IsDoubleCurr();
    }
}
