/*
 * Keeps dated price items for subjects or subject types. Save rejects a second item with the same
 * subject and end date; otherwise it fills a new or loaded item from the model and sets audit
 * fields. Delete and UpdateDateEnd act on one item found by AnQId and do nothing when it is
 * missing. None of the methods saves, so the caller must save the context.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetSubjPriceItemManager : BaseManager<THeSetSubjPriceItem>, ITHeSetSubjPriceItemManager
    {
        public THeSetSubjPriceItemManager(PantheonDbContext context) : base(context)
        {
        }

        public void Delete(int anQid)
        {
            var item = DbEntitySet.FirstOrDefault(q => q.AnQId == anQid);

            if (item == null)
            {
                return;
            }
            DbEntitySet.Remove(item);
        }

        public bool Save(ProductPriceItem model, int userId)
        {
            // Another item (different AnQId) for the same subject with an equal, non-null end date
            // makes Save return false and change nothing. A model without DateEnd never matches,
            // because the stored end date must be non-null and a null model date equals no stored
            // date.
            var gdsDuplicates = DbEntitySet.FirstOrDefault(q =>
                        q.AnQId != model.AnQid &&
                        q.ACSUBJECT == model.SubjOrSubjType &&
                        q.ADDATEEND != null &&
                        model.DateEnd == q.ADDATEEND);
            if (gdsDuplicates != null)
            {
                return false;
            }

            var id = model.Ident;

            // A positive AnQid edits the stored item. Otherwise a new item gets the identifier, an
            // empty AcAcctCost and insert audit fields, none of which an edit changes.
            var item = model.AnQid > 0 ?
            DbEntitySet.FirstOrDefault(q => q.AnQId == model.AnQid) :
            new THeSetSubjPriceItem()
            {
                ACIDENT = id,
                AcAcctCost = string.Empty,
                ADTIMEINS = DateTime.Now,
                ANUSERINS = userId,
            };

            item.ACSUBJECT = model.SubjOrSubjType;
            item.ACINVOINOUT = model.InvoInOut;
            item.ANPRICE = model.Price;
            // A missing sale price is stored as 0.
            item.AnSalePrice = model.SalePrice ?? 0;
            item.ACCURRENCY = model.Currency;
            item.ANREBATE = model.Rebate;
            item.AnRebate2 = model.Rebate2;
            item.AnRebate3 = model.Rebate3;
            item.ACFORMULA = !string.IsNullOrEmpty(model.Formula) ? model.Formula?.Trim() : string.Empty;
            // The start date drops its time of day and defaults to today, while the end date is
            // stored as given.
            item.ADDATESTART = model.DateStart != null ? model.DateStart.GetValueOrDefault().Date : DateTime.Now.Date;
            item.ADDATEEND = model.DateEnd;
            item.ANDELIVERYDEADLINE = model.DeliveryDeadline;
            item.ANPAYMENTDEADLINE = model.PaymentDeadline;
            item.AcNote = model.Note?.Trim();
            item.ADTIMECHG = DateTime.Now;
            item.ANUSERCHG = userId;

            // A new item has no AnQId yet, so it goes to Add; loaded items go to Update.
            if (item.AnQId > 0)
            {
                DbEntitySet.Update(item);
            }
            else
            {
                DbEntitySet.Add(item);
            }
            return true;
        }

        public void UpdateDateEnd(int anQid, DateTime dateEnd)
        {
            var item = DbEntitySet.FirstOrDefault(q => q.AnQId == anQid);
            if (item == null)
            {
                return;
            }

            // The item is changed in place with no Update call, so the new date is written only if
            // the context tracks the loaded item.
            item.ADDATEEND = dateEnd;
        }
    }
}
