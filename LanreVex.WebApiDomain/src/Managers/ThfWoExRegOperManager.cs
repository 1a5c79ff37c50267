/*
 * Serves work-order execution registration data. It lists open registration entries merged with
 * not-yet-exported export entries, saves and deletes export entries with their scrap and hold-up
 * rows, and passes confirmations and worker lookups to stored procedures. Each stored-procedure
 * path first asks StockProceduresHelper for a create script for a named set of temporary tables
 * and runs it on the context's connection. Only then does it call the procedure through SpCall on
 * the same context. Failures are handled differently per method: some return a response with
 * Success false, some rethrow or have no catch, and the worker lookup returns an empty list.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Dynamic.Core;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// The base class is given the registration entity type; Context and DbEntitySet used below are
    /// not declared here and come from it.
    /// </summary>
    public class ThfWoExRegOperManager : GDPRManager<THfWoexRegOper>, IThfWoExRegOperManager
    {
        public ThfWoExRegOperManager(PantheonDbContext context, IWorkOrderItemManager workOrderItemManager, IWorkOrderManager workOrderManager) : base(context)
        {
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through IThfWoExRegOperManager. Nothing
        /// runs in the database here: the caller receives a composed query, and every filter value,
        /// including anNo and KeyList, is captured into it and read when the query is enumerated.
        /// An empty filter is switched off, so a request with no Key, No, ResursID, Worker or
        /// KeyList returns all open and all unexported entries. The Worker filter matches either
        /// the worker or the parent worker.
        /// </summary>
        IQueryable<PaWoExRegOper> IThfWoExRegOperManager.GetWoExRegOperItems(WorkOrderListRequest data)
        {
            // A missing or unparsable number leaves anNo at 0, and 0 means "do not filter by
            // number".
            int anNo = 0;
            int.TryParse(data.No, out anNo);
            // The key list is replaced with an empty list here because the query filters call
            // Count and Contains on it. An empty list means "any key".
            if (data.KeyList == null)
            {
                // The assignment changes the caller's request object, which afterwards holds the
                // empty list instead of null.
                data.KeyList = new List<string>();
            }
            // Open entries (AcFinished "F") and not-yet-exported entries (AcExported "F") are
            // merged with a set Union, so a row that is identical in every projected field in both
            // tables appears once. Export rows carry the fixed event type "OE" and their insert
            // time as event time.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(data.Key) || x.AcKey == data.Key)
                .Where(x => anNo == 0 || x.AnNo == anNo)
                .Where(x => string.IsNullOrEmpty(data.ResursID) || x.AcResursId == data.ResursID)
                .Where(x => string.IsNullOrEmpty(data.Worker) || x.AcWorker == data.Worker || x.AcParentWorker == data.Worker)
                .Where(x => data.KeyList.Count == 0 || data.KeyList.Contains(x.AcKey))
                .Where(x => x.AcFinished == "F")
                .Select(x => new PaWoExRegOper
                {
                    AcKey = x.AcKey,
                    AnNo = x.AnNo,
                    KeyView = x.AcKeyView,
                    Ident = x.AcIdent,
                    Worker = x.AcWorker,
                    ParentWorker = x.AcParentWorker,
                    Finished = x.AcFinished,
                    UM = x.AcUm,
                    ResursID = x.AcResursId,
                    Shift = x.AcShift,
                    EventTime = x.AdEventTime,
                    EventType = x.AcEventType,
                    CalendarQId = x.AnCalendarQid.HasValue ? (int)x.AnCalendarQid.Value : 0,
                    Priority = x.AnPriority,
                    QId = x.AnQid,
                    Descr = x.AcDescr
                })
                .Union(Context.THfWoexRegOperExps
                    .Where(x => string.IsNullOrEmpty(data.Key) || x.AcKey == data.Key)
                    .Where(x => anNo == 0 || x.AnNo == anNo)
                    .Where(x => string.IsNullOrEmpty(data.ResursID) || x.AcResursId == data.ResursID)
                    .Where(x => string.IsNullOrEmpty(data.Worker) || x.AcWorker == data.Worker || x.AcParentWorker == data.Worker)
                    .Where(x => data.KeyList.Count == 0 || data.KeyList.Contains(x.AcKey))
                    .Where(x => x.AcExported == "F")
                    .Select(x => new PaWoExRegOper
                    {
                        AcKey = x.AcKey,
                        AnNo = x.AnNo,
                        KeyView = x.AcKeyView,
                        Ident = x.AcIdent,
                        Worker = x.AcWorker,
                        ParentWorker = x.AcParentWorker,
                        Finished = x.AcExported,
                        UM = x.AcUm,
                        ResursID = x.AcResursId,
                        Shift = x.AcShift,
                        EventTime = x.AdTimeIns.Value,
                        EventType = "OE",
                        CalendarQId = x.AnCalendarQid.HasValue ? (int)x.AnCalendarQid.Value : 0,
                        Priority = x.AnPriority,
                        QId = x.AnQid,
                        Descr = x.AcDescr
                    })
                );
        }

        /// <summary>
        /// Runs the export-transfer procedure for one entry and reports its outcome. Any exception,
        /// whether from creating the temporary tables or from the procedure, is caught and returned
        /// as Success false with the exception message; nothing is rethrown.
        /// </summary>
        public WorkOrderItemCreateResponse ConfirmWoExRegOperExpTransfer(PaWoExRegOper data, int userId)
        {
            var result = new WorkOrderItemCreateResponse { Success = true };

            try
            {
                // The connection belongs to the EF context and is not disposed here.
                var dbConnection = Context.Database.GetDbConnection();
                // The procedure writes into these temporary tables, so they must exist on the same
                // connection before the call. Line breaks and tabs are stripped from the generated
                // script before it is executed.
                var createText = StockProceduresHelper.GetScript(dbConnection, "ppa_temp_tables_create_text", "lhf_WOExOper;lHF_WOExRegOperExp;lHF_WOExOperWorkHoldUp;lHF_WOExOperWorkScrap;lHF_WOExError;lHF_WOExtSideProducts;lHF_WOExProd;lHF_WOExMate;lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOList");
                createText = createText.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

                StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, createText);

                // Two values are converted on the way in. A CalendarQId of 0 is sent as null, so
                // 17 goes through as 17 but 0 becomes a database null. @p_bFinishOperation is true
                // only when Finished is exactly "Y"; an entry read through GetWoExRegOperItems
                // carries "F" there, so passing it on unchanged sends false.
                var response = SpCall.WithContext(Context)
                    .WithParameter("@p_cWorker", data.Worker)
                    .WithParameter("@p_cWOKey", data.AcKey)
                    .WithParameter("@p_nWONo", data.AnNo)
                    .WithParameter("@p_nQId", data.QId)
                    .WithParameter("@p_cIdent", data.Ident)
                    .WithParameter("@p_cResursID", data.ResursID)
                    .WithParameter("@p_nGoodPcs", data.GoodPcs)
                    .WithParameter("@p_nScrapPcs", data.ScrapPcs)
                    .WithParameter("@p_nRepairQty", data.RepairQty)
                    .WithParameter("@p_nHoldUpQty", data.HoldUps)
                    .WithParameter("@p_nWasteQty", data.WastePcs)
                    .WithParameter("@p_cNote", data.Note)
                    .WithParameter("@p_nUserID", userId)
                    .WithParameter("@p_nCalendarQid", data.CalendarQId == 0 ? null : data.CalendarQId)
                    .WithParameter("@p_dDate", data.Date)
                    .WithParameter("@p_bFinishOperation", data.Finished == "Y")
                    .WithParameter("@p_bConfirmReceiving", data.ConfirmReceiving)
                    .WithParameter("@p_cMaterialsJSON", data.MaterialsData)
                    .WithParameter("@p_bConfirmMaterials", data.ConfirmMaterials)
                    .WithSpName("pRW_WoExRegOperExpTransfer")
                    .Execute<SpExecResult>();

                // Success is taken from the first result row, where status "F" counts as success.
                // An empty result leaves Success true with no error.
                if (response.IsNonEmpty())
                {
                    result.Success = response.FirstOrDefault().Status == "F";
                    // The error text is copied even when the status means success, so a message
                    // can accompany Success true.
                    result.Error = response.FirstOrDefault().Error;
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Error = ex.Message;

                return result;
            }

            return result;
        }

        /// <summary>
        /// Sends a whole operation's prepared data to pRW_WOOperationsPrepWrite. Operations, scrap
        /// and repair, hold-ups and materials each arrive as one string parameter, and the three
        /// confirm flags are passed as given. Unlike the transfer, no worker or calendar value is
        /// sent.
        /// </summary>
        public WorkOrderItemCreateResponse ConfirmWoExOperation(PaWoExRegOper data, int userId)
        {
            var result = new WorkOrderItemCreateResponse { Success = true };

            try
            {
                var dbConnection = Context.Database.GetDbConnection();
                // This call needs more temporary tables than the export transfer, including the
                // work, cost, cooperation and negative-production tables.
                var createText = StockProceduresHelper.GetScript(dbConnection, "ppa_temp_tables_create_text", "lHF_WOExOperTemp;lhf_WOExOper;lHF_WOExRegOperExp;lHF_WOExOperWorkHoldUp;lHF_WOExOperWorkScrap;lHF_WOExError;lHF_WOExtSideProducts;lHF_WOExOperWorkTemp;lHF_WOExCostsTemp;lHF_WOExCoopTemp;lHF_WOExProd;lHF_WOExProdNeg;lHF_WOExMate;lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOList");
                createText = createText.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

                StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, createText);

                var response = SpCall.WithContext(Context)
                    .WithParameter("@p_cWOKey", data.AcKey)
                    .WithParameter("@p_dDate", data.Date)
                    .WithParameter("@p_cOperationsData", data.OperationData)
                    .WithParameter("@p_cScrapRepairData", data.ScrapRepairData)
                    .WithParameter("@p_cHoldUpsData", data.HoldUpData)
                    .WithParameter("@p_cMaterialsData", data.MaterialsData)
                    .WithParameter("@p_bConfirmWork", data.ConfirmWork)
                    .WithParameter("@p_bConfirmMaterials", data.ConfirmMaterials)
                    .WithParameter("@p_bConfirmReceiving", data.ConfirmReceiving)
                    .WithSpName("pRW_WOOperationsPrepWrite")
                    .Execute<SpExecResult>();

                // Same outcome rule as the export transfer: status "F" in the first row means
                // success, an empty result keeps Success true, and any exception becomes Success
                // false with its message.
                if (response.IsNonEmpty())
                {
                    result.Success = response.FirstOrDefault().Status == "F";
                    result.Error = response.FirstOrDefault().Error;
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Error = ex.Message;

                return result;
            }

            return result;
        }

        /// <summary>
        /// Removes the still-open registration entries of one worker on one work order and
        /// resource, and reports any exception as Success false with its message. ResursID is
        /// trimmed before matching, and a null ResursID matches only an empty stored resource. So "
        /// R1 " matches "R1", but null never does. A delete that matches no rows still succeeds.
        /// </summary>
        public WorkOrderItemCreateResponse DeleteOperWork(PaWoExRegOper data, int userId)
        {
            var result = new WorkOrderItemCreateResponse { Success = true };

            try
            {
                // This runs as a single set-based delete in the database and does not load tracked
                // entities. Only unfinished entries of this worker, key, number and resource are
                // removed.
                Context.THfWoexRegOpers
                    .Where(r => r.AcWorker == data.Worker)
                    .Where(r => r.AcKey == data.AcKey)
                    .Where(r => r.AnNo == data.AnNo)
                    .Where(r => r.AcResursId == (data.ResursID != null ? data.ResursID.Trim() : string.Empty))
                    .Where(r => r.AcFinished == "F")
                    .ExecuteDelete();
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Error = ex.Message;

                return result;
            }
            return result;
        }

        /// <summary>
        /// Creates one export entry from the request and returns the saved entity. Every exception,
        /// including a failing save, reaches the caller because the catch rethrows it. The entry
        /// starts with AcExported "F", so it shows up in GetWoExRegOperItems until it is marked
        /// exported.
        /// </summary>
        public THfWoexRegOperExp SaveWOExRegOperExp(PaWoExRegOper data, int userId)
        {
            var result = new THfWoexRegOperExp();

            try
            {                
                // The new entry takes the next sub-number after the highest existing one for this
                // worker, key and number. With no rows yet, the first sub-number is 1. Two
                // concurrent saves can read the same maximum.
                int subNo = Context.THfWoexRegOperExps
                    .Where(x => x.AcWorker == data.Worker && x.AcKey == data.AcKey && x.AnNo == data.AnNo)
                    .Max(x => (int?)x.AnSubNo) ?? 0;

                // Worked example: with existing sub-numbers 1, 2 and 5 the maximum is 5 and the
                // new entry gets 6. Begin and end times come from the local clock: UsedTime 1.5
                // gives a begin time 90 minutes before the end time. DateTime.Now is read twice,
                // so the two values can differ by the time between the reads.
                result = new THfWoexRegOperExp
                {
                    AcWorker = data.Worker,
                    AcKey = data.AcKey,
                    AnNo = data.AnNo,
                    AnSubNo = subNo + 1,
                    AcIdent = data.Ident,
                    AcDescr = data.Descr,
                    AcUm = data.UM,
                    AcResursId = data.ResursID,
                    AnTime = data.UsedTime,
                    AdDate = data.Date,
                    AdBeginTime = DateTime.Now.AddHours((double)(-1 * data.UsedTime)),
                    AdEndTime = DateTime.Now,
                    AnGoodPcs = data.GoodPcs,
                    AnScrapPcs = data.ScrapPcs,
                    AnRepairQty = (double)data.RepairQty,
                    AnHoldUp = data.HoldUps,
                    AcNote = data.Note,
                    AcExported = "F",
                    AcParentWorker = data.ParentWorker,
                    AnPriority = data.Priority,
                    AcShift = data.Shift
                };

                Context.THfWoexRegOperExps.Add(result);
                // SaveChanges also writes any other change already tracked by the context.
                Context.SaveChanges();

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the worker temporary table, runs the worker procedure and converts each worker's
        /// icon. Any failure, from the script, the procedure or the image conversion, is swallowed
        /// and gives an empty list, so an error looks the same as having no workers.
        /// </summary>
        IEnumerable<WorkersListResponse> IThfWoExRegOperManager.GetWoExRegOperWorkers()
        {
            try
            {
                var dbConnection = Context.Database.GetDbConnection();
                // The worker procedure fills this temporary table, so it is created first on the
                // same connection.
                var createText = StockProceduresHelper.GetScript(dbConnection, "ppa_temp_tables_create_text", "lHF_WOExRegOperRegWrkr");
                createText = createText.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

                StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, createText);

                // ToList forces the procedure and the lazy icon conversion to run inside the try,
                // so their exceptions reach the catch below.
                var wokrers = SpCall.WithContext(Context)
                    .WithSpName("pRW_WorkRegCreateWorkerTables")
                    .Execute<WorkersListResponse>()
                    .Select(x =>
                    {
                        x.Icon = ImageHelper.GetOptimalSizeImage(x.IconByte);
                        // The raw bytes are dropped after conversion, so the response carries only
                        // the converted image.
                        x.IconByte = null;

                        return x;
                    }).ToList();

                return wokrers;
            }
            catch
            {
                return new List<WorkersListResponse>();
            }
        }

        SpWorkRegCommitWork IThfWoExRegOperManager.GetWoExRegOperAct(PaWoExRegOper data, int userId)
        {
            try
            {
                var dbConnection = Context.Database.GetDbConnection();
                // These temporary tables must exist before the commit-work procedure runs.
                var createText = StockProceduresHelper.GetScript(dbConnection, "ppa_temp_tables_create_text", "lHF_WOExRegOper;lHF_WOExRegOperAct;lHF_WOExRegOperAdd");
                createText = createText.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

                StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, createText);

                // Unlike the export transfer, CalendarQId is passed unchanged, so 0 is sent as 0
                // rather than null. The shift is always an empty string, regardless of data.Shift.
                var response = SpCall.WithContext(Context)
                     .WithParameter("@p_cWorker", data.Worker)
                     .WithParameter("@p_cEventType", data.EventType)
                     .WithParameter("@p_cWOKey", data.AcKey)
                     .WithParameter("@p_nWONo", data.AnNo)
                     .WithParameter("@p_cIdent", data.Ident)
                     .WithParameter("@p_cDescr", data.Descr)
                     .WithParameter("@p_cUM", data.UM)
                     .WithParameter("@p_cResursID", data.ResursID)
                     .WithParameter("@p_nGoodPcs", data.GoodPcs)
                     .WithParameter("@p_nScrapPcs", data.ScrapPcs)
                     .WithParameter("@p_nRepairQty", data.RepairQty)
                     .WithParameter("@p_nHoldUpQty", data.HoldUps)
                     .WithParameter("@p_nUserID", userId)
                     .WithParameter("@p_nCalendarQId", data.CalendarQId)
                     .WithParameter("@p_cShift", string.Empty)
                     .WithSpName("pRW_WorkRegCommitWork")
                     .Execute<SpWorkRegCommitWork>();

                // Returns null when the procedure produces no rows. An exception is passed on to
                // the caller.
                return response.FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the scrap rows of one exported work record, with the scrap definition and the
        /// parent export entry loaded.
        /// </summary>
        IQueryable<THfWoexRegOperExpScrap> IThfWoExRegOperManager.GetWoExRegOperExpScraps(int workID)
        {
            // The query is returned unexecuted; the includes take effect when the caller
            // enumerates it.
            return Context.THfWoexRegOperExpScrap
                .Include(x => x.THfSetScrap)
                .Include(x => x.THfWoexRegOperExp)
                .Where(x => x.AnWorkId == workID);
        }

        /// <summary>
        /// Returns the hold-up rows of one exported work record, with the hold-up definition and
        /// the parent export entry loaded.
        /// </summary>
        IQueryable<THfWoexRegOperExpHoldUp> IThfWoExRegOperManager.GetWoExRegOperExpHoldUps(int workID)
        {
            // Same shape as the scrap query, for hold-up rows.
            return Context.THfWoexRegOperExpHoldUp
                .Include(x => x.SetHoldUp)
                .Include(x => x.THfWoexRegOperExp)
                .Where(x => x.AnWorkId == workID);
        }

        /// <summary>
        /// Deletes every export entry whose AnQid equals data.QId in one set-based statement; the
        /// worker, key and number in the request are not used as filters. Errors go into the Errors
        /// list rather than a single Error string, and matching no rows still counts as success.
        /// </summary>
        public GenericResponse DeleteWOExRegOperExp(PaWoExRegOper data, int userId)
        {
            var result = new GenericResponse { Success = true, Errors = new List<string>() };

            try
            {
                Context.THfWoexRegOperExps.Where(r => r.AnQid == data.QId).ExecuteDelete();
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Errors.Add(ex.Message);
            }
            return result;
        }

        public THfWoexRegOperExpScrap SaveWoExRegOperScrap(THfWoexRegOperExpScrap data, int userId)
        {
            // AnQid 0 marks a new row, which is added. Any other value updates the row with that
            // key, and Update marks all of its properties as modified. The same instance that came
            // in is returned after SaveChanges. There is no catch, so a failing save reaches the
            // caller.
            if (data.AnQid == 0) Context.THfWoexRegOperExpScrap.Add(data); else Context.THfWoexRegOperExpScrap.Update(data);
            Context.SaveChanges();
            return data;
        }

        public WorkOrderItemCreateResponse DeleteWoExRegOperScrap(PaWoExRegOperExpScrap data, int userId)
        {
            // Deletes the scrap row whose AnQid equals the request's Qid.
            return DeleteWhere(Context.THfWoexRegOperExpScrap.Where(r => r.AnQid == data.Qid));
        }

        public THfWoexRegOperExpHoldUp SaveWoExRegOperHoldUp(THfWoexRegOperExpHoldUp data, int userId)
        {
            // Same add-or-update rule as the scrap save: AnQid 0 adds, any other value updates.
            if (data.AnQid == 0) Context.THfWoexRegOperExpHoldUp.Add(data); else Context.THfWoexRegOperExpHoldUp.Update(data);
            Context.SaveChanges();
            return data;
        }

        public WorkOrderItemCreateResponse DeleteWoExRegOperHoldUp(PaWoExRegOperExpHoldUp data, int userId)
        {
            return DeleteWhere(Context.THfWoexRegOperExpHoldUp.Where(r => r.AnQid == data.Qid));
        }

        /// <summary>
        /// Runs a set-based delete on the given query without loading entities and turns any
        /// exception into Success false with its message. The number of deleted rows is not
        /// examined, so deleting zero rows still reports success.
        /// </summary>
        private static WorkOrderItemCreateResponse DeleteWhere<T>(IQueryable<T> rows)
        {
            var result = new WorkOrderItemCreateResponse { Success = true };

            try
            {
                rows.ExecuteDelete();
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Error = ex.Message;
            }
            return result;
        }
    }
}
