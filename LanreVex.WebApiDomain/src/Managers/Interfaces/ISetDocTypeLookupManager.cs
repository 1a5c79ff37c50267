using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

/// <summary>
/// Two IQueryable results of SetDocTypeLookupBasic: unfiltered, or narrowed by a document type
/// filter string.
/// </summary>
public interface ISetDocTypeLookupManager
{
    IQueryable<SetDocTypeLookupBasic> Get();
    IQueryable<SetDocTypeLookupBasic> GetWithDocTypeFilter(string docTypeFilter);
}
