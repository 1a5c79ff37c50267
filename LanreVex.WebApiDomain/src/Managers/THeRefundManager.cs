/*
 * Looks up and stages refund records keyed by AcKey in the shared context. CheckRefundDoc updates
 * the existing record for a key or adds a new one, stamping the user and local time. Like Create,
 * it only stages changes for the caller's next save.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
	public class THeRefundManager : BaseManager<THeRefund>, ITHeRefundManager
	{
		public THeRefundManager(PantheonDbContext context) : base(context)
		{
		}

		/// <summary>
		/// Returns null when no refund has this key and throws when more than one does.
		/// </summary>
		THeRefund ITHeRefundManager.GetByAcKey(string acKey)
		{
			return DbEntitySet.SingleOrDefault(x => x.AcKey == acKey);
		}

		THeRefund ITHeRefundManager.Create(THeRefund model)
		{
			return DbEntitySet.Add(model).Entity;
		}

		THeRefund ITHeRefundManager.CheckRefundDoc(string refundRelatedDoc, string acKey, DateTime? date, int userId)
		{
			// A null or empty related document makes the call do nothing and return null.
			if (!string.IsNullOrEmpty(refundRelatedDoc))
			{
				var refund = DbEntitySet.SingleOrDefault(x => x.AcKey == acKey);
				if (refund != null)
				{
					refund.AcRelatedDoc = refundRelatedDoc;
					refund.AdTimeChg = DateTime.Now;
					refund.AnUserChg = userId;
					refund.AdDocDate = date;
					// Only the time of day is kept here, while AdDocDate keeps the full value. A
					// value at 14:30 gives 14:30:00, and a null date gives zero.
					refund.AdDocTime = date.HasValue ? date.Value.TimeOfDay : TimeSpan.Parse("00:00:00");
					DbEntitySet.Update(refund).Property(x => x.AnQid).IsModified = false;

					return refund;
				}
				else
				{
					// For a new record, the insert and change stamps get the same user and time.
					var model = new THeRefund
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
					return DbEntitySet.Add(model).Entity;
				}
			}
			return null;
		}
	}
}
