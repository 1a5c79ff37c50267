/*
 * Looks up VHrSetDocTypeTrvlExpAdd for a document type: active entries, all entries with docType
 * optional and null by default, or one entry by its int type.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITravelOrderExpenseTypeManager
    {
        IQueryable<VHrSetDocTypeTrvlExpAdd> GetActive(string docType);
        IQueryable<VHrSetDocTypeTrvlExpAdd> GetAll(string docType = null);
        VHrSetDocTypeTrvlExpAdd GetByType(string docType, int type);
    }
}
