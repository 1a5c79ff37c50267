using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.Poc.ReceivedBill
{
    public interface IPocReceivedBillManager
    {
        IQueryable<THeMove> GetReceivedBills(PaMoveListRequest data);
    }
}
