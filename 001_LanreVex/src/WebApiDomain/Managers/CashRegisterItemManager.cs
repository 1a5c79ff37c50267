/*
 * Reads and stages changes to cash register document items. Lookups return one item by AnQid, or
 * every item sharing an AcKey, mapped to response models. Add numbers each new item one past the
 * parent register's highest AnNo and stamps the user and current time into both the insert and
 * change audit fields. Add and Delete only stage changes on the entity set.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class CashRegisterItemManager : BaseManager<THeCashRegItem>, ICashRegisterItemManager
    {
        public CashRegisterItemManager(PantheonDbContext context) : base(context)
        {
        }

        public CashRegDocumentItem GetByQid(int qId)
        {
            return DbEntitySet.FirstOrDefault(q => q.AnQid == qId).ToResponseModel();
        }

        public IEnumerable<CashRegDocumentItem> GetItems(string acKey)
        {
            return DbEntitySet.Where(q => q.AcKey == acKey).ToResponseModels();
        }

        public THeCashRegItem Add(CashRegDocumentItem docItem, THeCashReg cashReg, int userId)
        {
            var an_No = 1;
            // The number is taken from the highest AnNo among the register's loaded items, so
            // items 1, 2 and 5 give 6. An empty register gives 1, and gaps left by Delete are not
            // reused.
            var lastValue = cashReg.THeCashRegItem.ToList().OrderByDescending(o => o.AnNo).FirstOrDefault();

            if(lastValue != null)
            {
                an_No += lastValue.AnNo;
            }

            var entity = docItem.ToEntityModel(cashReg, an_No);

            entity.AnUserIns = userId;
            entity.AdTimeIns = DateTime.Now;

            entity.AnUserChg = userId;
            entity.AdTimeChg = DateTime.Now;

            DbEntitySet.Add(entity);
            return entity;
        }

        public void Delete(int qId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == qId);

            if (entity == null)
            {
                // An unknown qId is ignored silently instead of raising an error.
                return;
            }

            DbEntitySet.Remove(entity);
        }
    }
}
