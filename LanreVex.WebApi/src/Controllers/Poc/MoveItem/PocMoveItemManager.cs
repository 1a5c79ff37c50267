/*
 * Manager for THeMoveItem that runs a SQL resource to list the move items, with excise data, for
 * one AcKey.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Linq;

namespace LanreVex.WebApi.Controllers.Poc.MoveItem
{
    public class PocMoveItemManager : GDPRManager<THeMoveItem>, IPocMoveItemManager
    {
        public PocMoveItemManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<MoveItemWithExcise> GetByAcKeyWithExcise(string acKey)
        {
            // The SQL text is loaded by resource name and AcKey goes through WithParameter.
            // AsNoTracking keeps the results out of the change tracker, since they are only read.
            return SpCall.WithContext(Context)
                .WithSql(SqlResourceHelper.GetResourceContent("THE_MoveItem.GetMoveItemsWithExcise"))
                .WithParameter("AcKey", acKey)
                .ExecuteScript<MoveItemWithExcise>()
                .AsNoTracking();
        }
    }
}
