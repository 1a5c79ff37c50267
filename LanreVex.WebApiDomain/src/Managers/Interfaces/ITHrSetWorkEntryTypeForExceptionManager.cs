/*
 * Declares querying, deleting by anQid and saving VHrSetWorkEntryTypeForException rows, plus a
 * check that answers with a string whether a combination already exists.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHrSetWorkEntryTypeForExceptionManager
    {
        IQueryable<VHrSetWorkEntryTypeForException> Get();
        bool Delete(int anQid);
        void Save(VHrSetWorkEntryTypeForException model, int userId);
        string CheckIfCombinationAlredyExists(VHrSetWorkEntryTypeForException model);

    }
}
