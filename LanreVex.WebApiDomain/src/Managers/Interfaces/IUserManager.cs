/*
 * Declares a single write operation that saves a SELTATIXUserCreate user and returns nothing.
 */
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IUserManager
    {
        void SaveUser(SELTATIXUserCreate user);
    }
}
