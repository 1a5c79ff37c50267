/*
 * Reads the travel-order totals for one key from the vHR_TrvlValueFormPrimCurrency view through
 * raw SQL and returns the first matching row or null.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;


namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderTotalsManager : BaseManager<TrvlValue>, ITravelOrderTotalsManager
    {
        public TravelOrderTotalsManager(PantheonDbContext context) : base(context) { }

        public TrvlValue Get(string acKey)
        {
            // Under EF Core's FromSql, the interpolated acKey is sent as a SQL parameter rather
            // than written into the query text.
            return DbEntitySet
                  .FromSql($"select * from vHR_TrvlValueFormPrimCurrency where acKey = {acKey}")
                  .FirstOrDefault();
        }
    }
}
