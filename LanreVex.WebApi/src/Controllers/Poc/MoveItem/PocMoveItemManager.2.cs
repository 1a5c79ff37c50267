/*
 * Fetches move items together with their excise data for one AcKey. It runs a SQL script read from
 * a resource and returns the rows as a query with change tracking turned off.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Linq;

namespace LanreVex.WebApi.Controllers.Poc.MoveItem
{
    public interface IPocMoveItemManager
    {
        IQueryable<MoveItemWithExcise> GetByAcKeyWithExcise(String acKey);
    }

    public class PocMoveItemManager : GDPRManager<THeMoveItem>, IPocMoveItemManager
    {
        public PocMoveItemManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<MoveItemWithExcise> GetByAcKeyWithExcise(string acKey)
        {
            var query = SpCall
              .WithContext(Context)
              .WithSql(SqlResourceHelper.GetResourceContent("THE_MoveItem.GetMoveItemsWithExcise"))
              .WithParameter("AcKey", acKey)
              .ExecuteScript<MoveItemWithExcise>();

            // With AsNoTracking the rows are read-only snapshots; edits to them are not saved
            // through this context.
            return query.AsNoTracking();
        }
    }
}
