/*
 * Adds, updates and inserts travel order distances, and processes addresses for a list of them.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ITravelOrderDistanceV2Service
    {
        TravelOrderDistance AddNewDistanceWithDailyAllow(TravelOrderDistance distance, int userId);
        TravelOrderDistance UpdateDistance(TravelOrderDistance distance, int userId);
        /// <summary>
        /// Returns an SpExecResult, unlike the add and update calls beside it, which return the
        /// distance.
        /// </summary>
        SpExecResult AddDistance(TravelOrderDistance distance, int userId);
        /// <summary>
        /// insertPosition gives where the new distance goes among existing entries.
        /// </summary>
        TravelOrderDistance InsertDistance(int insertPosition, TravelOrderDistance distance, int userId);
        /// <summary>
        /// Returns void, so any effect can only reach callers through the list passed in.
        /// </summary>
        void ProcessDistanceAddress(List<TravelOrderDistance> distances);
    }
}
