/*
 * Looks up VHrSetWorkPermitType records: one by type and name, a searchable query of types, and a
 * query of names for one given type.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetWorkPermitTypeManager
{
    VHrSetWorkPermitType GetByTypeAndName(string type, string name);
    IQueryable<VHrSetWorkPermitType> GetWorkPermitTypes(string searchTerm);
    IQueryable<VHrSetWorkPermitType> GetWorkPermitNames(string type);
}
