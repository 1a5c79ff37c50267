using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
	/// <summary>
	/// Upravljanje prilozima putnog naloga
	/// </summary>
	public interface ITravelOrderAttachmentManager
	{
		/// <summary>
		/// Vraća listu poveznica priloga putnog naloga po ključu
		/// </summary>
		/// <param name="acKey">Ključ putnog naloga</param>
		IQueryable<THrTrvlAttach> Get(string acKey);

		/// <summary>
		/// Vraća poveznicu priloga putnog naloga po ključu
		/// </summary>
		/// <param name="qId">Ključ priloga</param>
		THrTrvlAttach Get(int qId);

		/// <summary>
		/// Dodavanje priloga putnog naloga
		/// </summary>
		/// <param name="attachment">Model priloga putnog naloga</param>
		SpExecResult Add(TravelOrderAttachment attachment, int currentUserId);

		/// <summary>
		/// Uređivanje priloga putnog naloga
		/// </summary>
		/// <param name="attachment">Model priloga putnog naloga</param>
		SpExecResult Update(TravelOrderAttachment attachment, int currentUserId);

		/// <summary>
		/// Bulk variant of Update for many attachments at once; it reports a single SpExecResult
		/// for the whole set, not one per attachment.
		/// </summary>
		SpExecResult Update(IEnumerable<TravelOrderAttachment> attachments, int currentUserId);

		/// <summary>
		/// Brisanje priloga putnog naloga
		/// </summary>
		/// <param name="qId">Ključ priloga</param>
		/// <param name="currentUserId">Korisnički Id</param>
		/// <returns></returns>
		SpExecResult Delete(int qId, int currentUserId);

		/// <summary>
		/// Vraća informacije o linkovima priloga putnog naloga
		/// </summary>
		/// <param name="acKey">Ključ putnog naloga</param>
		IQueryable<AttachmentLinkData> GetAttachmentLink(string acKey);
	}
}
