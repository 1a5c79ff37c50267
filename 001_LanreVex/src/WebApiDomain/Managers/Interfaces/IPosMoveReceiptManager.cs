/*
 * Declares one paged query over VHePosmoveReceipt records, taking a PosMoveReceiptListRequest and
 * returning a PagedResultCashReg.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IPosMoveReceiptManager
    {
        PagedResultCashReg<VHePosmoveReceipt> Get(PosMoveReceiptListRequest data);
    }
}
