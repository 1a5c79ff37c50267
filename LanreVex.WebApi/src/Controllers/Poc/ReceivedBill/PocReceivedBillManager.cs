using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.Poc.ReceivedBill
{
    /// <summary>
    /// Received bills of the POC screens: the received-bill list of TheMoveManager (receipt
    /// document types, the request's filters and order).
    /// </summary>
    public class PocReceivedBillManager : BaseManager<THeMove>, IPocReceivedBillManager
    {
        private readonly TheMoveManager _moveManager;

        public PocReceivedBillManager(PantheonDbContext context) : base(context)
        {
            _moveManager = new TheMoveManager(context);
        }

        public IQueryable<THeMove> GetReceivedBills(PaMoveListRequest data)
        {
            return _moveManager.GetReceivedBills(data);
        }
    }
}
