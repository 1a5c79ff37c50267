/*
 * Contract for querying THeSetFalocation records and producing export content as a string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeSetFalocationManager
{
    IQueryable<THeSetFalocation> Get();
    string ExportContent();
}
