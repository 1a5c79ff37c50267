/*
 * Returns TPaUser rows as an IQueryable. ActivateUser takes an int user id and reports the outcome
 * as a bool.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaUserManager
    {
        IQueryable<TPaUser> Get();

        bool ActivateUser(int userId);
    }
}
