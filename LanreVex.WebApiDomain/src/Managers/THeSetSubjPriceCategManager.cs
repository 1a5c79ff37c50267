/*
 * Exposes THeSetSubjPriceCateg through BaseManager and its interface, adding nothing beyond the
 * constructor.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjPriceCategManager : BaseManager<THeSetSubjPriceCateg>, ITHeSetSubjPriceCategManager
    {
        public THeSetSubjPriceCategManager(PantheonDbContext context) : base(context)
        {
        }

    }
}
