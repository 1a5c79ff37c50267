/*
 * Contract for querying THeOrderFiscalisation records by doc type, composable as IQueryable.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeOrderFiscalisationManager
{
    IQueryable<THeOrderFiscalisation> GetByDocType(string docType);
}
