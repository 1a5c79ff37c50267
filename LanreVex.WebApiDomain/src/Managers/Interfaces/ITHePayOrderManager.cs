/*
 * Contract for THePayOrder documents: fetch by acKey or many keys, add or create from a move,
 * update, validate and change status singly or in bulk, change bank or subject account, build XML
 * per bank and date, debitor and move checks, and delete. Mutating calls take the acting user id.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Validations;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHePayOrderManager
{
    THePayOrder GetPayOrder(string acKey);
    THePayOrder AddPayOrder(PayOrder document, int userId);
    bool CheckDocType(string moveAcKey);
    string CreatePayOrderFromMove(string moveAcKey);
    void UpdatePayOrder(THePayOrder payOrder, PayOrder document, int userId);
    IQueryable<THePayOrder> GetPayOrders(IEnumerable<string> acKeys);
    /// <summary>
    /// Returns ValidationMessage items for a planned status change, using the same
    /// PayOrderChangeStatus that ChangeStatus takes.
    /// </summary>
    IEnumerable<ValidationMessage> ValidateModel(THePayOrder payOrder, PayOrderChangeStatus changeStatus);
    void ChangeStatus(THePayOrder payOrder, PayOrderChangeStatus changeStatus, int userId);
    /// <summary>
    /// Bulk variant takes the next status as a plain string instead of a PayOrderChangeStatus.
    /// </summary>
    void ChangeStatus(IEnumerable<THePayOrder> payOrdersList, string nextStatus, int userId);
    void ChangeBank(THePayOrder payOrder, PayOrderChangeBank changeBank, int userId);
    void ChangeSubjectAcct(THePayOrder payOrder, PayOrderChangeBank changeBank, int userId);
    PayOrderXmlResponse GetXml(int bankNo, DateTime date, string localization);
    PayOrderDebitor GetDebitors();
    PayOrderMoveCheck CheckIfMoveIdUsed(string acLnkKey);
    PayOrderResponse GetMoveAmount(string moveAcKey);
    void Delete(string acKey);
}
