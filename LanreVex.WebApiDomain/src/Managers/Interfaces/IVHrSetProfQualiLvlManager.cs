/*
 * Looks up VHrSetProfQualiLvl records by a required search term and returns a query that callers
 * can still compose.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IVHrSetProfQualiLvlManager
{
    IQueryable<VHrSetProfQualiLvl> GetEducationProfQualiLevels(string searchTerm);
}
