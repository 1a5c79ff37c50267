/*
 * Contract for THeRefund records: get by acKey, create, and CheckRefundDoc, whose result is
 * nullable.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeRefundManager
{
    THeRefund GetByAcKey(string acKey);
    THeRefund Create(THeRefund model);
    THeRefund? CheckRefundDoc(string refundRelatedDoc, string acKey, DateTime? date, int userId);
}
