/*
 * Declares reading the single ThrParam2 object and saving changes to it with the acting user's id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IThrParam2Manager
    {
        ThrParam2 GetThrParam();
        void UpdateParam(ThrParam2 param, int userId);
    }
}
