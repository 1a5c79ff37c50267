/*
 * Returns the largest anKMCounterAfter among travel order items whose order has the given car
 * registration number. It does this with one raw SQL query mapped to KmCounterAfter.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderDisanceCounterAfterManager : ITravelOrderDisanceCounterAfterManager
    {
        private PantheonDbContext _pantheonDbContext;

        public TravelOrderDisanceCounterAfterManager(PantheonDbContext context)
        {
            _pantheonDbContext = context;
        }

        public KmCounterAfter Get(string vehicle)
        {
            // Because the query is a FormattableString, FromSql turns the interpolated vehicle
            // into a database parameter rather than splicing it into the text. Because MAX is an
            // aggregate with no GROUP BY, it returns one row even when no item matches, and that
            // row's value is NULL.
            FormattableString query = $@"select max(anKMCounterAfter) MaxStevecKM from tHR_TrvlItem PP left join tHR_Trvl P on PP.acKey = P.acKey where P.acCarRegNo = {vehicle}";

            return _pantheonDbContext.KmCounterAfter.FromSql(query).FirstOrDefault();
        }
    }
}
