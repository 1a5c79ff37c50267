using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IPocReceivedBillManager
    {
        IQueryable<THeMove> GetReceivedBills(PaMoveListRequest data);
    }
}
