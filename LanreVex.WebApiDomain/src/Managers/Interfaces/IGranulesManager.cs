/*
 * Declares reading and setting granules globally and per user. GetUserGranuleSettings takes an
 * optional user id that defaults to null.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IGranulesManager
    {
        IQueryable<TPaGranules> Get();
        IQueryable<TPaGranules> GetById(int userId);
        DateTime? GetUpdateDate();
        void SetGranules(List<SetGranulesInfo> setGranulesInfoList);

        List<UserGranuleSettings> GetUserGranuleSettings(int? userId = null);
        IQueryable<UserGranuleValues> GetUserGranuleValues(int userId);
        /// <summary>
        /// Reports the outcome of saving a user's granule values as a bool.
        /// </summary>
        bool SetUserGranules(int userId, List<UserGranuleValues> granuleValues);
    }
}
