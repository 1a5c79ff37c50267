/*
 * Read-only contract over VPaSysUsersSelect rows: IQueryable results with or without search text,
 * single lookups by int id, user name or worker, an IsDoubleCurr string, and a nullable password
 * update date.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISysUserManager
    {
        IQueryable<VPaSysUsersSelect> GetUsers(string search);
        IQueryable<VPaSysUsersSelect> GetAllUsers(string search);
        VPaSysUsersSelect GetUserById(int id);
        VPaSysUsersSelect GetUser(string userName);
        VPaSysUsersSelect GetUserByWorker(string worker);
        IQueryable<VPaSysUsersSelect> Get();
        IQueryable<VPaSysUsersSelect> GetAllUsersWithTasks(string searchTerm = "");
        string IsDoubleCurr();
        DateTime? GetPasswordUpdateDate(string name);
    }
}
