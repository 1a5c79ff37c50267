using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Price categories, with the base manager's operations only.
    /// </summary>
    public interface ITHeSetSubjPriceCategManager : IBaseManager<THeSetSubjPriceCateg>
    {
    }
}
