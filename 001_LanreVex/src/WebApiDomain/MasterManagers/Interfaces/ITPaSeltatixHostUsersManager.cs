/*
 * Declares adding a host user entry and a SaveChanges call returning an int.
 */
namespace LanreVex.WebApiDomain.MasterManagers.Interfaces
{
	public interface ITPaSeltatixHostUsersManager
	{
		void Add(string userId, string database, string host, string localization);
		int SaveChanges();
	}
}
