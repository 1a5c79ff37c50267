/*
 * Declares reading, updating and removing THrPrsnForeign records; GetByWorker returns Foreigner
 * contract objects rather than entities.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrPrsnForeignManager
    {
        THrPrsnForeign GetById(int qId);
        IEnumerable<Foreigner> GetByWorker(string worker);
        /// <summary>
        /// Takes the entity rather than an id; GetById can supply one.
        /// </summary>
        void Remove(THrPrsnForeign entity);

        /// <summary>
        /// Update THrPrsnForeign
        /// </summary>
        /// <param name="entity">THrPrsnForeign</param>
        /// <returns>Updated THrPrsnForeign</returns>
        THrPrsnForeign Update(THrPrsnForeign entity);
    }
}
