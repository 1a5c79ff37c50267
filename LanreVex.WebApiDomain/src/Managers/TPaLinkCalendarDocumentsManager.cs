/*
 * Manages the link rows that join calendar entries to documents. It offers lookups by either side,
 * a batch check of which calendars have any link, and link creation and removal. Creation and
 * removal only stage changes on the shared context, so a later SaveChanges on that context is what
 * writes them.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaLinkCalendarDocumentsManager : BaseManager<TPaLinkCalendarDocuments>, ITPaLinkCalendarDocumentsManager
    {
        public TPaLinkCalendarDocumentsManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaLinkCalendarDocuments> GetByDocumentQId(int id)
        {
            return DbEntitySet.Where(x => x.AnDocumentsQid == id);
        }

        public IQueryable<TPaLinkCalendarDocuments> GetByCalendarQId(int calendarQId)
        {
            return DbEntitySet.Where(x => x.AnCalendarQid == calendarQId);
        }
        public HashSet<int> GetCalendarQIdsWithDocumentLinks(List<int> calendarQIds)
        {
            // Returns the subset of the given calendar ids that have at least one document link;
            // for ids [1, 2, 3] with links only on 1 and 3, the result is {1, 3}. Distinct runs in
            // the database, so each id comes back once however many documents it links.
            return DbEntitySet
                .Where(x => calendarQIds.Contains(x.AnCalendarQid))
                .Select(x => x.AnCalendarQid)
                .Distinct()
                .ToHashSet();
        }
        
        /// <summary>
        /// The new modifier hides the base class Delete when callers hold this concrete type;
        /// Remove attaches an untracked model before marking it deleted.
        /// </summary>
        public new void Delete(TPaLinkCalendarDocuments model)
        {
            DbEntitySet.Remove(model);
        }

        /// <summary>
        /// Delete all document links from calendar by calendar ID
        /// </summary>
        /// <param name="calendarQId">Q ID from a calendar</param>
        public void DeleteByCalendarQId(int calendarQId)
        {
            // Links are loaded first because RemoveRange needs entity instances; a calendar with
            // no links leaves the context untouched.
            var links = DbEntitySet.Where(x => x.AnCalendarQid == calendarQId).ToList();

            if (links.Any())
            {
                DbEntitySet.RemoveRange(links);
            }
        }
        /// <summary>
        /// Create link calendar to document
        /// </summary>
        /// <param name="calendarQId">DB ID from a calendar</param>
        /// <param name="documentQid">DB ID from document</param>
        public void LinkCalendarToDocument(int calendarQId, int documentQid, int userId)
        {
            // An existing calendar/document pair ends the call, so repeated calls do not add a
            // second link for the same pair.
            var link = DbEntitySet.FirstOrDefault(x => x.AnCalendarQid == calendarQId && x.AnDocumentsQid == documentQid);
            if (link != null)
            {
                return;
            }

            // The new link records userId as both creator and last changer, with both times taken
            // from the local clock.
            var model = new TPaLinkCalendarDocuments
            {
                AnCalendarQid = calendarQId,
                AnDocumentsQid = documentQid,
                AnUserIns = userId,
                AdTimeIns = DateTime.Now,
                AnUserChg = userId,
                AdTimeChg = DateTime.Now
            };

            DbEntitySet.Add(model);
        }
    }
}
