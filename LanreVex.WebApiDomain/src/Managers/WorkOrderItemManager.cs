/*
 * Serves work order items from the EF Core context supplied to the base manager: it builds
 * filtered queries of items, booked work and issued material, marks operations finished, and
 * stores one custom data template per work order key. The query methods return IQueryable without
 * running it, so callers can add sorting and paging before the database is hit. Bulk writes use
 * ExecuteUpdate and ExecuteDelete, which run at once and skip the change tracker. Template saving
 * instead goes through tracked Add or Update and SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Manufacturing;
using System;
using System.Linq.Dynamic.Core;
using System.Linq;

using DOM = LanreVex.WebApi.Contracts;


namespace LanreVex.WebApiDomain.Managers
{
    public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        readonly IWorkOrderManager _workOrderManager;
        readonly IThfSetResursManager _setResursManager;
        readonly IWorkOrderItemResourceManager _workOrderItemResourceManager;

        /// <summary>
        /// The three managers are set once here and kept in read-only fields.
        /// </summary>
        public WorkOrderItemManager(
            PantheonDbContext context,
            IWorkOrderManager workOrderManager,
            IThfSetResursManager setResursManager,
            IWorkOrderItemResourceManager workOrderItemResourceManager) : base(context)
        { 
            _workOrderManager = workOrderManager;
            _setResursManager = setResursManager;
            _workOrderItemResourceManager = workOrderItemResourceManager;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IWorkOrderItemManager reference.
        /// </summary>
        IQueryable<THfWoexItem> IWorkOrderItemManager.GetWorkOrderItems(WorkOrderListRequest data)
        {
            // Only items whose ident type is one of these codes and whose ident is active ("T")
            // are returned, ordered by AnNo.
            var materialTypes = new[] { "B", "M", "P", "K", "C", "A", "G", "E" };
            // The Include calls load the ident, its type and the key record with each item, so
            // callers can read them without further queries.
            var query = DbEntitySet
                .Include(x => x.AcIdentNavigation)
                    .ThenInclude(x => x.TypeNavigation)
                .Include(x => x.AcKeyNavigation)
                .Where(x => x.AcKey == data.Key)
                .Where(x => materialTypes.Contains(x.AcIdentNavigation.TypeNavigation.AcType))
                .Where(x => x.AcIdentNavigation.AcActive == "T")
                .OrderBy(x => x.AnNo);
            return query;
        }

        IQueryable<THfWoexItemWork> IWorkOrderItemManager.GetWorkOrderItemWork(WorkOrderListRequest data)
        {
            // Work booked on one operation of the work order, for the requested resource when one
            // is given; the caller sorts and pages it.
            int.TryParse(data.No, out var no);
            // When data.No is not a valid integer, TryParse leaves no at 0, so only rows with AnNo
            // 0 match. ResursID is trimmed before comparing, so " R1 " matches "R1".
            return Context.THfWoexItemWorks
                .Where(x => x.AcKey == data.Key && x.AnNo == no)
                .Where(x => string.IsNullOrEmpty(data.ResursID) || x.AcResursId == data.ResursID.Trim());
        }

        public GenericResponse SetOperationFinished(PaWoExRegOper data, int userId)
        {
            // The response starts as successful, and only a caught exception turns it into a
            // failure carrying the message.
            var result = new GenericResponse { Success = true, Errors = [] };
            // The update runs straight away without SaveChanges. If there are no unfinished rows,
            // zero rows change and the result is still Success.
            try
            {
                // Every unfinished registration of the operation is marked finished ("T").
                Context.THfWoexRegOpers
                    .Where(x => x.AcKey == data.AcKey && x.AnNo == data.AnNo && x.AcFinished == "F")
                    .ExecuteUpdate(x => x.SetProperty(p => p.AcFinished, "T")
                        .SetProperty(p => p.AnUserChg, userId)
                        .SetProperty(p => p.AdTimeChg, DateTime.Now));
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Errors.Add(ex.Message);
            }
            return result;
        }

        public TWtWoExItemsCustomDataTemplate GetWoExItemsCustomDataTemplate(string key)
        {
            // Null when the work order has no template.
            return Context.TWtWoExItemsCustomDataTemplate.AsNoTracking().FirstOrDefault(x => x.AcKey == key);
        }

        public bool SaveWoExItemsCustomDataTemplate(TWtWoExItemsCustomDataTemplate model)
        {
            // A template with no id is new; otherwise the stored one is replaced.
            if (model.AnQid == 0)
            {
                model.AdTimeIns = DateTime.Now;
                Context.TWtWoExItemsCustomDataTemplate.Add(model);
            }
            else
            {
                // Update marks every property as modified, so the model must carry all stored
                // values, AdTimeIns included, or they are overwritten.
                model.AdTimeChg = DateTime.Now;
                Context.TWtWoExItemsCustomDataTemplate.Update(model);
            }
            // Returns true when at least one row was written.
            return Context.SaveChanges() > 0;
        }

        public GenericResponse DeleteWoExItemsCustomDataTemplate(int QId)
        {
            var result = new GenericResponse { Success = true, Errors = [] };
            try
            {
                // The delete runs immediately. A QId that matches no row still reports success.
                Context.TWtWoExItemsCustomDataTemplate.Where(x => x.AnQid == QId).ExecuteDelete();
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Errors.Add(ex.Message);
            }
            return result;
        }

        public IQueryable<TWtWoExItemsCustomData> GetWoExItemsCustomData(int woExItemQid, int? moveItemQid = null)
        {
            // With moveItemQid null, every custom data row of the item is returned; otherwise only
            // that move item's rows are returned.
            return Context.TWtWoExItemsCustomData
                .AsNoTracking()
                .Where(x => x.AnWoExItemQid == woExItemQid)
                .Where(x => !moveItemQid.HasValue || x.AnMoveItemQid == moveItemQid);
        }

        public IQueryable<PaLinkWoExItemMoveItem> GetLinkWoExItemMoveItem(PaWoExItem data)
        {
            // Material issued to the item through "PP" links, newest move first. Custom data is a
            // left join, so MoveItemQId is null when a move item has none.
            return
                from pp in Context.THeMoveItem
                join pg in Context.THeMove on pp.AcKey equals pg.AcKey
                from l in Context.THfLinkMoveItemWoexItems
                where l.AcType == "PP" && l.AnMoveItemQid == pp.AnQid && l.AnWoexItemQid == data.QId
                join c in Context.TWtWoExItemsCustomData on (int?)pp.AnQid equals c.AnMoveItemQid into cs
                from c in cs.DefaultIfEmpty()
                orderby pg.AdDate descending, l.AnQid descending
                select new PaLinkWoExItemMoveItem
                {
                    // Each move item is paired with its move header through AcKey. WOExItemQid can
                    // read .Value because the where clause has already matched it to data.QId. Qid
                    // is the link's own id, not the move item's.
                    Key = pp.AcKey,
                    KeyView = pg.AcKeyView,
                    No = pp.AnNo,
                    Ident = pp.AcIdent,
                    Name = pp.AcName,
                    Qty = pp.AnQty,
                    Um = pp.AcUm,
                    Note = pp.AcNote,
                    Date = pg.AdDate,
                    Warehouse = pg.AcIssuer,
                    MoveItemQId = c.AnMoveItemQid,
                    WOExItemQid = l.AnWoexItemQid.Value,
                    Qid = l.AnQid
                };
        }
    }
}
