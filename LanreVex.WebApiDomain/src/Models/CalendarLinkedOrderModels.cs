/*
 * Defines the lightweight result that GetLinkedOrdersForCalendars returns per calendar, plus an
 * extension that reduces a set of those results to their order keys.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// 訂單連結資訊（輕量查詢結果）
    /// </summary>
    public class OrderLinkInfo
    {
        public int OrderQId { get; set; }
        public string OrderKey { get; set; } = string.Empty;
        public decimal AnPackQty { get; set; }
        public string AcConfrm { get; set; } = string.Empty;
    }
}

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// OrderLinkInfo 集合擴充方法
    /// </summary>
    public static class OrderLinkInfoExtensions
    {
        /// <summary>
        /// 取得不重複的 OrderKey 清單
        /// </summary>
        public static List<string> GetDistinctOrderKeys(this IEnumerable<OrderLinkInfo> orderLinks)
        {
            // Null and empty keys are dropped, and duplicates keep the position where they first
            // appear.
            return orderLinks.Select(x => x.OrderKey).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
        }
    }
}
