using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

/// <summary>
/// Links between calendar rows and documents.
/// </summary>
public interface ITPaLinkCalendarDocumentsManager
{
    /// <summary>
    /// Returns the links of the given document.
    /// </summary>
    IQueryable<TPaLinkCalendarDocuments> GetByDocumentQId(int id);
    /// <summary>
    /// Returns the links of the given calendar row.
    /// </summary>
    IQueryable<TPaLinkCalendarDocuments> GetByCalendarQId(int calendarQId);

    /// <summary>
    /// Returns the set of calendar QIds (from the provided list) that have at least one document link.
    /// </summary>
    HashSet<int> GetCalendarQIdsWithDocumentLinks(List<int> calendarQIds);
    /// <summary>
    /// Removes this link.
    /// </summary>
    void Delete(TPaLinkCalendarDocuments model);
    /// <summary>
    /// Removes every link of the calendar row.
    /// </summary>
    void DeleteByCalendarQId(int calendarQId);

    /// <summary>
    /// Links a TPACalendar row to a document (replacing any existing link).
    /// The link is shared by the calendar row and all its counterpart rows.
    /// </summary>
    void LinkCalendarToDocument(int calendarQId, int documentQid, int userId);
}
