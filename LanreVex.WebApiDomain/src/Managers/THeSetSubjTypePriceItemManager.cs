/*
 * Manages price items attached to subject types for a product ident: listing them by subject type,
 * deleting by id, and staging saves from a ProductPriceItem model. Changes are only staged on the
 * entity set; callers commit them.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Contracts;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjTypePriceItemManager : BaseManager<THeSetSubjTypePriceItem>, ITHeSetSubjTypePriceItemManager
    {
		public THeSetSubjTypePriceItemManager(PantheonDbContext context) : base(context)
		{
		}

        public IQueryable<THeSetSubjTypePriceItem> GetItems(string ident)
        {
            // Deferred query; filtering and ordering run when it is enumerated.
            return DbEntitySet.Where(q => q.ACIDENT == ident).OrderBy(o => o.ACSUBJTYPE);
        }

        public void Delete(int anQid)
        {
            // Deleting an unknown id does nothing.
            var itemDb = DbEntitySet.FirstOrDefault(q => q.AnQId == anQid);

            if (itemDb == null)
                return;

            DbEntitySet.Remove(itemDb);
        }


        /// <summary>
        /// Unlike the per-subject price manager, no duplicate end-date check is made, and true is
        /// returned after staging. An AnQid of zero or less starts a new row with insert stamps.
        /// </summary>
        public bool Save(ProductPriceItem model, int userId)
        {
            THeSetSubjTypePriceItem entity;

            if (model.AnQid <= 0)
            {
                entity = new THeSetSubjTypePriceItem()
                {
                    ACIDENT = model.Ident,
                    ADTIMEINS = DateTime.Now,
                    ANUSERINS = userId
                };
            }
            else
            {
                entity = DbEntitySet.FirstOrDefault(q => q.AnQId == model.AnQid);
            }

            entity.ACSUBJTYPE = model.SubjOrSubjType;
            // The direction column is taken from model.Type, not model.InvoInOut.
            entity.ACINVOINOUT = model.Type;
            entity.ANPRICE = model.Price;
            entity.AnSalePrice = model.SalePrice ?? 0;
            entity.ACCURRENCY = model.Currency;
            entity.ANREBATE = model.Rebate;
            entity.AnRebate2 = model.Rebate2;
            entity.AnRebate3 = model.Rebate3;
            // Formula is trimmed but stays null when the model has none.
            entity.ACFORMULA = model.Formula?.Trim();
            // Start date keeps only the day part, defaulting to today.
            entity.ADDATESTART = model.DateStart?.Date ?? DateTime.Now.Date;
            entity.ADDATEEND = model.DateEnd;
            entity.ANDELIVERYDEADLINE = model.DeliveryDeadline;
            entity.ANPAYMENTDEADLINE = model.PaymentDeadline;
            entity.AcNote = model.Note?.Trim();
            entity.ADTIMECHG = DateTime.Now;
            entity.ANUSERCHG = userId;

            // AnQId above zero means a loaded entity to update; otherwise it is new and added.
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
    }
}
