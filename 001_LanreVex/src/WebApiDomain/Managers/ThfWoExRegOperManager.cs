/*
 * Reads and records shop-floor work registrations against work order items, which the rest of the
 * code keys by AcKey, AnNo and a resource ID. The read methods build Entity Framework queries over
 * the registration set and its related item, ident, resource and work rows. The write methods
 * share the EF context's underlying connection and run stored procedures and composed SQL batches
 * on it in a fixed order. ConfirmOperWork is the longest path: it creates session temp tables,
 * saves the operation, prepares export rows, then hands off either to the work order manager
 * (receipt) or to the work order item manager (work confirmation). String values placed into
 * composed SQL go through SqlText first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data.SqlClient;
using Microsoft.EntityFrameworkCore.Storage;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// DbEntitySet and Context come from the base class; DbEntitySet is the registration set typed
    /// by the generic argument.
    /// </summary>
    public class ThfWoExRegOperManager : GDPRManager<THfWoexRegOper>, IThfWoExRegOperManager
    {
        /// <summary>
        /// Used only by ConfirmOperWork, for the non-MF work confirmation.
        /// </summary>
        private readonly IWorkOrderItemManager _workOrderItemManager;
        /// <summary>
        /// Used only by ConfirmOperWork when an MF operation also asks for a receipt.
        /// </summary>
        private readonly IWorkOrderManager _workOrderManager;

        public ThfWoExRegOperManager(PantheonDbContext context,
                                     IWorkOrderItemManager workOrderItemManager,
                                     IWorkOrderManager workOrderManager) : base(context)
        {
            _workOrderItemManager = workOrderItemManager;
            _workOrderManager = workOrderManager;
        }

        /// <summary>
        /// Builds the filtered query and returns it without executing it here. Each optional filter
        /// is skipped when its request value is empty, so an empty request yields every row whose
        /// AcFinished is "F".
        /// </summary>
        PagedResult<THfWoexRegOper> IThfWoExRegOperManager.GetWoExRegOperItems(WorkOrderListRequest data)
        {
            var No = 0;

            // TryParse leaves No at 0 for a null or non-numeric value, and 0 disables the number
            // filter below. "12" filters AnNo == 12, while "" or "abc" match every number.
            Int32.TryParse(data.No, out No);

            // Replaces a null KeyList on the caller's request object so the Count and Contains
            // calls in the query have a list to work on.
            if (data.KeyList == null)
            {
                data.KeyList = new List<string>();
            }

            var model = DbEntitySet.Include(c => c.THfWoexItem)
                .ThenInclude(c => c.AcKeyNavigation)
                .ThenInclude(c => c.AcIdentNavigation)
                .Include(c => c.THfWoexItem)
                .ThenInclude(c => c.THfWoexItemResources)
                .Include(c => c.THfWoexItem)
                .ThenInclude(c => c.THfWoexItemWorks)
                .Where(x => string.IsNullOrEmpty(data.Key) || x.AcKey == data.Key)
                .Where(x => No == 0 || x.AnNo == No)
                .Where(x => string.IsNullOrEmpty(data.ResursID) || x.AcResursId == data.ResursID)
                .Where(x => string.IsNullOrEmpty(data.Worker) || x.AcWorker == data.Worker || x.AcParentWorker == data.Worker)
                .Where(x => data.KeyList.Count == 0 || data.KeyList.Contains(x.AcKey))
                .Where(x => x.AcFinished == "F");

            var res = new PagedResult<THfWoexRegOper>()
            {
                Items = model
            };

            return res;
        }

        /// <summary>
        /// Unlike GetWoExRegOperItems, every filter is mandatory here. int.Parse rejects a null or
        /// non-numeric No instead of treating it as no filter. Newest rows come first by AnQid.
        /// </summary>
        PagedResult<THfWoexRegOperExp> IThfWoExRegOperManager.GetWoExRegOperExpItems(WorkOrderListRequest data)
        {
            var model = Context.ThfWOExRegOperExp
                .Where(x => x.AcKey == data.Key)
                .Where(x => x.AnNo == int.Parse(data.No))
                .Where(x => x.AcResursId == data.ResursID)
                .OrderByDescending(x => x.AnQid);

            var res = new PagedResult<THfWoexRegOperExp>()
            {
                Items = model
            };

            return res;
        }

        /// <summary>
        /// Returns the latest open registration (highest AdEventTime) for the key, number, worker
        /// and resource. If there is none, it builds a new, unsaved registration from the work
        /// order item so the caller gets a ready-to-fill row. It returns null only when the item
        /// itself does not exist.
        /// </summary>
        THfWoexRegOper IThfWoExRegOperManager.GetWoExRegOperActiveItem(WorkOrderListRequest data)
        {
            var item = DbEntitySet.Include(c => c.THfWoexItem)
                         .ThenInclude(c => c.AcKeyNavigation)
                         .ThenInclude(c => c.AcIdentNavigation)
                         .Include(c => c.THfWoexItem)
                         .ThenInclude(c => c.THfWoexItemResources)
                         .Include(c => c.THfWoexItem)
                         .ThenInclude(c => c.THfWoexItemWorks)
                         .Where(x => x.AcKey == data.Key)
                         .Where(x => x.AnNo == int.Parse(data.No))
                         .Where(x => x.AcWorker == data.Worker || x.AcParentWorker == data.Worker)
                         .Where(x => x.AcResursId == data.ResursID)
                         .Where(x => x.AcFinished == "F")
                         .OrderByDescending(o => o.AdEventTime)
                         .FirstOrDefault();

            if (item == null)
            {
                string atkWorker = "";
                string atkParentWorker = "";

                // First() requires a daily plan row for CalendarID; a missing row throws instead
                // of falling through.
                if (data.DataFromDailyPlan) 
                {
                    var rowItem = Context.VHfDailyPlanItems
                        .Where(x => x.AnTaskQid == data.CalendarID)
                        .Select(x => new { AcWorker = x.AcWorker, AcSuperior = x.AcSuperior })
                        .First();

                    atkWorker = rowItem.AcWorker;
                    atkParentWorker = rowItem.AcSuperior;
                }

                // Reached when the request is not from the daily plan or the plan row had no
                // worker. The worker then becomes the comma-joined list of workers grouped under
                // data.Worker, and data.Worker becomes the parent. Group rows A, B, A give "A,B".
                if (string.IsNullOrEmpty(atkWorker))
                {
                    var dtkSpv = Context.ThrPrsnWorkerGroup
                        .Where(x=> x.acWorkerDest == data.Worker)
                        .Select(x=>x.acWorker);

                    // Distinct keeps a worker listed in several group rows from repeating in the
                    // joined string.
                    var lstSpv = dtkSpv.Distinct().ToList();

                    atkWorker = string.Join(',',lstSpv);
                    atkParentWorker = data.Worker;
                }

                // AcIdentNavigation is included so AcUm can fall back to the ident's unit below.
                var woexItem = Context.ThfWoExItem
                    .Include(c => c.AcKeyNavigation)
                    .ThenInclude(c => c.AcIdentNavigation)
                    .Include(c => c.AcIdentNavigation)
                    .Include(c => c.THfWoexItemResources)
                    .Include(c => c.THfWoexItemWorks)
                    .Where(x => x.AcKey == data.Key)
                    .Where(x => x.AnNo == int.Parse(data.No))
                    .FirstOrDefault();

                if (woexItem == null)
                {
                    return null;
                }

                item = new THfWoexRegOper()
                {
                    AcKey = woexItem.AcKey,
                    AcKeyView = woexItem.AcKeyView,
                    AnNo = woexItem.AnNo,
                    AcIdent = woexItem.AcIdent,
                    AcDescr = woexItem.AcDescr,
                    AcUm = string.IsNullOrEmpty(woexItem.AcUm) ? woexItem.AcIdentNavigation.AcUm : woexItem.AcUm,
                    AcResursId = data.ResursID,
                    AcWorker = string.IsNullOrEmpty(atkWorker) ? data.Worker : atkWorker,
                    AcParentWorker = data.DataFromDailyPlan ? atkParentWorker : data.Worker,
                    AcFinished = "F",
                    THfWoexItem = woexItem,
                };
            }

            return (item);
        }

        /// <summary>
        /// Commits a work event through pHF_WorkRegCommitWork and, for event types OP and OE,
        /// follows it with pHF_WOExRegOperSetTime on the same command. Any database error is
        /// returned as Success false with the exception message rather than thrown. The response
        /// Ident carries the event caption, not an item ident.
        /// </summary>
        public WorkOrderReceiveDataResponse CreateWorkOperEvent(PaWoExRegOper data, int userId)
        {
            WorkOrderReceiveDataResponse res = new WorkOrderReceiveDataResponse();
            res.Success = true;
            res.Ident = data.EventTypeCaption;

            // This is the context's own connection. It is opened here when needed and not closed,
            // so it stays with the context.
            var conn = Context.Database.GetDbConnection();

            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pHF_WorkRegCommitWork";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Clear();

                command.Parameters.Add(new SqlParameter("@p_cWorker", data.Worker));
                // Null strings are sent as empty strings for ParentWorker, UM, ResursID and Shift;
                // the other values are passed as given.
                command.Parameters.Add(new SqlParameter("@p_cParentWorker", data.ParentWorker == null ? string.Empty : data.ParentWorker));
                command.Parameters.Add(new SqlParameter("@p_cEventType", data.EventType));
                command.Parameters.Add(new SqlParameter("@p_cWOKey", data.AcKey));
                command.Parameters.Add(new SqlParameter("@p_nWONo", data.AnNo));
                command.Parameters.Add(new SqlParameter("@p_cIdent", data.Ident));
                command.Parameters.Add(new SqlParameter("@p_cDescr", data.Descr));
                command.Parameters.Add(new SqlParameter("@p_cUM", data.UM == null ? string.Empty : data.UM));
                command.Parameters.Add(new SqlParameter("@p_cResursID", data.ResursID == null ? string.Empty : data.ResursID));
                command.Parameters.Add(new SqlParameter("@p_nPriority", data.Priority));
                command.Parameters.Add(new SqlParameter("@p_nCalendarQId", data.CalendarQId));
                command.Parameters.Add(new SqlParameter("@p_cShift", data.Shift == null ? string.Empty : data.Shift));
                command.Parameters.Add(new SqlParameter("@p_nUserID", userId));

                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    res.Success = false;
                    res.Error = ex.Message;

                    return res;
                }

                // Runs only after the commit succeeded, because a failure returns above.
                if (data.EventType == "OP" || data.EventType == "OE")
                {
                    command.CommandText = "pHF_WOExRegOperSetTime";
                    command.CommandType = CommandType.StoredProcedure;

                    // The command object is reused, so the commit parameters must be cleared
                    // before the second procedure's parameters are added.
                    command.Parameters.Clear();

                    command.Parameters.Add(new SqlParameter("@cWorker", data.Worker));
                    command.Parameters.Add(new SqlParameter("@cWOKey", data.AcKey));
                    command.Parameters.Add(new SqlParameter("@nWONo", data.AnNo));
                    command.Parameters.Add(new SqlParameter("@cResursID", data.ResursID));
                    // The fixed numeric arguments are passed as strings "0" and left for the
                    // server to convert.
                    command.Parameters.Add(new SqlParameter("@bCheck", 1));
                    command.Parameters.Add(new SqlParameter("@nTimeOut", "0"));
                    command.Parameters.Add(new SqlParameter("@nMaxHourPerShift", "0"));
                    command.Parameters.Add(new SqlParameter("@cStatus", "0"));

                    if (command.Connection.State != System.Data.ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        res.Success = false;
                        res.Error = ex.Message;

                        return res;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Confirms the work done on an operation in several steps on one connection: create temp
        /// tables, save the operation, prepare export rows into a temp table, then hand off by
        /// production type. The first failing step returns Success false with its message; later
        /// steps do not run.
        /// </summary>
        public WorkOrderItemCreateResponse ConfirmOperWork(PaWoExRegOper data, int userId)
        {
            WorkOrderItemCreateResponse res = new WorkOrderItemCreateResponse();
            res.Success = true;

            var conn = Context.Database.GetDbConnection();

            // GetScript fetches, per table name, the creation script for a session temp table. The
            // procedures below read and write these temp tables, so they must exist on this same
            // connection first.
            List<string> tmpTables = new List<string>{
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOExRegOperExp"),
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOExOper"),
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOExMate"),
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOExError"),
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOExProd"),
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOExProdNeg"),
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOList"),
                conn.GetScript("ppa_temp_tables_create_text", "lHF_WOProtocol")
            };

            tmpTables.ForEach(x =>
            {
                // Newlines and tabs are stripped before each script is run.
                var script = (x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty));
                conn.ExecuteSqlQueryScript(script);
            });

            // Clears the export staging table so pHF_WoExRegOperExpPrep fills it only with rows
            // for this call.
            var tempScriptTruncate = $"TRUNCATE TABLE #lHF_WOExRegOperExp";
            conn.ExecuteSqlQueryScript(tempScriptTruncate);

            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pHF_WorkRegCmlpWrkSaveOper";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Clear();


                command.Parameters.Add(new SqlParameter("@cWorker", data.Worker));
                command.Parameters.Add(new SqlParameter("@cWOKey", data.AcKey));
                command.Parameters.Add(new SqlParameter("@nWONo", data.AnNo));
                command.Parameters.Add(new SqlParameter("@nGoodPcs", data.GoodPcs));
                command.Parameters.Add(new SqlParameter("@nScrapPcs", data.ScrapPcs));
                command.Parameters.Add(new SqlParameter("@nRepairQty", data.RepairQty));
                command.Parameters.Add(new SqlParameter("@nHoldUp", data.HoldUps));
                command.Parameters.Add(new SqlParameter("@cET", string.Empty));
                command.Parameters.Add(new SqlParameter("@cWorkTimeType", "0"));
                command.Parameters.Add(new SqlParameter("@nRatifyTime", "0"));
                command.Parameters.Add(new SqlParameter("@nRatifyPcs", "0"));
                command.Parameters.Add(new SqlParameter("@nTn", "0"));
                command.Parameters.Add(new SqlParameter("@nTpf", "0"));
                command.Parameters.Add(new SqlParameter("@vcNote", string.IsNullOrEmpty(data.Note) ? string.Empty : data.Note));
                // The date sent is today's date at midnight, not data.Date.
                command.Parameters.Add(new SqlParameter("@dtDate", DateTime.Now.Date));
                command.Parameters.Add(new SqlParameter("@siUser", userId));
            
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    res.Success = false;
                    res.Error = ex.Message;
                    return res;
                }

                // SQL condition text handed to the prepare procedure as @cParFilter and reused in
                // the export update below, so both select the same not-yet-exported rows.
                // ResursID.Trim() requires a non-null ResursID.
                string parFilter = " AND W.acWorker =  '" + SqlText(data.Worker) + "'  AND W.acResursID = '" + SqlText(data.ResursID.Trim()) + "'  AND W.acIdent = '" + SqlText(data.Ident) + "'  AND W.acKey = '" + SqlText(data.AcKey) + "'  AND W.anNo = " + data.AnNo.ToString() + " AND W.acExported = 'F'";

                command.CommandText = "pHF_WoExRegOperExpPrep";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Clear();

                // The procedure receives the temp table name and writes its prepared rows there.
                command.Parameters.Add(new SqlParameter("@cParTable", "#lHF_WOExRegOperExp"));
                command.Parameters.Add(new SqlParameter("@cParFilter", parFilter));
                command.Parameters.Add(new SqlParameter("@cFilterHoldUp", string.Empty));
                command.Parameters.Add(new SqlParameter("@cFilterScrap", string.Empty));
                command.Parameters.Add(new SqlParameter("@cFilterDP", string.Empty));


                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    res.Success = false;
                    res.Error = ex.Message;
                    return res;
                }

                // "MF" operations transfer through pHF_WorkTransferDataTransfer, which takes no
                // parameters and works from the temp tables prepared above. Any other type is
                // confirmed through the work order item manager.
                if (data.ProdType == "MF")
                {
                    command.CommandText = "pHF_WorkTransferDataTransfer";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Clear();

                    if (command.Connection.State != System.Data.ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        res.Success = false;
                        res.Error = ex.Message;
                        return res;
                    }

                    if (data.Finished == "Y")
                    {
                        // The returned response is not checked, so a failed finish does not change
                        // res.
                        FinishOperation(data);
                    }

                    // The receipt takes its department, cost driver, document type and ident from
                    // the work order header found by AcKey; quantities and date come from the
                    // request.
                    if (data.ConfirmReceive == "1")
                    {
                        var woRow = _workOrderManager.GetWorkOrderByAcKey(data.AcKey);

                        PaWoEx inData = new PaWoEx
                        {
                            AcKey = woRow.AcKey,
                            Date = data.Date,
                            Ident = woRow.AcIdent,
                            ProducedQty = data.GoodPcs,
                            ScrapQty = data.ScrapPcs,
                            RepairQty = (double)data.RepairQty,
                            WasteQty = data.WastePcs,
                            Dept = woRow.AcDept,
                            CostDrv = woRow.AcCostDrv,
                            DocType = woRow.AcDocType,
                            ReceiveFinished = data.Finished
                        };

                        // A failed receipt replaces the success result with its own error.
                        var resReceive = _workOrderManager.CreateReceive(inData, userId);
                        if (!resReceive.Success)
                        {
                            res.Success = resReceive.Success;
                            res.Error = resReceive.Error;
                            return res;
                        }
                    }

                }
                else
                {
                    PaWoExItemWork inData = new PaWoExItemWork()
                    {
                        AcKey = data.AcKey,
                        AnNo = data.AnNo,
                        BeginTime = data.BeginTime,
                        Date = data.Date,
                        Ident = data.Ident,
                        Qty = data.GoodPcs,
                        WastePcs = data.WastePcs,
                        Time = (double)data.UsedTime,
                        Worker = data.Worker,
                        ResursID = data.ResursID.Trim(),
                        Finished = data.Finished,
                        ConfirmReceive = data.ConfirmReceive
                    };

                    // res is replaced by the item manager's response, so its Success and Error are
                    // what the caller sees.
                    res = _workOrderItemManager.ConfimWorkSE(inData, userId);

                    // On success the prepared rows matching parFilter are flagged acExported 'T',
                    // so a later call's filter, which requires 'F', no longer picks them up.
                    if (res.Success)
                    {
                        var tempScriptUpdate = $"UPDATE W SET W.acExported = 'T'  FROM dbo.tHF_WOExRegOperExp AS W  WHERE 1 = 1 " + parFilter;

                        try
                        {
                            conn.ExecuteSqlQueryScript(tempScriptUpdate);
                        }
                        catch (Exception ex)
                        {
                            res.Success = false;
                            res.Error = ex.Message;
                            return res;
                        }
                    }
                }

            }

            return res;
        }

        /// <summary>
        /// Deletes every open registration ('F') for the worker, resource, key and number. No
        /// matching rows is still reported as success.
        /// </summary>
        public WorkOrderItemCreateResponse DeleteOperWork(PaWoExRegOper data, int userId)
        {
            WorkOrderItemCreateResponse res = new WorkOrderItemCreateResponse();
            res.Success = true;

            var conn = Context.Database.GetDbConnection();

            var tempScriptUpdate = $"DELETE FROM dbo.tHF_WOExRegOper  WHERE acWorker =  '" + SqlText(data.Worker) + "'  AND acResursID = '" + SqlText(data.ResursID.Trim()) + "'  AND acKey = '" + SqlText(data.AcKey) + "'  AND anNo = " + data.AnNo.ToString() + " AND acFinished = 'F'";

            try
            {
                conn.ExecuteSqlQueryScript(tempScriptUpdate);
            }
            catch (Exception ex)
            {
                res.Success = false;
                res.Error = ex.Message;
                return res;
            }

            return res;

        }

        /// <summary>
        /// Runs one batch of two statements. The first sets acIssueFinished 'Y' on the item's
        /// resource rows for this resource. The second marks the whole item 'Y' only if the view
        /// shows no resource of that key and number still at 'N'. Example: an item with resources
        /// R1 and R2, where R2 is already 'Y'; finishing R1 leaves zero 'N' rows, so the item is
        /// marked too.
        /// </summary>
        public WorkOrderItemCreateResponse FinishOperation(PaWoExRegOper data)
        {
            WorkOrderItemCreateResponse res = new WorkOrderItemCreateResponse();
            res.Success = true;
            var conn = Context.Database.GetDbConnection();

            var tempScriptUpdate = $"UPDATE wr SET acIssueFinished = 'Y' FROM dbo.tHF_WOExItemResources wr JOIN dbo.tHF_WOExItem wi on wi.anQId = wr.anWOExItemQId WHERE acKey = '" + SqlText(data.AcKey) + "'  AND anNo = " + data.AnNo.ToString() + " AND acResursID = '" + SqlText(data.ResursID.Trim()) + "'  if (select count(*) from dbo.vHF_PrstWOOperResources where acKey = '" + SqlText(data.AcKey) + "'  and anNo = " + data.AnNo.ToString() + " and acIssueFinished = 'N') = 0  update dbo.tHF_WOExItem set acIssueFinished = 'Y' WHERE acKey = '" + SqlText(data.AcKey) + "'  AND anNo = " + data.AnNo.ToString();

            try
            {
                conn.ExecuteSqlQueryScript(tempScriptUpdate);
            }
            catch (Exception ex)
            {
                res.Success = false;
                res.Error = ex.Message;
                return res;
            }

            return res;

        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal: O'Neil becomes
        /// O''Neil. Null stays null, and concatenating null into the SQL text adds nothing, giving
        /// ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
