/*
 * Reads, adds and deletes cash register items through the entity set, and loads a travel order's
 * cash register positions through a SQL script. Add only stages a new entity with the next ordinal
 * number and audit stamps, so the caller must save the context. Delete runs at once in the
 * database through ExecuteDelete, outside the change tracker.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    public class CashRegisterItemManager : BaseManager<THeCashRegItem>, ICashRegisterItemManager
    {
        public CashRegisterItemManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The read is untracked; when no row matches, FirstOrDefault yields null and that null is
        /// what ToResponseModel receives.
        /// </summary>
        public CashRegDocumentItem GetByQid(int qId)
        {
            return DbEntitySet.AsNoTracking().FirstOrDefault(q => q.AnQid == qId).ToResponseModel();
        }

        /// <summary>
        /// Unlike GetByQid, this query is tracked because it has no AsNoTracking.
        /// </summary>
        public IEnumerable<CashRegDocumentItem> GetItems(string acKey)
        {
            return DbEntitySet.Where(q => q.AcKey == acKey).ToResponseModels();
        }

        public THeCashRegItem Add(CashRegDocumentItem docItem, THeCashReg cashReg, int userId)
        {
            var newOrdinalNUmber = 1;
            // The new ordinal is one above the highest AnNo among the items already on cashReg, so
            // existing numbers 1, 2 and 5 give 6, and no items give 1.
            var lastItem = cashReg.THeCashRegItem.ToList().OrderByDescending(o => o.AnNo).FirstOrDefault();

            if (lastItem != null)
            {
                newOrdinalNUmber += lastItem.AnNo;
            }

            var newModel = docItem.ToEntityModel(cashReg, newOrdinalNUmber);
            // The same user goes into both the insert and change fields. DateTime.Now is local
            // server time and is read twice, so the two stamps can differ slightly.
            newModel.AnUserIns = userId;
            newModel.AdTimeIns = DateTime.Now;
            newModel.AnUserChg = userId;
            newModel.AdTimeChg = DateTime.Now;
            // Add only marks the entity as Added; it is written when the caller saves the context.
            DbEntitySet.Add(newModel);

            return newModel;
        }

        public void Delete(int qId)
        {
            // When no row matches, nothing is deleted and no error is raised.
            DbEntitySet.Where(q => q.AnQid == qId).ExecuteDelete();
        }

        public IEnumerable<TravelOrderCashRegisterPosition> GetItemsForTravelOrder(string cashRegisterAcKey, string travelOrderAcKey)
        {
            var spQuery = SqlResourceHelper.GetResourceContent("TravelOrders.GetCashRegisterItemsForTravelOrder");

            // The script gets both the cash register key and the travel order key. Each row is
            // mapped to a position, with null strings turned into empty strings. Document is
            // filled from the row's key, which is the same value as AcKey.
            return SpCall.WithContext(Context)
                .WithSql(spQuery)
                .WithParameter("acKey", cashRegisterAcKey)
                .WithParameter("POTNALKLJUC", travelOrderAcKey)
                .ExecuteScript<TravelOrderCashRegisterItemResult>().ToList()
                .Select(r => new TravelOrderCashRegisterPosition()
                {
                    AcKey = r.acKey,
                    OrdinalNumber = r.anNo,
                    Name = r.acName ?? string.Empty,
                    Document = r.acKey ?? string.Empty,
                    PaymentMethod = r.acPayMethod ?? string.Empty,
                    Department = r.acDept ?? string.Empty,
                    CostCenter = r.acCostDrv ?? string.Empty,
                    Amount = r.anAmount,
                    Account = r.acAcct ?? string.Empty,
                    CostType = r.acTrvlType ?? string.Empty,
                    LinkKey = r.acLnkKey ?? string.Empty,
                    LinkKeyView = r.acLnkKeyView ?? string.Empty,
                    UserIns = r.anUserIns,
                    TimeIns = r.adTimeIns,
                    UserChg = r.anUserChg,
                    TimeChg = r.adTimeChg
                });
        }
    }
}
