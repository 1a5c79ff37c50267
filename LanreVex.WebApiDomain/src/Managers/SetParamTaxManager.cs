/*
 * Returns tax parameter rows matching both a goods type and a way of sale, as an unexecuted query
 * that callers can refine further before it runs.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class SetParamTaxManager : BaseManager<THeSetParamTax>, ISetParamTaxManager
    {
        public SetParamTaxManager(PantheonDbContext context) : base(context)
        { }

        public IQueryable<THeSetParamTax> GetByTypeAndWayOfSale(string type, string wayOfSale)
        {
            return DbEntitySet.Where(x => x.AcGoodsType == type && x.AcWayOfSale == wayOfSale);
        }
    }
}
