/*
 * Declares adding a host user record from user id, database, host and localization strings,
 * alongside a separate SaveChanges that returns an int.
 */
using LanreVex.WebApiDomain.MasterModels;

namespace LanreVex.WebApiDomain.MasterManagers.Interfaces;

public interface ITPaSeltatixHostUsersManager
{
    void Add(string userId, string database, string host, string localization);
    int SaveChanges();
}
