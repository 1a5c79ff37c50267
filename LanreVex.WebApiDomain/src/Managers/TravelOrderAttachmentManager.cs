/*
 * Handles travel order attachments. Reads go through LINQ on the attachment set. Insert, update
 * and delete each call a stored procedure through SpCall and return its first result row. The
 * batch Update sorts a list into deletions, inserts and updates, runs them in that order and stops
 * at the first failing result. GetAttachmentLink lists documents linked to a key through a table
 * function.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class TravelOrderAttachmentManager : BaseManager<THrTrvlAttach>,
											ITravelOrderAttachmentManager
{
	public TravelOrderAttachmentManager(PantheonDbContext context) : base(context)
	{
	}

	public THrTrvlAttach Get(int qId)
	{
		return DbEntitySet.FirstOrDefault(q => q.AnQId == qId);
	}

	public IQueryable<THrTrvlAttach> Get(string acKey)
	{
		// AcAddress holds the value that Add and Update send from Title, so the list is ordered by
		// title.
		return DbEntitySet.Where(q => q.AcKey == acKey).OrderBy(o => o.AcAddress);
	}

	/// <summary>
	/// Status and error are sent empty. The outcome comes back in the first SpExecResult row, or
	/// null if there is no row.
	/// </summary>
	public SpExecResult Add(TravelOrderAttachment attachment, int currentUserId)
	{
		return SpCall.WithContext(this.Context)
											.WithSpName("pRW_TrvlAttachInsert")
											.WithParameter("cKey", attachment.AcKey)
											.WithParameter("cStatus", string.Empty)
											.WithParameter("cError", string.Empty)
											.WithParameter("nUserId", currentUserId)
											.WithParameter("cAddress", attachment.Title)
											.WithParameter("cDoc", attachment.DocName)
											.WithParameter("cAttachmentBin", attachment.Bytes)
											.Execute<SpExecResult>()
											.FirstOrDefault();
	}

	/// <summary>
	/// Like Add, but nNo carries QId to pick the row to change.
	/// </summary>
	public SpExecResult Update(TravelOrderAttachment attachment, int currentUserId)
	{
		return SpCall.WithContext(this.Context)
											.WithSpName("pRW_TrvlAttachUpdate")
											.WithParameter("cKey", attachment.AcKey)
											.WithParameter("nNo", attachment.QId)
											.WithParameter("cStatus", string.Empty)
											.WithParameter("cError", string.Empty)
											.WithParameter("nUserId", currentUserId)
											.WithParameter("cAddress", attachment.Title)
											.WithParameter("cDoc", attachment.DocName)
											.WithParameter("cAttachmentBin", attachment.Bytes)
											.Execute<SpExecResult>()
											.FirstOrDefault();
	}

	public SpExecResult Update(IEnumerable<TravelOrderAttachment> attachments, int currentUserId)
	{
		// Only the first item's key is checked. An empty list or an empty key returns
		// SpExecResult.Empty and runs no procedure.
		if (string.IsNullOrEmpty(attachments.FirstOrDefault()?.AcKey))
		{
			return SpExecResult.Empty;
		}
		else
		{
			// A deleted item with id 0 was never stored, so it is neither deleted nor inserted.
			IEnumerable<TravelOrderAttachment> deleted = attachments.Where(x => x.Deleted && x.QId != 0);
			// With items {5, deleted}, {0}, {7} and {0, deleted}, id 5 is deleted, the first id-0
			// item is inserted, 7 is updated and the last item is skipped.
			IEnumerable<TravelOrderAttachment> added = attachments.Where(x => x.Deleted == false && x.QId == 0);
			IEnumerable<TravelOrderAttachment> updated = attachments.Where(x => x.Deleted == false && x.QId != 0);

			// The first procedure result whose status is not "T" is returned.
			foreach (var item in deleted)
			{
				var result = Delete(item.QId, currentUserId);
				// A null result counts as success and the loop goes on. Steps already run stay in
				// place when a later one fails.
				if (result != null && result.Status != "T")
				{
					return result;
				}
			}

			foreach (var item in added)
			{
				var result = Add(item, currentUserId);
				if (result != null && result.Status != "T")
				{
					return result;
				}
			}

			foreach (var item in updated)
			{
				var result = Update(item, currentUserId);
				if (result != null && result.Status != "T")
				{
					return result;
				}
			}

			// Reached when no procedure returned a status other than "T".
			return new SpExecResult() { Status = "T" };
		}
	}

	/// <summary>
	/// The row is chosen only by nQid; the key is sent empty and nNo as 0.
	/// </summary>
	public SpExecResult Delete(int qId, int currentUserId)
	{
		return SpCall.WithContext(this.Context)
											.WithSpName("pRW_TrvlAttachDelete")
											.WithParameter("cKey", string.Empty)
											.WithParameter("nNo", 0)
											.WithParameter("cStatus", string.Empty)
											.WithParameter("cError", string.Empty)
											.WithParameter("nUserId", currentUserId)
											.WithParameter("nQid", qId)
											.Execute<SpExecResult>()
											.FirstOrDefault();
	}

	public IQueryable<AttachmentLinkData> GetAttachmentLink(string acKey)
	{
        // The key is bound as @acKey, and the column aliases map onto AttachmentLinkData
        // properties.
        var query = $"select L.acKey AS LinkAcKey, " +
                    $"L.acKeyView AS KeyView, " +
                    $"L.anDocumentQId AS DocumentQId " +
                    $"from dbo.fMN_LinkedDocuments() as L where L.acLnkKey = @acKey";
                    
        return SpCall.WithContext(Context)
            .WithSql(query)
            .WithParameter("acKey", acKey)
            .ExecuteScript<AttachmentLinkData>().AsQueryable();
    }
}
