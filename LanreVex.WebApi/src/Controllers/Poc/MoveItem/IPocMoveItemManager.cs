/*
 * Declares a query of MoveItemWithExcise records selected by an acKey string, returned as an
 * IQueryable for further composition.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.Poc.MoveItem
{
    public interface IPocMoveItemManager
    {
        IQueryable<MoveItemWithExcise> GetByAcKeyWithExcise(string acKey);
    }
}
