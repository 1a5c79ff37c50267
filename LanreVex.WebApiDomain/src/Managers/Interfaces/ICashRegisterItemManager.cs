using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ICashRegisterItemManager
    {
        CashRegDocumentItem GetByQid(int qId);
        IEnumerable<CashRegDocumentItem> GetItems(string acKey);
        /// <summary>
        /// The new item is added to the given register.
        /// </summary>
        THeCashRegItem Add(CashRegDocumentItem docItem, THeCashReg cashReg, int userId);
        void Delete(int qId);
        /// <summary>
        /// Gets cash register items that are linked to a specific travel order through costDrv
        /// </summary>
        /// <param name="cashRegisterAcKey">Cash register AcKey</param>
        /// <param name="travelOrderAcKey">Travel order AcKey</param>
        /// <returns>List of cash register positions for the travel order</returns>
        IEnumerable<TravelOrderCashRegisterPosition> GetItemsForTravelOrder(string cashRegisterAcKey, string travelOrderAcKey);
    }
}
