/*
 * Reads, adds and upserts THeRefund rows keyed by AcKey. CheckRefundDoc either updates the row for
 * a key or creates one, stamping user and local time and splitting the optional date into date and
 * time-of-day fields. Nothing is written until the context saves.
 */
using System;
using System.Linq;

using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeRefundManager : BaseManager<THeRefund>, ITHeRefundManager
    {
        public THeRefundManager(PantheonDbContext context)
            : base(context)
        {
        }

        THeRefund ITHeRefundManager.GetByAcKey(string acKey)
        {
            // SingleOrDefault returns null when no row matches and throws if more than one row
            // shares the key.
            return DbEntitySet.SingleOrDefault(x => x.AcKey == acKey);
        }

        THeRefund ITHeRefundManager.Create(THeRefund model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        THeRefund ITHeRefundManager.CheckRefundDoc(string refundRelatedDoc, string acKey, DateTime? date, int userId)
        {
            // An empty or null related document means there is nothing to record, so the caller
            // gets null and no row is touched.
            if (string.IsNullOrEmpty(refundRelatedDoc))
            {
                return null;
            }

            var head = DbEntitySet.SingleOrDefault(x => x.AcKey == acKey);
            if (head != null)
            {
                head.AcRelatedDoc = refundRelatedDoc;
                head.AdTimeChg = DateTime.Now;
                head.AnUserChg = userId;
                head.AdDocDate = date;
                // A missing date stores no document date and a zero time; a date at 14:30 stores
                // the time part 14:30:00.
                head.AdDocTime = date.HasValue ? date.Value.TimeOfDay : TimeSpan.Parse("00:00:00");

                // Update marks every property modified, so excluding AnQid keeps the key column
                // out of the UPDATE.
                DbEntitySet.Update(head).Property(x => x.AnQid).IsModified = false;

                return head;
            }
            else
            {
                // New rows get insert and change stamps set to the same user and the current local
                // time.
                var newHead = new THeRefund
                {
                    AcKey = acKey,
                    AcRelatedDoc = refundRelatedDoc,
                    AdTimeIns = DateTime.Now,
                    AnUserIns = userId,
                    AdTimeChg = DateTime.Now,
                    AnUserChg = userId,
                    AdDocDate = date,
                    AdDocTime = date.HasValue ? date.Value.TimeOfDay : TimeSpan.Parse("00:00:00")
                };

                return DbEntitySet.Add(newHead).Entity;
            }
        }
    }
}
