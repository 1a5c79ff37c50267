/*
 * Stages deletes, inserts and updates of per-subject price items from a ProductPriceItem model.
 * Save refuses an item whose subject and end date duplicate another one. Otherwise it creates or
 * loads the entity, copies the model fields onto it and stages an add or update. Nothing is saved
 * here; callers commit the context.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjPriceItemManager : BaseManager<THeSetSubjPriceItem>, ITHeSetSubjPriceItemManager
    {
		public THeSetSubjPriceItemManager(PantheonDbContext context) : base(context)
		{
		}

        public void Delete(int anQid)
        {
            // Deleting an unknown id is a silent no-op.
            var itemDb = DbEntitySet.FirstOrDefault(q => q.AnQId == anQid);
            
            if (itemDb == null)
                return;

            DbEntitySet.Remove(itemDb);
        }

        public bool Save(ProductPriceItem model, int userId)
        {
            // Rejects the save when a different item (other AnQId) for the same subject already
            // has the same non-null end date; two items whose DateEnd is null never conflict.
            if (DbEntitySet.FirstOrDefault(q => q.AnQId != model.AnQid &&
                q.ACSUBJECT == model.SubjOrSubjType &&
                (q.ADDATEEND != null && q.ADDATEEND == model.DateEnd)) != null)
            {
             return false;
            }

            THeSetSubjPriceItem entity;
            // An AnQid of zero or less means a new row, which gets insert stamps and an empty
            // AcAcctCost. Otherwise the stored row is loaded and overwritten.
            if (model.AnQid <= 0)
            {
                entity = new THeSetSubjPriceItem()
                {
                    ACIDENT = model.Ident,
                    AcAcctCost = String.Empty,
                    ADTIMEINS = DateTime.Now,
                    ANUSERINS = userId
                };
            }
            else
            {
                entity = DbEntitySet.FirstOrDefault(q => q.AnQId == model.AnQid);
            }

            entity.ACSUBJECT = model.SubjOrSubjType;
            entity.ACINVOINOUT = model.InvoInOut;
            entity.ANPRICE = model.Price;
            entity.AnSalePrice = model.SalePrice ?? 0;
            entity.ACCURRENCY = model.Currency;
            entity.ANREBATE = model.Rebate;
            entity.AnRebate2 = model.Rebate2;
            entity.AnRebate3 = model.Rebate3;
            // Formula is trimmed when present and stored as an empty string otherwise, never null.
            entity.ACFORMULA = !String.IsNullOrEmpty(model.Formula)?model.Formula?.Trim():String.Empty;
            // Start date keeps only the day part and defaults to today when absent.
            entity.ADDATESTART = model.DateStart?.Date ?? DateTime.Now.Date;
            entity.ADDATEEND = model.DateEnd;
            entity.ANDELIVERYDEADLINE = model.DeliveryDeadline;
            entity.ANPAYMENTDEADLINE = model.PaymentDeadline;
            entity.AcNote = model.Note?.Trim();
            entity.ADTIMECHG = DateTime.Now;
            entity.ANUSERCHG = userId;

            // AnQId above zero means the entity was loaded and is updated; otherwise it is new and
            // added.
            if (entity.AnQId > 0)
            {
                DbEntitySet.Update(entity);
            }
            else
            {
                DbEntitySet.Add(entity);
            }

            return true;

        }

        public void UpdateDateEnd(int anQid, DateTime dateEnd)
        {
            // Only the tracked entity changes; an unknown id is ignored.
            var item = DbEntitySet.FirstOrDefault(q => q.AnQId == anQid);

            if (item == null)
                return;

            item.ADDATEEND = dateEnd;
        }

    }
}
