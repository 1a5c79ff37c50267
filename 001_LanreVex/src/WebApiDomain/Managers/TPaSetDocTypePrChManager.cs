/*
 * Returns TPaSetDocTypePrCh rows ordered by warehouse as a PagedResult for a PagedRequest.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetDocTypePrChManager : BaseManager<TPaSetDocTypePrCh>, ITPaSetDocTypePrChManager
    {
        private readonly PantheonDbContext _context;

        public TPaSetDocTypePrChManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        PagedResult<TPaSetDocTypePrCh> ITPaSetDocTypePrChManager.Get(PagedRequest data)
        {
            var dbLocalization = DbEntitySet.OrderBy(o => o.AcWarehouse);

            // TotalItems counts every row before Sort applies the request, so it holds the full
            // total whatever Sort returns in Items.
            return new PagedResult<TPaSetDocTypePrCh>
            {
                TotalItems = dbLocalization.Count(),
                Items = dbLocalization.Sort(data)

            };
        }
    }
}
