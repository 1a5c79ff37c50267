/*
 * One call turns a PosMoveReceiptListRequest into an IQueryable of VHePosmoveReceipt rows.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IPosMoveReceiptManager
    {
        IQueryable<VHePosmoveReceipt> Get(PosMoveReceiptListRequest data);
    }
}
