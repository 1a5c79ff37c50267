/*
 * Contract for querying THeSetItemFormula records matching a search term.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetItemFormulaManager
{
    IQueryable<THeSetItemFormula> Get(string searchTerm);
}
