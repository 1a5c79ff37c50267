/*
 * Declares checking a database's upgrade state and single-user mode by database name.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDbUpgradeManager
    {
        void VerifyDbUpgradeState(string db);
        bool IsDatabaseInSingleUserMode(string db);
    }
}
