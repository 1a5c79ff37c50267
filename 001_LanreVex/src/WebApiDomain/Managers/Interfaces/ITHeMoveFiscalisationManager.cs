/*
 * Declares THeMoveFiscalisation access: setting the fiscal status for an ackey, querying records
 * by document type, and fetching one record by its acJir value.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeMoveFiscalisationManager
    {
        void ChangeFiscalStatus(
            string ackey,
            string status
            );

        IQueryable<THeMoveFiscalisation> GetByDocType(
            string docType
        );

        THeMoveFiscalisation GetByJIR(
            string acJir
        );
    }
}
