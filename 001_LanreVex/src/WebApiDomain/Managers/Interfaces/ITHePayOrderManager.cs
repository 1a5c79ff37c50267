/*
 * Declares the contract for THePayOrder records. It covers fetching one by acKey or several by a
 * key collection, adding from a PayOrder document, creating one from a move key, and updating. It
 * also covers changing status, bank or subject account, producing XML for a bank and date, and
 * deleting. Write operations take the acting user's id, and ValidateModel returns
 * ValidationMessage entries for a requested status change.
 */
using System.Collections.Generic;
using System.Linq;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHePayOrderManager
    {
        THePayOrder GetPayOrder(
            string acKey
            );

        THePayOrder AddPayOrder(
            PayOrder document,
            int userId
            );

        bool CheckDocType(string moveAcKey);

        string CreatePayOrderFromMove(
            string moveAcKey
        );

        void UpdatePayOrder(
            THePayOrder payOrder,
            PayOrder document,
            int userId
            );

        IQueryable<THePayOrder> GetPayOrders(
            IEnumerable<string> acKeys
            );

        IEnumerable<ValidationMessage> ValidateModel(
            THePayOrder payOrder,
            PayOrderChangeStatus changeStatus);

        void ChangeStatus(
            THePayOrder payOrder,
            PayOrderChangeStatus changeStatus,
            int userId
            );

        /// <summary>
        /// This overload applies one nextStatus string to a whole collection, whereas the
        /// single-order overload takes a PayOrderChangeStatus request.
        /// </summary>
        void ChangeStatus(
            IEnumerable<THePayOrder> payOrdersList,
            string nextStatus,
            int userId
            );

        void ChangeBank(
            THePayOrder payOrder,
            PayOrderChangeBank changeBank,
            int userId
            );

        void ChangeSubjectAcct(
            THePayOrder payOrder,
            PayOrderChangeBank changeBank,
            int userId
            );

        PayOrderXmlResponse GetXml(
            int bankNo,
            System.DateTime date,
            string localization
            );

        PayOrderDebitor GetDebitors();

        PayOrderMoveCheck CheckIfMoveIdUsed(
            string acLnkKey
        );

        PayOrderResponse GetMoveAmount(
             string moveAcKey
        );

        void Delete(
            string acKey
            );
    }
}
