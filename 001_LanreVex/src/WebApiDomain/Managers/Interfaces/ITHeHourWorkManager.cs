/*
 * Declares TaHourWork handling keyed by acCode: lookups, item queries, deletion with a delayDays
 * value, and saving with an etType string and the acting user's id.
 */
using System.Linq;

using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeHourWorkManager
    {
        System.Collections.Generic.IEnumerable<LookupItemResponse> GetLookups(
        );

        IQueryable<TaHourWork> GetItems(string acCode);

        void Delete(
            string acCode,
            int delayDays
            );

        /// <summary>
        /// Takes the same TaHourWorkSave model that Save accepts, so a model can be tested with
        /// this method before it is saved.
        /// </summary>
        bool CheckOverlap(
            TaHourWorkSave model);

        void Save(
            TaHourWorkSave model,
            string etType,
            int userId);
    }
}
