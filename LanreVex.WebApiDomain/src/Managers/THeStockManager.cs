using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// Stock rows of tHE_Stock (warehouse and ident), query only.
/// </summary>
public class THeStockManager : BaseManager<THeStock>, ITHeStockManager
{
    public THeStockManager(PantheonDbContext context) : base(context)
    {
    }

    public IQueryable<THeStock> Get()
    {
        return DbEntitySet;
    }
}
