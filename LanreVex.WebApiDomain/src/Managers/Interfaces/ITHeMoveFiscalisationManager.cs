/*
 * Contract for THeMoveFiscalisation records: changing a fiscal status by acKey and lookup by doc
 * type, JIR or acKey.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeMoveFiscalisationManager
{
    void ChangeFiscalStatus(string ackey, string status);
    IQueryable<THeMoveFiscalisation> GetByDocType(string docType);
    THeMoveFiscalisation GetByJIR(string acJir);
    /// <summary>
    /// Declared nullable, so callers must handle a missing record.
    /// </summary>
    THeMoveFiscalisation? GetByAcKey(string acKey);
}
