using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Contract for order fiscalisation records by document type.
    /// </summary>
    public interface ITHeOrderFiscalisationManager
    {
        IQueryable<THeOrderFiscalisation> GetByDocType(
            string docType
        );
    }
}
