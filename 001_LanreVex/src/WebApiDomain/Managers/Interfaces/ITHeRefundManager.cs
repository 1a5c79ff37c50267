/*
 * Declares THeRefund lookup by acKey and creation. CheckRefundDoc takes a related document, an
 * acKey, an optional date and the acting user's id, and returns a THeRefund.
 */
using System;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeRefundManager
    {
        THeRefund GetByAcKey(
            string acKey);

        THeRefund Create(
            THeRefund model);

        THeRefund CheckRefundDoc(
            string refundRelatedDoc,
            string acKey,
            DateTime? date,
            int userId
        );
    }
}
