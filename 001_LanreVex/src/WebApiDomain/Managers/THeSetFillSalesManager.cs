/*
 * Returns the first THeSetFillSales row, or null when the table is empty; with no ordering, the
 * database decides which row comes first.
 */
using System.Linq;

using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetFillSalesManager : BaseManager<THeSetFillSales>, ITHeSetFillSalesManager
    {
        public THeSetFillSalesManager(PantheonDbContext context)
            : base(context)
        {
        }

        public THeSetFillSales Get()
        {
            return DbEntitySet.FirstOrDefault();
        }
    }
}
