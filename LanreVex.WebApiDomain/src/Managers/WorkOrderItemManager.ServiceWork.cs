using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;

using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        /// <summary>
        /// Returns time booked on the work order item named by data.ParentKey, with one row per
        /// worker and entry from the direct work table and one per move item and worker from linked
        /// move documents; data.ParentKey must hold an integer for int.Parse to succeed.
        /// </summary>
        IQueryable<THfWoexItemWork> IWorkOrderItemManager.GetServiceWork(WorkOrderListRequest data)
        {
            // Both sets start empty so each variable has a typed queryable before the real query
            // is assigned; nothing runs against the database until the result is enumerated.
            IQueryable<THfWoexItemWork> res = Enumerable.Empty<THfWoexItemWork>().AsQueryable();
            IQueryable<THfWoexItemWork> filter = Enumerable.Empty<THfWoexItemWork>().AsQueryable();


            // Only work rows that have a move link, a work order and a document type setting
            // survive these inner joins; a row missing any of them drops out of the totals instead
            // of showing as zero.
            res = Context.THfWoexItemWorks.Where(x => x.AnWoexItemQid == int.Parse(data.ParentKey))

                .Join(Context.THfLinkMoveWoexes,  // устанавливаем правое множество
                    r => r.AcLnkKey,   // указываем ключ левого множества для сравнения
                    s => s.AcKey,         // указываем ключ правого множества для сравнения

                    // формируем итоговый результат из двух наборов
                    (r, s) => new { r, s })

                .Join(Context.THfWoexs,  // устанавливаем правое множество
                    rr => rr.s.AcLnkKey,   // указываем ключ левого множества для сравнения
                    w => w.AcKey,         // указываем ключ правого множества для сравнения

                    // формируем итоговый результат из двух наборов
                    (rr, w) => new { rr, w })

                .Join(Context.TPaSetDocTypeHfs,  // устанавливаем правое множество
                    ww => ww.w.AcDocType,   // указываем ключ левого множества для сравнения
                    d => d.AcDocType,         // указываем ключ правого множества для сравнения

                    // формируем итоговый результат из двух наборов
                    (ww, d) => new
                    {
                        ww,
                        d
                    }
                )
                .GroupBy(x => new
                {
                    x.ww.rr.r.AnWoexItemQid,
                    x.ww.rr.r.AcIdent,
                    x.ww.rr.r.AcWorker,

                    x.ww.rr.r.AdBeginTime,
                    x.ww.rr.r.AcNote
                })
                .Select(x => new THfWoexItemWork
                {
                    AnWoexItemQid = x.Key.AnWoexItemQid,
                    AnSubNo = 0,
                    AcIdent = x.Key.AcIdent,
                    AcWorkTimeType = x.Min(x => x.ww.rr.s.AcType),
                    AcWorker = x.Key.AcWorker,

                    AdBeginTime = x.Min(x => x.ww.rr.r.AdBeginTime),
                    AdDate = x.Min(x => x.ww.rr.r.AdDate),
                    AdEndTime = x.Min(x => x.ww.rr.r.AdEndTime),

                    AnCalendarQid = 0,
                    AnHoldUp = 0,
                    AnLnkNo = 0,
                    AnMoveItemQid = 0,
                    AnPlanQty = x.Sum(x => x.ww.rr.r.AnPlanQty),
                    AnQid = 0,

                    AnRatifyPcs = 0,
                    AnRatifyTime = x.Sum(x => x.ww.rr.r.AnTime),
                    AnRepairQty = x.Sum(x => x.ww.rr.r.AnRepairQty),

                    AnQty = x.Where(x => x.ww.rr.s.AcKey.Substring(2, 4) == x.d.AcServiceBillable).Sum(x => x.ww.rr.r.AnTime),
                    AnScrapPcs = x.Where(x => x.ww.rr.s.AcKey.Substring(2, 4) == x.d.AcNonServiceBillable).Sum(x => x.ww.rr.r.AnTime),
                    AnTime = x.Sum(x => x.ww.rr.r.AnTime),
                    AnVariant = x.Min(x => x.ww.rr.r.AnVariant),
                    AnWorkId = 0,

                    AcNote = x.Key.AcNote



                })
                ;

            // Move-item work reaches the item through the link table, and each linked row is
            // paired with the work order whose key equals data.Key, so that order's document type
            // decides the billable split here.
            filter = Context.THeMoveItemWorks

                .Join(Context.THfLinkMoveItemWoexItems,  // устанавливаем правое множество
                    r => r.AcKey,   // указываем ключ левого множества для сравнения
                    s => s.AcKey,         // указываем ключ правого множества для сравнения

                    // формируем итоговый результат из двух наборов
                    (r, s) => new { r, s })
                .Where(x => x.s.AnWoexItemQid == int.Parse(data.ParentKey))

                .Join(Context.THfWoexs,  // устанавливаем правое множество
                    rr => data.Key,   // указываем ключ левого множества для сравнения
                    w => w.AcKey,         // указываем ключ правого множества для сравнения

                    // формируем итоговый результат из двух наборов
                    (rr, w) => new { rr, w })

                .Join(Context.TPaSetDocTypeHfs,  // устанавливаем правое множество
                    ww => ww.w.AcDocType,   // указываем ключ левого множества для сравнения
                    d => d.AcDocType,         // указываем ключ правого множества для сравнения

                    // формируем итоговый результат из двух наборов
                    (ww, d) => new
                    {
                        ww,
                        d
                    }
                )
                .GroupBy(x => new
                {
                    x.ww.rr.r.AnMoveItemQid,
                    x.ww.rr.s.AnWoexItemQid,
                    x.ww.rr.r.AcIdent,
                    x.ww.rr.r.AcWorker,
                })
                .Select(x => new THfWoexItemWork
                {
                    AnWoexItemQid = x.Key.AnWoexItemQid,
                    AnSubNo = 0,
                    AcIdent = x.Key.AcIdent,
                    AcWorkTimeType = x.Min(x => x.ww.rr.s.AcType),
                    AcWorker = x.Key.AcWorker,

                    AdBeginTime = x.Min(x => x.ww.rr.r.AdTimeIns),
                    AdDate = x.Min(x => x.ww.rr.r.AdDate),
                    AdEndTime = x.Min(x => x.ww.rr.r.AdTimeChg),

                    AnCalendarQid = 0,
                    AnHoldUp = 0,
                    AnLnkNo = 0,
                    AnMoveItemQid = 0,
                    AnPlanQty = x.Sum(x => x.ww.rr.r.AnPlanQty),
                    AnQid = 0,

                    AnRatifyPcs = 0,
                    AnRatifyTime = 0,
                    AnRepairQty = 0,

                    AnQty = x.Where(x => x.ww.rr.s.AcKey.Substring(2, 4) == x.d.AcServiceBillable).Sum(x => x.ww.rr.r.AnTime),
                    AnScrapPcs = x.Where(x => x.ww.rr.s.AcKey.Substring(2, 4) == x.d.AcNonServiceBillable).Sum(x => x.ww.rr.r.AnTime),
                    AnTime = x.Sum(x => x.ww.rr.r.AnTime),
                    AnVariant = (byte)0,
                    AnWorkId = 0,

                    AcNote = string.Empty



                })
                ;



            // Union keeps set semantics, so a direct row and a move row with equal values in every
            // column collapse into one; both projections fill the same columns in the same order,
            // which lets the two queries combine.
            res = res.Union(filter);

            // Both projections set AnQid to 0, so this sort gives no fixed order among the
            // returned rows.
            return res.OrderByDescending(x => x.AnQid);



        }
    }

} // end of the namespace LanreVex.WebApiDomain.Managers
