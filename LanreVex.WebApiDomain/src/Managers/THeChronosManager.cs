using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Reads and writes THeChronos calendar/cost-sheet rows and their THeChronosItem point and
    /// invoice rows. Create, update and delete methods only stage changes on the shared context
    /// unless they call SaveChanges themselves.
    /// </summary>
    public class THeChronosManager : BaseManager<THeChronos>, ITHeChronosManager
    {
        /// <summary>
        /// AcSetOf values that count as lawyer-fee rows. Get and GetCostSheetItems only ever return
        /// rows with one of these, so a new type written elsewhere must be added here to be
        /// visible.
        /// </summary>
        private static readonly string[] LawyersFeeSetOfTypes = ["LEV", "LTA", "019"];
        public THeChronosManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THeChronos> Get(PerformedTasksFilterRequest request)
        {
            // No tracking: the returned rows are read-only snapshots, and edits to them are not
            // saved.
            var query = DbEntitySet.AsNoTracking().Where(x => LawyersFeeSetOfTypes.Contains(x.AcSetOf));

            if (!string.IsNullOrEmpty(request.CaseNumber))
            {
                // A prefix match, so a CaseNumber of "P25" returns every case whose cost driver
                // starts with "P25".
                query = query.Where(x => x.AcCostDrv.StartsWith(request.CaseNumber));
            }
            else if (request.Cases != null)
            {
                // An empty Cases list yields no rows rather than no case filter, and Cases is
                // ignored whenever CaseNumber is set.
                query = query.Where(x => request.Cases.Count > 0 && request.Cases.Contains(x.AcCostDrv));
            }

            // A null bound skips that check. DateFrom is compared with AdBegin but DateTo with
            // AdDateOfSolution, so when DateTo is set, rows with no solution date drop out.
            query = query.Where(x => (request.Organizer == null || x.AnUserId == request.Organizer)
                                   && (request.DateFrom == null || request.DateFrom <= x.AdBegin)
                                   && (request.DateTo == null || request.DateTo >= x.AdDateOfSolution));

            // An exact Subject wins over the Subjects list; an empty Subjects list returns no
            // rows.
            if (!string.IsNullOrEmpty(request.Subject))
            {
                query = query.Where(x => x.AcSubject == request.Subject);
            }
            else if (request.Subjects != null)
            {
                query = query.Where(x => request.Subjects.Contains(x.AcSubject));
            }

            if (!string.IsNullOrEmpty(request.Keyword))
            {
                // Both sides are lowered so the keyword match ignores case; the null checks keep
                // null columns from failing the comparison.
                var keyword = request.Keyword.ToLower();
                query = query.Where(x => 
                    (x.AcNote != null && x.AcNote.ToLower().Contains(keyword)) ||
                    (x.AcDescr != null && x.AcDescr.ToLower().Contains(keyword)) ||
                    (x.AcSubject != null && x.AcSubject.ToLower().Contains(keyword)));
            }

            if (!string.IsNullOrEmpty(request.Item))
            {
                var links = Context.TPaLinkCalendarItem
                    .Join(Context.THeSetItem, link => link.AnItemQid, item => item.AnQid, (link, item) => new { link, item })
                    .Where(h => h.item.AcIdent == request.Item);

                // ToList runs the link query at once, and the resulting id list is sent to the
                // main query as a parameter.
                var linkedCalendarQIds = links.Select(h => h.link.AnCalendarQid).ToList();

                // Rows without a calendar link can never match an item filter.
                query = query.Where(x => x.AnCalendarQId.HasValue && linkedCalendarQIds.Contains(x.AnCalendarQId.Value));
            }

            // Newest first by start time.
            query = query.OrderByDescending(x => x.AdBegin);

            return query;
        }

        public IQueryable<THeChronos> GetByIds(List<int> idList) 
            => DbEntitySet.AsNoTracking().Where(x => idList.Contains(x.AnId));

        /// <summary>
        /// Creates a new event in THeChronos (calendar).
        /// </summary>
        /// <param name="eventItem">Calendar event model</param>
        /// <param name="tpaCalendarQId">Calendar QId for linking with TPaLinkCalendar</param>
        /// <param name="department">Department code (e.g. "01")</param>
        /// <param name="organizerId">Organizer user ID - the person who organizes this event</param>
        /// <param name="userId">Current user ID - who is creating the event (for AnUserIns, AnUserChg)</param>
        public THeChronos CreateEvent(EventItem eventItem, int tpaCalendarQId, string department, int organizerId, int userId)
        {
            var dateStart = eventItem.Start;
            var dateDue = eventItem.End;

            // Without UsedTime the row stores an empty time string, not zero.
            var time = eventItem.UsedTime.HasValue
                ? AcTimeFormatHelper.DecimalHoursToAcTimeString(eventItem.UsedTime.Value)
                : string.Empty;

            THeChronos THeChronosItem = new()
            {
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
                AnUserId = organizerId,      // Organizer of the event (who organizes)
                AnUserIns = userId,          // Who created the record
                AnUserChg = userId,          // Who last modified the record
                AdBegin = dateStart,
                AdDateOfSolution = dateDue,
                AcTime = time,
                AcSolved = "F",
                AcCostDrv = eventItem.Case,
                AcNote = eventItem.Description,
                AcDescr = eventItem.Text,
                AcType = "2",
                AcSetOf = "LEV",            // Included in LawyersFeeSetOfTypes
                AnCalendarQId = tpaCalendarQId,
                AcDept = department,
                AnId = GetLastId()
            };

            // Only added to the context; the caller's SaveChanges writes it.
            return DbEntitySet.Add(THeChronosItem).Entity;
        }

        /// <summary>
        /// Updates an existing event in THeChronos (calendar).
        /// </summary>
        /// <param name="item">Calendar event model</param>
        /// <param name="tpaCalendarQId">Calendar QId for linking with TPaLinkCalendar</param>
        /// <param name="organizerId">Organizer user ID - the person who organizes this event</param>
        /// <param name="userId">Current user ID - who is updating the event (for AnUserChg)</param>
        public THeChronos UpdateEvent(EventItem item, int tpaCalendarQId, int organizerId, int userId)
        {
            var exist = DbEntitySet.Where(x => x.AnCalendarQId == tpaCalendarQId).FirstOrDefault();

            if (exist != null)
            {
                var dateStart = item.Start;
                var dateDue = item.End;

                exist.AdTimeChg = DateTime.Now;
                exist.AnUserChg = userId;
                exist.AnUserId = organizerId;
                exist.AcDescr = item.Text;
                exist.AcNote = item.Description;
                exist.AcCostDrv = item.Case;
                exist.AdBegin = dateStart;
                exist.AdDateOfSolution = dateDue;

                // A null UsedTime leaves the stored time unchanged.
                if (item.UsedTime.HasValue)
                {
                    exist.AcTime = AcTimeFormatHelper.DecimalHoursToAcTimeString(item.UsedTime.Value);
                }

                var result = DbEntitySet.Update(exist);
                // Update marks every property modified, so this keeps AnQid out of the written
                // columns.
                result.Property(x => x.AnQid).IsModified = false;

                return result.Entity;
            }
            // Null when no row matches; nothing is staged.
            return null;
        }

        /// <summary>
        /// Creates a new task/event for a lawyer's fee note (DocumentType 35) in THeChronos.
        /// Used when creating a new DocumentType 35 through the document creation endpoint.
        /// </summary>
        /// <param name="document">Document with DocumentType 35 (or new document in memory)</param>
        /// <param name="dateStart">Start date of the event</param>
        /// <param name="tpaCalendarQId">Calendar QId for linking with TPaLinkCalendar</param>
        /// <param name="userId">Current user ID</param>
        public THeChronos CreateDocumentTask(PaDocument document, DateTime dateStart, int tpaCalendarQId, int userId)
        {
            var time = document.AcUsedTime.HasValue
                ? AcTimeFormatHelper.DecimalHoursToAcTimeString(document.AcUsedTime.Value)
                : string.Empty;

            THeChronos THeChronosItem = new()
            {
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
                AnUserId = userId,
                AnUserIns = userId,
                AnUserChg = userId,
                AdBegin = dateStart,
                AdDateOfSolution = document.DateDue,
                AcTime = time,
                AcSolved = "F",
                AcCostDrv = document.Case,
                AcNote = string.Empty,
                AcDescr = document.SubjectName ?? string.Empty,
                AcType = "2",
                AcSetOf = "019",
                AnCalendarQId = tpaCalendarQId,
                AcDept = string.Empty,
                AcSubject = null,
                AnId = GetLastId()
            };

            return DbEntitySet.Add(THeChronosItem).Entity;
        }

        /// <summary>
        /// Updates an existing task/event for a lawyer's fee note (DocumentType 35) in THeChronos.
        /// Used when updating a DocumentType 35 through the document update endpoint.
        /// </summary>
        /// <param name="document">Document with updated values (DocumentType remains 35)</param>
        /// <param name="dateStart">Start date of the event</param>
        /// <param name="tpaCalendarQId">Calendar QId for linking with TPaLinkCalendar</param>
        /// <param name="userId">Current user ID</param>
        public THeChronos UpdateDocumentTask(PaDocument document, DateTime dateStart, int tpaCalendarQId, int userId)
        {
            // Uses the first row carrying this calendar QId. AcTime and AcNote stay as they were,
            // and AcSubject is always cleared.
            var exist = DbEntitySet.Where(x => x.AnCalendarQId == tpaCalendarQId).FirstOrDefault();

            if (exist != null)
            {
                exist.AdTimeChg = DateTime.Now;
                exist.AnUserChg = userId;
                exist.AnUserId = userId;
                exist.AcCostDrv = document.Case;
                exist.AcSubject = null;
                exist.AcDescr = document.SubjectName ?? string.Empty;
                exist.AdBegin = dateStart;
                exist.AdDateOfSolution = document.DateDue;

                var result = DbEntitySet.Update(exist);
                result.Property(x => x.AnQid).IsModified = false;

                return result.Entity;
            }
            return null;
        }

        public void Delete(int calendarQId)
        {
            // Removes every row linked to the calendar QId; the removal is written on the caller's
            // SaveChanges.
            List<THeChronos> chronosList = DbEntitySet.Where(q => q.AnCalendarQId == calendarQId).ToList();
            if (chronosList.Any())
            {
                DbEntitySet.RemoveRange(chronosList);
            }
        }

        /// <summary>
        /// Reads the highest stored or staged AnId and adds one, e.g. 41 gives 42; an empty table
        /// gives 1.
        /// </summary>
        public int GetLastId() 
            => Math.Max(DbEntitySet.OrderByDescending(x => x.AnId).FirstOrDefault() is THeChronos item ? item.AnId : 0,
                        DbEntitySet.Local.Select(x => x.AnId).DefaultIfEmpty(0).Max()) + 1;

        public bool SaveChronosItems(List<PerformedTaskChronosItemModel> items)
        {
            try
            {
                foreach (var item in items)
                {
                    // AnId here holds the owning THeChronos id, not a new key.
                    THeChronosItem chronosItem = new()
                    {
                        AnId = item.PerformedTaskChronosItemId,
                        AcLinkDoc = item.InvoiceId,
                        AnBalance = item.InvoiceTotalAmount,
                        AnUserIns = item.UserId,
                        AnUserChg = item.UserId,
                        AdTimeIns = DateTime.Now,
                        AdTimeChg = DateTime.Now,
                        AdDateDue = DateTime.Now,
                        AnIdToDo = item.ParticipantId,
                    };

                    Context.THeChronosItems.Add(chronosItem);
                }

                // One SaveChanges for the whole list, so any other pending change on the shared
                // context is written with it. Any failure returns false instead of throwing.
                Context.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves linked orders to THeChronos items during PerformedTask creation/update.
        /// Called after SaveChanges to ensure ChronosId values are valid.
        /// </summary>
        /// <param name="items">List of order chronos link models</param>
        public void SaveOrderLinks(List<OrderChronosLinkModel> items)
        {
            try
            {
                foreach (var item in items)
                {
                    THeChronosItem chronosItem = CreateChronosItem(item.ChronosId, item.OrderKey, item.Points, item.UserId);

                    Context.THeChronosItems.Add(chronosItem);
                }

                // Same batching as SaveChronosItems, but failures reach the caller.
                Context.SaveChanges();
            }
            catch
            {
                throw;
            }
        }

        public void UpdatePointsByOrderKey(string? orderKey, decimal points)
        {
            try
            {
                // Only the first row with this link document is updated. A null key is translated
                // by EF as IS NULL and so matches a row with no AcLinkDoc. No match returns
                // silently.
                var existingItem = Context.THeChronosItems
                    .FirstOrDefault(x => x.AcLinkDoc == orderKey);

                if (existingItem == null)
                {
                    return;
                }

                existingItem.AnBalance = points;
                existingItem.AdTimeChg = DateTime.Now;
                
                Context.SaveChanges();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Newest first by insert time; no tracking.
        /// </summary>
        public IQueryable<THeChronosItem> GetChronosItems() 
        {
            return Context.THeChronosItems
            .AsNoTracking()
            .OrderByDescending(x => x.AdTimeIns);
        }

        public bool UpdateNote(int id, string note)
        {
            try
            {
                // Returns false both when the row is missing and when saving fails.
                var exist = DbEntitySet.FirstOrDefault(x => x.AnId == id);
                if (exist != null)
                {
                    exist.AcNote = note;
                    exist.AdTimeChg = DateTime.Now;
                    var result = DbEntitySet.Update(exist);
                    result.Property(x => x.AnQid).IsModified = false;
                    Context.SaveChanges();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public bool UpdateTime(int id, decimal time)
        {
            try
            {
                // Unlike UpdateNote, a save failure is rethrown, and false means only that no row
                // matched.
                var exist = DbEntitySet.FirstOrDefault(x => x.AnId == id);
                if (exist != null)
                {
                    exist.AcTime = AcTimeFormatHelper.DecimalHoursToAcTimeString(time);
                    exist.AdTimeChg = DateTime.Now;
                    var result = DbEntitySet.Update(exist);
                    result.Property(x => x.AnQid).IsModified = false;
                    Context.SaveChanges();
                    return true;
                }
                return false;
            }
            catch
            {
                throw;
            }
        }

        public bool UpdatePoints(int id, decimal? points)
        {
            try
            {
                var exist = Context.THeChronosItems.FirstOrDefault(x => x.AnId == id);
                if (exist != null)
                {
                    // Null points are stored as 0.
                    exist.AnBalance = points ?? 0;
                    exist.AdTimeChg = DateTime.Now;
                    Context.SaveChanges();
                    return true;
                }

                // If item doesn't exist, create it with the points
                var newItem = CreateChronosItem(id, string.Empty, points ?? 0);
                Context.THeChronosItems.Add(newItem);
                Context.SaveChanges();
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets THeChronos record by AnCalendarQId.
        /// </summary>
        public THeChronos GetByCalendarQId(int calendarQId)
        {
            return DbEntitySet.AsNoTracking().FirstOrDefault(x => x.AnCalendarQId == calendarQId);
        }

        /// <summary>
        /// Gets THeChronos records by multiple AnCalendarQIds.
        /// </summary>
        public List<THeChronos> GetByCalendarQIds(List<int> calendarQIds)
        {
            // Rows without a calendar QId are skipped before Contains reads Value.
            return DbEntitySet.AsNoTracking().Where(x => x.AnCalendarQId.HasValue && calendarQIds.Contains(x.AnCalendarQId.Value)).ToList();
        }

        /// <summary>
        /// Marks a THeChronos record as solved.
        /// </summary>
        public bool MarkAsSolved(int qId, int userId)
        {
            try
            {
                // Matches on AnQid, not AnId like the other update methods.
                var exist = DbEntitySet.FirstOrDefault(x => x.AnQid == qId);
                if (exist != null)
                {
                    exist.AcSolved = "T";
                    // The planned due date is replaced by the moment it was solved.
                    exist.AdDateOfSolution = DateTime.Now;
                    exist.AnUserChg = userId;
                    exist.AdTimeChg = DateTime.Now;
                    var result = DbEntitySet.Update(exist);
                    result.Property(x => x.AnQid).IsModified = false;
                    Context.SaveChanges();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a manual position (event) directly in THeChronos (Costsheet item).
        /// This is used for manually adding items to a Costsheet, unlike CreateEvent which creates calendar events.
        /// </summary>
        /// <param name="request">Create request containing all necessary data</param>
        /// <param name="userId">User ID who is creating the position (from JWT token)</param>
        /// <returns>Created THeChronos entity</returns>
        public THeChronos CreateManualPosition(ManualPositionCreateRequest request, int userId)
        {
            try
            {
                var THeChronosItem = new THeChronos
                {
                    AdTimeIns = DateTime.Now,
                    AdTimeChg = DateTime.Now,
                    AnUserId = userId,
                    AnUserIns = userId,
                    AnUserChg = userId,
                    AdBegin = request.Date,
                    AdDateOfSolution = null,
                    AcTime = request.Time ?? string.Empty,
                    AcSolved = "F",
                    AcCostDrv = request.CostDrv,
                    AcNote = request.Note ?? string.Empty,
                    AcDescr = request.ItemIdent ?? string.Empty,
                    AcType = "2",
                    AcSetOf = "019",
                    AnCalendarQId = null,   // Not linked to calendar
                    AcDept = string.Empty,
                    AcSubject = null,
                    AnId = GetLastId()
                };

                var newItem = DbEntitySet.Add(THeChronosItem).Entity;
                // Saved before the points row is added, so the THeChronos row is stored first and
                // its AnId is persisted for the THeChronosItem that refers to it.
                Context.SaveChanges();

                // Create THeChronosItem for points
                if (request.Points.HasValue)
                {
                    // Points of zero or below create no THeChronosItem.
                    if(request.Points.Value > 0)
                    {
                        var chronosItem = CreateChronosItem(newItem.AnId, string.Empty, request.Points.Value, userId);
                        Context.THeChronosItems.Add(chronosItem);
                        Context.SaveChanges();
                    }
                }

                return newItem;
            }
            catch (Exception ex)
            {
                // Only the message gets a prefix; the original exception is kept as the inner
                // exception.
                throw new Exception($"CreateManualPosition failed: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Gets items for lawyer fees cost sheet by AcCostCrv (CostDrv).
        /// </summary>
        /// <param name="costDrv">Cost driver (case) like P25/00099</param>
        /// <returns>List of THeChronos items matching the cost driver</returns>
        public IQueryable<THeChronos> GetCostSheetItems(string costDrv)
        {
            // An empty cost driver returns an empty in-memory query without reaching the database.
            if (string.IsNullOrEmpty(costDrv))
                return Enumerable.Empty<THeChronos>().AsQueryable();

            return DbEntitySet.AsNoTracking()
                .Where(x => x.AcCostDrv == costDrv && LawyersFeeSetOfTypes.Contains(x.AcSetOf))
                .OrderByDescending(x => x.AdBegin);
        }

        /// <summary>
        /// Gets items for cost sheet by AcCostCrv (CostDrv) with optional filters.
        /// </summary>
        /// <param name="costDrv">Cost driver (case) like P25/00099</param>
        /// <param name="dateFrom">Optional start date filter</param>
        /// <param name="dateTo">Optional end date filter</param>
        /// <param name="onlySolved">Optional filter - true for solved items only</param>
        /// <returns>Filtered list of THeChronos items</returns>
        public IQueryable<THeChronos> GetCostSheetItemsFiltered(
            string costDrv,
            DateTime? dateFrom,
            DateTime? dateTo,
            bool? onlySolved)
        {
            var query = GetCostSheetItems(costDrv);

            if (dateFrom.HasValue)
                query = query.Where(x => x.AdBegin >= dateFrom.Value);

            // Widens dateTo to the whole day, e.g. 15:00 on a day becomes "before midnight that
            // ends the day"; dateFrom keeps its exact time.
            if (dateTo.HasValue)
                query = query.Where(x => x.AdBegin < dateTo.Value.Date.AddDays(1));

            // A false onlySolved is treated like null and returns solved and unsolved rows.
            if (onlySolved.HasValue && onlySolved.Value)
                query = query.Where(x => x.AcSolved == "T");

            return query;
        }

        /// <summary>
        /// Creates a THeChronosItem for linking event/task to THeChronos.
        /// </summary>
        /// <param name="chronosId">THeChronos ID</param>
        /// <param name="linkDoc">Order key or other link document identifier</param>
        /// <param name="balance">Points value</param>
        /// <param name="userId">Current user ID - tracks who created/modified this item</param>
        /// <returns>New THeChronosItem</returns>
        private THeChronosItem CreateChronosItem(int chronosId, string? linkDoc, decimal balance, int? userId = null)
        {
            return new THeChronosItem
            {
                AnId = chronosId,
                AcLinkDoc = linkDoc,
                AnBalance = balance,
                AnUserIns = userId,      // Who created the record
                AnUserChg = userId,      // Who last modified the record
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
                AdDateDue = DateTime.Now
            };
        }

        public THeChronos CreateClosedEvent(
            string costDrv,
            string acName,
            int calendarQId,
            decimal usedTime,
            string department,
            int organizerId,
            int userId,
            DateTime eventDate)
        {
            try
            {
                // The whole used time is always written, even when it is zero.
                var time = AcTimeFormatHelper.DecimalHoursToAcTimeString(usedTime);

                THeChronos THeChronosItem = new()
                {
                    AdTimeIns = DateTime.Now,
                    AdTimeChg = DateTime.Now,
                    AnUserId = organizerId,      // Organizer of the event (who organizes)
                    AnUserIns = userId,          // Who created the record
                    AnUserChg = userId,          // Who last modified the record
                    AdBegin = eventDate,
                    AdDateOfSolution = DateTime.Now,
                    AcTime = time,
                    AcSolved = "F",
                    AcCostDrv = costDrv,
                    AcNote = acName,
                    AcDescr = acName,
                    AcSubject = null,
                    AcType = "2",
                    AcSetOf = "019",            // Matches LawyersFeeSetOfTypes
                    AnCalendarQId = calendarQId,
                    AcDept = department ?? string.Empty,
                    AnId = GetLastId()
                };

                // Only added to the context; any exception is caught and null is returned instead.
                return DbEntitySet.Add(THeChronosItem).Entity;
            }
            catch
            {
                return null;
            }
        }
    }   
}
