/*
 * Finds the tax parameter row for a goods type and way of sale; FirstOrDefault gives null when
 * none match and the first row, without throwing, when several do.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;

    public class SetParamTaxManager : BaseManager<Models.THeSetParamTax>, ISetParamTaxManager
    {
        public SetParamTaxManager(PantheonDbContext context) : base(context)
        {
        }

        public THeSetParamTax GetByTypeAndWayOfSale(string type, string wayOfSale)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcGoodsType == type && x.AcWayOfSale == wayOfSale);
        }
    }
}
