/*
 * Manages the links between calendar entries and orders, and wraps the order operations that
 * depend on them, all through the injected database context. Reads use AsNoTracking and return
 * batch lookups keyed by calendar QId or order key. Writes come in two forms. LinkCalendarToOrder
 * and LinkInvoiceItemToOrderItem only stage changes, so SaveChanges must be called afterwards.
 * ConfirmOrders saves immediately, and two methods call stored procedures. The cost-source lookups
 * read the cost-driver table and fall back to default codes.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
/// 行事曆與訂單連結管理器
/// </summary>
public class CalendarOrderLinkManager : ICalendarOrderLinkManager
{
    private readonly PantheonDbContext _context;

    public CalendarOrderLinkManager(PantheonDbContext context)
    {
        _context = context;
    }

    public Dictionary<int, OrderLinkInfo> GetLinkedOrdersForCalendars(IEnumerable<int> calendarQIds)
    {
        // One entry per linked calendar; the points are the pack quantities of the order's items.
        if (calendarQIds == null || !calendarQIds.Any())
        {
            return new Dictionary<int, OrderLinkInfo>();
        }

        var qIdList = calendarQIds.ToList();
        // Only the join, the filter and the per-order pack-quantity subquery run in the database.
        // After AsEnumerable, grouping by calendar and taking the first row happen in memory, so a
        // calendar with several link rows yields one entry and does not throw.
        return (from l in _context.TPaLinkCalendarOrder.AsNoTracking()
                join o in _context.THeOrder.AsNoTracking() on l.AnOrderQId equals o.AnQid
                where qIdList.Contains(l.AnCalendarQId)
                select new
                {
                    l.AnCalendarQId,
                    Info = new OrderLinkInfo
                    {
                        OrderQId = o.AnQid,
                        OrderKey = o.AcKey,
                        AnPackQty = _context.THeOrderItem.Where(i => i.AcKey == o.AcKey).Sum(i => i.AnPackQty),
                        AcConfrm = o.AcConfrm
                    }
                })
            .AsEnumerable()
            .GroupBy(x => x.AnCalendarQId)
            .ToDictionary(g => g.Key, g => g.First().Info);
    }

    /// <summary>
    /// 連結行事曆到訂單
    /// </summary>
    public bool LinkCalendarToOrder(int calendarQId, int orderQId, int userId)
    {
        // 先解除舊有連結
        var existing = _context.TPaLinkCalendarOrder.FirstOrDefault(x => x.AnCalendarQId == calendarQId);
        // Only the first matching link is removed. The removal and the following Add both stay
        // pending until SaveChanges.
        if (existing != null)
        {
            _context.TPaLinkCalendarOrder.Remove(existing);
        }

        // 建立新的連結記錄
        var link = new TPaLinkCalendarOrder
        {
            AnCalendarQId = calendarQId,
            AnOrderQId = orderQId,
            AnUserIns = userId,
            AdTimeIns = DateTime.Now,
            AnUserChg = userId,
            AdTimeChg = DateTime.Now
        };

        // The method has no exception handling. It reaches this return only after staging the
        // change, so true does not mean the change has been persisted.
        _context.TPaLinkCalendarOrder.Add(link);
        return true;
    }

    /// <summary>
    /// 檢查行事曆是否已與訂單連結
    /// </summary>
    public bool IsCalendarLinkedToOrder(int calendarQId)
    {
        // This checks only the saved state in the database. A link staged by LinkCalendarToOrder
        // but not yet saved is not seen.
        return _context.TPaLinkCalendarOrder.AsNoTracking().Any(x => x.AnCalendarQId == calendarQId);
    }

    /// <summary>
    /// 批次檢查多個行事曆的連結狀態
    /// </summary>
    /// <returns>尚未連結訂單的行事曆 QId 列表</returns>
    public List<int> GetUnlinkedCalendarIds(IEnumerable<int> calendarQIds)
    {
        if (calendarQIds == null || !calendarQIds.Any())
        {
            return new List<int>();
        }

        var qIdList = calendarQIds.ToList();
        var linkedIds = _context.TPaLinkCalendarOrder.AsNoTracking()
            .Where(x => qIdList.Contains(x.AnCalendarQId))
            .Select(x => x.AnCalendarQId)
            .ToList();

        // Except returns the distinct input ids that have no link row, in the order they first
        // appear. For example, input [5, 7, 5, 9] with 7 linked gives [5, 9].
        return qIdList.Except(linkedIds).ToList();
    }

    /// <summary>
    /// 取得成本來源對應的單別
    /// </summary>
    public string GetDocTypeForCostDrv(string costDrv, string defaultDocType = "01TM")
    {
        if (string.IsNullOrEmpty(costDrv))
        {
            return defaultDocType;
        }

        var costDrvItem = _context.TTmCostDrvTm.AsNoTracking().FirstOrDefault(x => x.AcCostDrv == costDrv);
        // The default is returned when costDrv is empty, when no cost-driver row matches, or when
        // the matching row has an empty document type.
        return string.IsNullOrEmpty(costDrvItem?.AcDocType) ? defaultDocType : costDrvItem.AcDocType;
    }

    /// <summary>
    /// 取得成本來源對應的計費方式
    /// </summary>
    public string GetBillingFeeForCostDrv(string costDrv)
    {
        if (string.IsNullOrEmpty(costDrv))
        {
            return "F";
        }

        var costDrvItem = _context.TTmCostDrvTm.AsNoTracking().FirstOrDefault(x => x.AcCostDrv == costDrv);
        // This follows the same fallback rule as GetDocTypeForCostDrv, with "F" as the fixed
        // default.
        return string.IsNullOrEmpty(costDrvItem?.AcBillingFee) ? "F" : costDrvItem.AcBillingFee;
    }

    /// <summary>
    /// 儲存變更到資料庫
    /// </summary>
    public void SaveChanges()
    {
        // This saves every pending change on the context, including links staged by
        // LinkCalendarToOrder and LinkInvoiceItemToOrderItem.
        _context.SaveChanges();
    }

    // === pTM_CreateOrderFromCalendar ===

    /// <summary>
    /// 執行 pTM_CreateOrderFromCalendar SP
    /// </summary>
    public void ExecuteCreateOrdersFromCalendar(string costDrvFilter, int? calendarQId = null)
    {
        // A null calendarQId and an empty filter are both passed to the stored procedure as
        // DBNull, so the procedure decides what an absent argument means.
        SpCall.WithContext(_context)
            .WithSpName("dbo.pTM_CreateOrderFromCalendar")
            .WithParameter("@anCalendarQId", calendarQId.HasValue ? (object)calendarQId.Value : DBNull.Value)
            .WithParameter("@acCostDrvFilter", string.IsNullOrEmpty(costDrvFilter) ? DBNull.Value : costDrvFilter)
            .ExecuteCommand();
    }

    // === pTM_ConfirmOrder ===

    /// <summary>
    /// 確認訂單
    /// </summary>
    public int ConfirmOrders(IEnumerable<string> orderKeys, int userId)
    {
        var keyList = orderKeys.ToList();
        // Orders already marked "T" are excluded, so the count counts only orders that change. For
        // example, keys A, B and C with B already confirmed give a result of 2. Keys with no
        // matching order are ignored.
        var orders = _context.THeOrder
            .Where(o => keyList.Contains(o.AcKey) && o.AcConfrm != "T")
            .ToList();

        foreach (var order in orders)
        {
            order.AcConfrm = "T";
        }

        // This saves at once, and it also saves any other changes already pending on the same
        // context.
        _context.SaveChanges();
        return orders.Count;
    }

    // === THeLinkMoveItemOrderItem 管理 ===

    /// <summary>
    /// 連結出貨單品項到訂單品項（含數量）
    /// </summary>
    public void LinkInvoiceItemToOrderItem(string invoiceKey, int invoiceItemNo, string orderKey, int orderItemNo,
        decimal quantity, int userId)
    {
        var link = new THeLinkMoveItemOrderItem
        {
            Ackey = invoiceKey,
            Anno = invoiceItemNo,
            Aclnkkey = orderKey,
            Anlnkno = orderItemNo,
            AnQty = quantity,
            Actype = "1",
            Anuserins = userId,
            Adtimeins = DateTime.Now,
            Anuserchg = userId,
            Adtimechg = DateTime.Now
        };
        // The row is only staged; SaveChanges must be called to write it.
        _context.Set<THeLinkMoveItemOrderItem>().Add(link);
    }

    /// <summary>
    /// 批次查詢已有出貨單連結的訂單 Key 集合
    /// </summary>
    public HashSet<string> GetInvoicedOrderKeys(IEnumerable<string> orderKeys)
    {
        if (orderKeys == null || !orderKeys.Any())
        {
            return new HashSet<string>();
        }

        var keyList = orderKeys.ToList();
        // The result holds each requested order key that has at least one invoice-link row. Keys
        // without links are absent rather than mapped to false.
        return _context.Set<THeLinkMoveItemOrderItem>().AsNoTracking()
            .Where(x => keyList.Contains(x.Aclnkkey))
            .Select(x => x.Aclnkkey)
            .Distinct()
            .ToHashSet();
    }

    /// <summary>
    /// 批次查詢訂單 Key → 出貨單 Key 對應
    /// </summary>
    public Dictionary<string, string> GetInvoiceKeysForOrders(IEnumerable<string> orderKeys)
    {
        if (orderKeys == null || !orderKeys.Any())
        {
            return new Dictionary<string, string>();
        }

        var keyList = orderKeys.ToList();

        // An order linked to several invoice rows maps to just one invoice key, taken from its
        // group. Orders with no link rows are absent from the dictionary.
        return _context.Set<THeLinkMoveItemOrderItem>().AsNoTracking()
            .Where(x => keyList.Contains(x.Aclnkkey))
            .GroupBy(x => x.Aclnkkey)
            .ToDictionary(g => g.Key, g => g.First().Ackey);
    }
}
