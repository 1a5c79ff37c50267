/*
 * Reads and writes THeChronos rows, which link to calendar entries through AnCalendarQId, and the
 * THeChronosItem rows that carry balances for them. The filter methods build deferred, untracked
 * queries limited to the AcSetOf values in LawyersFeeSetOfTypes. Every create method writes one of
 * those values, so new rows show up in those queries. CreateEvent, CreateDocumentTask,
 * CreateClosedEvent, UpdateEvent, UpdateDocumentTask and Delete only stage changes in the shared
 * context and leave SaveChanges to the caller. The note, points, solved-state, item and
 * manual-position methods save at once. Every created row takes its AnId from GetLastId, which
 * also counts staged entities, so several creates can share one save.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApiDomain.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeChronosManager : BaseManager<THeChronos>, ITHeChronosManager
    {
        public THeChronosManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// Returns a query that has not run yet, so the filters below are combined into one SQL
        /// statement when the caller enumerates it. Only the Item filter queries the database while
        /// this method is running.
        /// </summary>
        public IQueryable<THeChronos> Get(PerformedTasksFilterRequest request)
        {
            var query = DbEntitySet
                .AsNoTracking()
                .Where(x => LawyersFeeSetOfTypes.Contains(x.AcSetOf));

            // A non-empty CaseNumber takes priority over Cases. A null or empty Cases list leaves
            // the case unfiltered.
            if (!string.IsNullOrEmpty(request.CaseNumber))
                query = query.Where(x => x.AcCostDrv == request.CaseNumber);
            else if (request.Cases != null)
                query = query.Where(x => request.Cases.Count == 0 || request.Cases.Contains(x.AcCostDrv));

            // Each null or empty criterion switches off its own test. DateFrom is compared with
            // the start and DateTo with AdDateOfSolution, so when DateTo is set, a row with no
            // solution date does not match.
            query = query.Where(x =>
                (request.Organizer == null || x.AnUserId == request.Organizer) &&
                (string.IsNullOrEmpty(request.Subject) || x.AcSubject == request.Subject) &&
                (request.DateFrom == null || request.DateFrom <= x.AdBegin) &&
                (request.DateTo == null || request.DateTo >= x.AdDateOfSolution));

            if (!string.IsNullOrEmpty(request.Keyword))
            {
                // The keyword and each column are lower-cased, so the match ignores case. A row
                // matches if its note, description or subject contains the keyword.
                var keyword = request.Keyword.ToLower();
                query = query.Where(x =>
                    (x.AcNote != null && x.AcNote.ToLower().Contains(keyword)) ||
                    (x.AcDescr != null && x.AcDescr.ToLower().Contains(keyword)) ||
                    (x.AcSubject != null && x.AcSubject.ToLower().Contains(keyword)));
            }

            if (!string.IsNullOrEmpty(request.Item))
            {
                // This runs at once and finds the calendar ids linked to set items whose AcIdent
                // equals Item, then filters rows against that list. If nothing is linked, the list
                // is empty and no row matches. Rows without AnCalendarQId never match.
                var linkedCalendarQIds = Context.TPaLinkCalendarItem
                    .Join(Context.THeSetItem,
                        link => link.AnItemQid,
                        item => item.AnQid,
                        (link, item) => new { link, item })
                    .Where(j => j.item.AcIdent == request.Item)
                    .Select(j => j.link.AnCalendarQid)
                    .ToList();

                query = query.Where(x => x.AnCalendarQId.HasValue && linkedCalendarQIds.Contains(x.AnCalendarQId.Value));
            }

            query = query.OrderByDescending(x => x.AdBegin);
            return query;
        }

        /// <summary>
        /// The rows are untracked, so changes made to them are not written by a later SaveChanges
        /// unless they are attached again.
        /// </summary>
        public IQueryable<THeChronos> GetByIds(List<int> idList)
        {
            return DbEntitySet.Where(x => idList.Contains(x.AnId)).AsNoTracking();
        }

        /// <summary>
        /// Stages a new LEV row for a calendar event without saving it; the caller's SaveChanges
        /// writes it. AnId comes from GetLastId, which also counts rows staged earlier in the same
        /// context.
        /// </summary>
        public THeChronos CreateEvent(EventItem eventItem, int tpaCalendarQId, string department, int organizerId, int userId)
        {
            DateTime start = eventItem.Start;
            DateTime end = eventItem.End;

            // UsedTime is written with two decimals and a dot regardless of the server culture, so
            // 1.5 becomes "1.50". Without a value, AcTime is empty.
            string minutes = eventItem.UsedTime.HasValue
                ? eventItem.UsedTime.Value.ToString("F2", CultureInfo.InvariantCulture)
                : string.Empty;

            var entity = new THeChronos
            {
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
                AnUserId = organizerId,
                AnUserIns = userId,
                AnUserChg = userId,
                AdBegin = start,
                AdDateOfSolution = end,
                AcTime = minutes,
                AcSolved = "F",
                AcCostDrv = eventItem.Case,
                AcNote = eventItem.Description,
                AcDescr = eventItem.Text,
                AcType = "2",
                AcSetOf = "LEV",
                AnCalendarQId = tpaCalendarQId,
                AcDept = department,
                AnId = GetLastId()
            };

            return DbEntitySet.Add(entity).Entity;
        }

        /// <summary>
        /// Loads the tracked row for the calendar id and changes it in place, leaving the save to
        /// the caller. Returns null when there is no such row. When several rows share the calendar
        /// id, only the first one returned is changed.
        /// </summary>
        public THeChronos UpdateEvent(EventItem item, int tpaCalendarQId, int organizerId, int userId)
        {
            var chronos = DbEntitySet.FirstOrDefault(x => x.AnCalendarQId == tpaCalendarQId);
            if (chronos == null) return null;

            DateTime start = item.Start;
            DateTime end = item.End;

            chronos.AdTimeChg = DateTime.Now;
            chronos.AnUserChg = userId;
            chronos.AnUserId = organizerId;
            chronos.AcDescr = item.Text;
            chronos.AcNote = item.Description;
            chronos.AcCostDrv = item.Case;
            chronos.AdBegin = start;
            chronos.AdDateOfSolution = end;

            // Unlike CreateEvent, a missing UsedTime keeps the stored AcTime instead of blanking
            // it.
            if (item.UsedTime.HasValue)
                chronos.AcTime = item.UsedTime.Value.ToString("F2", CultureInfo.InvariantCulture);

            // Update marks every property as modified. AnQid is then excluded so the UPDATE
            // statement does not write that column.
            var entry = DbEntitySet.Update(chronos);
            entry.Property(x => x.AnQid).IsModified = false;

            return entry.Entity;
        }

        /// <summary>
        /// Stages a row in set 019 for a document without saving it. The start comes from dateStart
        /// and the solution date from document.DateDue, and the owner and both audit users are all
        /// userId.
        /// </summary>
        public THeChronos CreateDocumentTask(PaDocument document, DateTime dateStart, int tpaCalendarQId, int userId)
        {
            string minutes = document.AcUsedTime.HasValue
                ? document.AcUsedTime.Value.ToString("F2", CultureInfo.InvariantCulture)
                : string.Empty;

            var entity = new THeChronos
            {
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
                AnUserId = userId,
                AnUserIns = userId,
                AnUserChg = userId,
                AdBegin = dateStart,
                AdDateOfSolution = document.DateDue,
                AcTime = minutes,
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

            return DbEntitySet.Add(entity).Entity;
        }

        /// <summary>
        /// Rewrites only the owner, case, description and dates of the row for this calendar id and
        /// clears AcSubject; AcTime and AcNote are kept. Returns null when no row exists, and the
        /// caller saves.
        /// </summary>
        public THeChronos UpdateDocumentTask(PaDocument document, DateTime dateStart, int tpaCalendarQId, int userId)
        {
            var chronos = DbEntitySet.FirstOrDefault(x => x.AnCalendarQId == tpaCalendarQId);
            if (chronos == null) return null;

            chronos.AdTimeChg = DateTime.Now;
            chronos.AnUserChg = userId;
            chronos.AnUserId = userId;
            chronos.AcCostDrv = document.Case;
            chronos.AcSubject = null;
            chronos.AcDescr = document.SubjectName ?? string.Empty;
            chronos.AdBegin = dateStart;
            chronos.AdDateOfSolution = document.DateDue;

            var entry = DbEntitySet.Update(chronos);
            entry.Property(x => x.AnQid).IsModified = false;

            return entry.Entity;
        }

        /// <summary>
        /// Stages removal of every row that carries this calendar id; an id with no rows does
        /// nothing. Nothing is written until the caller saves.
        /// </summary>
        public void Delete(int calendarQId)
        {
            var entities = DbEntitySet.Where(q => q.AnCalendarQId == calendarQId).ToList();
            if (entities.Any())
                DbEntitySet.RemoveRange(entities);
        }

        /// <summary>
        /// This returns the highest stored or staged AnId plus one, or 1 when the table is empty;
        /// for example, a maximum of 41 gives 42. Entities that are added but not yet saved are
        /// counted, so several creates before one SaveChanges get distinct ids.
        /// </summary>
        public int GetLastId()
        {
            // The database maximum misses unsaved adds, and Local misses rows that were never
            // loaded, so the larger of the two is used.
            var last = DbEntitySet.OrderByDescending(x => x.AnId).FirstOrDefault();
            var staged = DbEntitySet.Local.Select(x => x.AnId).DefaultIfEmpty(0).Max();
            return Math.Max(last?.AnId ?? 0, staged) + 1;
        }

        /// <summary>
        /// Adds one item per model, with AnId taken from PerformedTaskChronosItemId and the due
        /// date set to now. All items are written in a single SaveChanges, and any exception is
        /// turned into false instead of being passed on.
        /// </summary>
        public bool SaveChronosItems(List<PerformedTaskChronosItemModel> items)
        {
            try
            {
                foreach (var item in items)
                {
                    var chronosItem = new THeChronosItem
                    {
                        AnId = item.PerformedTaskChronosItemId,
                        AcLinkDoc = item.InvoiceId,
                        AnBalance = item.InvoiceTotalAmount,
                        AnUserIns = item.UserId,
                        AnUserChg = item.UserId,
                        AdTimeIns = DateTime.Now,
                        AdTimeChg = DateTime.Now,
                        AdDateDue = DateTime.Now,
                        AnIdToDo = item.ParticipantId
                    };
                    Context.THeChronosItems.Add(chronosItem);
                }
                Context.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds one item per order link, keyed by ChronosId, with the order key in AcLinkDoc and
        /// the points as the balance. All items are saved together, and failures reach the caller.
        /// </summary>
        public void SaveOrderLinks(List<OrderChronosLinkModel> items)
        {
            try
            {
                foreach (var item in items)
                {
                    var chronosItem = CreateChronosItem(item.ChronosId, item.OrderKey, item.Points, item.UserId);
                    Context.THeChronosItems.Add(chronosItem);
                }
                Context.SaveChanges();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Finds the first item whose AcLinkDoc equals the order key and overwrites its balance,
        /// saving at once. An unknown key does nothing.
        /// </summary>
        public void UpdatePointsByOrderKey(string orderKey, decimal points)
        {
            try
            {
                var item = Context.THeChronosItems.FirstOrDefault(x => x.AcLinkDoc == orderKey);
                if (item == null)
                    return;

                item.AnBalance = points;
                item.AdTimeChg = DateTime.Now;
                Context.SaveChanges();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns untracked items, most recently inserted first.
        /// </summary>
        public IQueryable<THeChronosItem> GetChronosItems()
        {
            return Context.THeChronosItems.AsNoTracking()
                .OrderByDescending(x => x.AdTimeIns);
        }

        /// <summary>
        /// Looks the row up by AnId, not AnQid, and saves the new note at once. Returns false both
        /// when no row has that id and when the save throws.
        /// </summary>
        public bool UpdateNote(int id, string note)
        {
            try
            {
                var chronos = DbEntitySet.FirstOrDefault(x => x.AnId == id);
                if (chronos != null)
                {
                    chronos.AcNote = note;
                    chronos.AdTimeChg = DateTime.Now;
                    var entry = DbEntitySet.Update(chronos);
                    entry.Property(x => x.AnQid).IsModified = false;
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
        /// Upserts the balance of the item whose AnId equals id, and null points become 0. When no
        /// item exists, a new one is created with an empty link document and no user. Returns true
        /// in both paths or throws.
        /// </summary>
        public bool UpdatePoints(int id, decimal? points)
        {
            try
            {
                var item = Context.THeChronosItems.FirstOrDefault(x => x.AnId == id);
                if (item != null)
                {
                    item.AnBalance = points ?? 0m;
                    item.AdTimeChg = DateTime.Now;
                    Context.SaveChanges();
                    return true;
                }

                var newItem = CreateChronosItem(id, string.Empty, points ?? 0m);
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
        /// Returns the first untracked row for the calendar id, or null.
        /// </summary>
        public THeChronos GetByCalendarQId(int calendarQId)
        {
            return DbEntitySet.AsNoTracking().FirstOrDefault(x => x.AnCalendarQId == calendarQId);
        }

        /// <summary>
        /// Returns rows whose calendar id is in the list. Rows without a calendar id are skipped,
        /// and an empty list gives an empty result.
        /// </summary>
        public List<THeChronos> GetByCalendarQIds(List<int> calendarQIds)
        {
            return DbEntitySet
                .AsNoTracking()
                .Where(x => x.AnCalendarQId.HasValue && calendarQIds.Contains(x.AnCalendarQId.Value))
                .ToList();
        }

        /// <summary>
        /// Unlike UpdateNote, this lookup uses AnQid. It sets AcSolved to "T", the value
        /// GetCostSheetItemsFiltered treats as solved, and stamps the solution date with the
        /// current time. A missing row or a failed save gives false.
        /// </summary>
        public bool MarkAsSolved(int qId, int userId)
        {
            try
            {
                var chronos = DbEntitySet.FirstOrDefault(x => x.AnQid == qId);
                if (chronos != null)
                {
                    chronos.AcSolved = "T";
                    chronos.AdDateOfSolution = DateTime.Now;
                    chronos.AnUserChg = userId;
                    chronos.AdTimeChg = DateTime.Now;

                    var entry = DbEntitySet.Update(chronos);
                    entry.Property(x => x.AnQid).IsModified = false;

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
        /// Writes a 019 row with no calendar link and no solution date, saving it immediately. A
        /// positive Points value then adds an item keyed by the new AnId in a second save, so the
        /// position is already stored if that save throws. Zero or negative points add no item.
        /// </summary>
        public THeChronos CreateManualPosition(ManualPositionCreateRequest request, int userId)
        {
            try
            {
                var entity = new THeChronos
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
                    AnCalendarQId = null,
                    AcDept = string.Empty,
                    AcSubject = null,
                    AnId = GetLastId()
                };

                var created = DbEntitySet.Add(entity).Entity;
                Context.SaveChanges();

                if (request.Points.HasValue && request.Points.Value > 0m)
                {
                    var chronosItem = CreateChronosItem(created.AnId, string.Empty, request.Points.Value, userId);
                    Context.THeChronosItems.Add(chronosItem);
                    Context.SaveChanges();
                }

                return created;
            }
            catch (Exception ex)
            {
                // Every failure is thrown again, wrapped in a message that starts with the method
                // name and carries the inner message, with the original exception as
                // InnerException.
                throw new Exception($"CreateManualPosition failed: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// These are the AcSetOf values that Get and GetCostSheetItems accept. Each create method
        /// writes "LEV" or "019", so new rows are visible to both.
        /// </summary>
        private static readonly string[] LawyersFeeSetOfTypes = { "LEV", "LTA", "019" };

        public IQueryable<THeChronos> GetCostSheetItems(string costDrv)
        {
            // An empty case returns an empty in-memory queryable instead of querying the database.
            if (string.IsNullOrEmpty(costDrv))
                return Enumerable.Empty<THeChronos>().AsQueryable();

            return DbEntitySet
                .Where(x => x.AcCostDrv == costDrv && LawyersFeeSetOfTypes.Contains(x.AcSetOf))
                .OrderByDescending(x => x.AdBegin)
                .AsNoTracking();
        }

        /// <summary>
        /// dateFrom keeps its time of day, but dateTo covers its whole day: it is cut to midnight
        /// and the next midnight becomes the exclusive bound. So a dateTo at 15:30 still admits a
        /// start at 23:00 that day. When onlySolved is false or null, no solved filter is applied.
        /// </summary>
        public IQueryable<THeChronos> GetCostSheetItemsFiltered(string costDrv, DateTime? dateFrom, DateTime? dateTo, bool? onlySolved)
        {
            var query = GetCostSheetItems(costDrv);
            if (dateFrom.HasValue)
                query = query.Where(x => x.AdBegin >= dateFrom.Value);
            if (dateTo.HasValue)
                query = query.Where(x => x.AdBegin < dateTo.Value.Date.AddDays(1));
            if (onlySolved.HasValue && onlySolved.Value)
                query = query.Where(x => x.AcSolved == "T");
            return query;
        }

        /// <summary>
        /// Shared builder for items. AnId is the chronos id, the three dates are now, and userId
        /// may be null for both audit users.
        /// </summary>
        private THeChronosItem CreateChronosItem(int chronosId, string linkDoc, decimal balance, int? userId = null)
        {
            return new THeChronosItem
            {
                AnId = chronosId,
                AcLinkDoc = linkDoc,
                AnBalance = balance,
                AnUserIns = userId,
                AnUserChg = userId,
                AdTimeIns = DateTime.Now,
                AdTimeChg = DateTime.Now,
                AdDateDue = DateTime.Now
            };
        }

        /// <summary>
        /// Stages a 019 row without saving it; its start and solution dates are both now. acName
        /// becomes both note and description, and usedTime is stored as a two-decimal invariant
        /// string. A null department is stored as empty, and any exception while building or
        /// staging returns null.
        /// </summary>
        public THeChronos CreateClosedEvent(string costDrv, string acName, int calendarQId, decimal usedTime, string department, int organizerId, int userId)
        {
            try
            {
                var entity = new THeChronos
                {
                    AdTimeIns = DateTime.Now,
                    AdTimeChg = DateTime.Now,
                    AnUserId = organizerId,
                    AnUserIns = userId,
                    AnUserChg = userId,
                    AdBegin = DateTime.Now,
                    AdDateOfSolution = DateTime.Now,
                    AcTime = usedTime.ToString("F2", CultureInfo.InvariantCulture),
                    AcSolved = "F",
                    AcCostDrv = costDrv,
                    AcNote = acName,
                    AcDescr = acName,
                    AcSubject = null,
                    AcType = "2",
                    AcSetOf = "019",
                    AnCalendarQId = calendarQId,
                    AcDept = department ?? string.Empty,
                    AnId = GetLastId()
                };

                var created = DbEntitySet.Add(entity).Entity;
                return created;
            }
            catch
            {
                return null;
            }
        }
    }
}
