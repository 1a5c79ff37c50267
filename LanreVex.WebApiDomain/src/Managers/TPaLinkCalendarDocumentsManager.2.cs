using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaLinkCalendarDocumentsManager(PantheonDbContext context) : BaseManager<TPaLinkCalendarDocuments>(context), ITPaLinkCalendarDocumentsManager
    {
        /// <summary>
        /// Retrieves all PA link calendar documents associated with the specified document ID.
        /// </summary>
        /// <param name="id">The unique identifier of the document to query.</param>
        /// <returns>An IQueryable collection of TPaLinkCalendarDocuments entities that match the specified document ID.</returns>
        public IQueryable<TPaLinkCalendarDocuments> GetByDocumentQId(int id) =>
            DbEntitySet.Where(x => x.AnDocumentsQid == id);

        /// <summary>
        /// Retrieves link calendar documents by the specified calendar Q ID.
        /// </summary>
        /// <param name="calendarQId">The unique identifier of the calendar Q to retrieve documents for.</param>
        /// <returns>An IQueryable collection of TPaLinkCalendarDocuments entities that match the specified calendar Q ID.</returns>
        public IQueryable<TPaLinkCalendarDocuments> GetByCalendarQId(int calendarQId) =>
            DbEntitySet.Where(x => x.AnCalendarQid == calendarQId);

        /// <summary>
        /// Retrieves a set of calendar QIDs that have associated document links.
        /// </summary>
        /// <param name="calendarQIds"></param>
        /// <returns>A HashSet of integers representing the unique calendar QIDs that have linked documents.
        /// Returns an empty set if no such calendar QIDs are found.</returns>
        public HashSet<int> GetCalendarQIdsWithDocumentLinks(List<int> calendarQIds) =>
            DbEntitySet
                .Where(x => calendarQIds.Contains(x.AnCalendarQid))
                .Select(x => x.AnCalendarQid)
                .Distinct()
                .ToHashSet();

        /// <summary>
        /// Remove the specified model from the entity set.
        /// </summary>
        /// <param name="model"></param>
        public void Delete(TPaLinkCalendarDocuments model) => DbEntitySet.Remove(model);

        /// <summary>
        /// Deletes all documents associated with the specified calendar Q ID.
        /// </summary>
        /// <param name="calendarQId">The unique identifier of the calendar Q to delete associated documents for.</param>
        public void DeleteByCalendarQId(int calendarQId)
        {
            // Loaded first because RemoveRange needs tracked entities; the Any check skips the
            // call when nothing is linked.
            var models = DbEntitySet.Where(x => x.AnCalendarQid == calendarQId).ToList();
            if (models.Any())
                DbEntitySet.RemoveRange(models);
        }

        /// <summary>
        /// Creates a link between a calendar Q and a document Q if the link does not already exist.
        /// </summary>
        /// <param name="calendarQId">The unique identifier of the calendar Q to be linked.</param>
        /// <param name="documentQid">The unique identifier of the document Q to be linked.</param>
        /// <param name="userId">The unique identifier of the user creating the link.</param>
        /// <remarks>This method checks for an existing link between the specified calendar Q and document Q
        /// before creating a new one. If a link already exists, no new entity is created. The entity set
        /// <see cref="Models.TPaLinkCalendarDocuments"/> is used to manage the link entities.</remarks>
        public void LinkCalendarToDocument(int calendarQId, int documentQid, int userId)
        {
            // Guards against duplicate calendar-document pairs within this context. A link added
            // but not yet saved is not seen by this query, so two calls before saving can both
            // add.
            var link = DbEntitySet.FirstOrDefault(x => x.AnCalendarQid == calendarQId && x.AnDocumentsQid == documentQid);
            if (link != null)
                return;

            // Insert and change stamps both start as the creating user and time.
            var newLink = new TPaLinkCalendarDocuments
            {
                AnCalendarQid = calendarQId,
                AnDocumentsQid = documentQid,
                AnUserIns = userId,
                AdTimeIns = DateTime.Now,
                AnUserChg = userId,
                AdTimeChg = DateTime.Now
            };

            DbEntitySet.Add(newLink);
        }
    }
}
