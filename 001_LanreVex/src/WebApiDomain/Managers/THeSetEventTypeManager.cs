/*
 * Returns a query of active event condition code rows, optionally narrowed to one type and sorted
 * by AcAcct. The query is composed over the inherited DbEntitySet and runs only when the caller
 * enumerates it.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// 事件寄送條件代碼內容(THeSetEventType)管理器 Manager。
    /// 實作 <see cref="ITHeSetEventTypeManager"/>。
    /// </summary>
    public class THeSetEventTypeManager 
                : BaseManager<THeSetEventType>, ITHeSetEventTypeManager
    {
        public THeSetEventTypeManager(
            PantheonDbContext context) : base(context)
        {
           
        }

        /// <summary>
        /// 依參數查詢事件寄送條件代碼。
        /// </summary>
        /// <param name="type">事件代碼類型</param>
        /// <returns>符合條件之事件條件代碼集合</returns>
        public IQueryable<THeSetEventType> GetEventTypes(string type)
        {
            // Only rows with AcActive equal to "T" pass. A null or empty type skips the type
            // filter, so GetEventTypes("") yields every active row, while GetEventTypes("X") keeps
            // only rows whose AcType is "X".
            return DbEntitySet.Where(q => q.AcActive == "T"
                                && (string.IsNullOrEmpty(type) || q.AcType == type))
                                .OrderBy(o=>o.AcAcct);
        }

        
    }
}
