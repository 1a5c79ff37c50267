/*
 * Keeps each calendar linked to at most one item through this class and reads those links back in
 * batches, using the injected database context. GetLinkedItemsForCalendars joins the calendar-item
 * link table to the item table and returns one item summary per calendar. LinkCalendarToItem and
 * UnlinkCalendarFromItem only stage removals and additions on the context. Nothing here saves, so
 * the caller must save the context to persist a link change.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// 行事曆與品項連結管理器
/// </summary>
public class CalendarLinkManager : ICalendarLinkManager
{
    private readonly PantheonDbContext _context;

    public CalendarLinkManager(PantheonDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// 批次查詢連結的品項資訊
    /// </summary>
    public Dictionary<int, CalendarLinkedItemInfo> GetLinkedItemsForCalendars(IEnumerable<int> calendarQIds)
    {
        // A null or empty input returns an empty dictionary without running a query.
        if (calendarQIds == null || !calendarQIds.Any())
        {
            return new Dictionary<int, CalendarLinkedItemInfo>();
        }

        var qIdList = calendarQIds.ToList();

        // This is an inner join, so a link row whose item QId has no matching item row is left
        // out. A calendar whose item is gone is therefore missing from the result, just like a
        // calendar with no link.
        var linkedItems = _context.TPaLinkCalendarItem
            .Join(_context.THeSetItem,
                  link => link.AnItemQid,
                  item => item.AnQid,
                  (link, item) => new { link, item })
            .Where(x => qIdList.Contains(x.link.AnCalendarQid))
            .Select(x => new
            {
                x.link.AnCalendarQid,
                x.link.AnItemQid,
                x.item.AcIdent,
                x.item.AcName
            })
            .ToList();

        // ToDictionary needs one row per calendar QId; a second link row for the same calendar
        // would make it throw. LinkCalendarToItem keeps it at one row by replacing a calendar's
        // links instead of adding to them.
        return linkedItems.ToDictionary(
            x => x.AnCalendarQid,
            x => new CalendarLinkedItemInfo
            {
                ItemQId = x.AnItemQid,
                ItemIdent = x.AcIdent,
                ItemName = x.AcName
            }
        );
    }

    /// <summary>
    /// 連結行事曆到品項
    /// </summary>
    public bool LinkCalendarToItem(int calendarQId, int itemQId, int userId)
    {
        // The catch only covers the query that loads the existing links and the staging calls. Any
        // database error on save happens later, outside this method, so a true result means only
        // that the change was staged.
        try
        {
            // 先刪除現有的連結
            var existingLinks = _context.TPaLinkCalendarItem
                .Where(x => x.AnCalendarQid == calendarQId)
                .ToList();

            if (existingLinks.Any())
            {
                _context.TPaLinkCalendarItem.RemoveRange(existingLinks);
            }

            // 建立新連結
            var newLink = new TPaLinkCalendarItem
            {
                AnCalendarQid = calendarQId,
                AnItemQid = itemQId,
                AnUserIns = userId,
                AdTimeIns = DateTime.Now,
                AnUserChg = userId,
                AdTimeChg = DateTime.Now
            };

            _context.TPaLinkCalendarItem.Add(newLink);

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// 解除行事曆與品項的連結
    /// </summary>
    public bool UnlinkCalendarFromItem(int calendarQId)
    {
        // This returns true even when the calendar had no links, so the caller cannot tell
        // "nothing to remove" from "removed".
        try
        {
            var links = _context.TPaLinkCalendarItem
                .Where(x => x.AnCalendarQid == calendarQId)
                .ToList();

            if (links.Any())
            {
                _context.TPaLinkCalendarItem.RemoveRange(links);
            }

            return true;
        }
        catch
        {
            return false;
        }
    }
}
