/*
 * Contract exposing THeSetItemFormula rows as a queryable filtered by a search term.
 */
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetItemFormulaManager
    {
        IQueryable<THeSetItemFormula> Get(string searchTerm);
    }
}
