/*
 * Serves the work-order positions of one work order key, both for reading and for confirming work.
 * The read methods build Entity Framework queries or run SQL resources and stored procedures
 * through SpCall, and wrap the rows in PagedResult. The four Confim methods post issued material,
 * semi-finished quantities and operation work. Each takes the single connection from the DbContext
 * and runs the same steps in order: create session '#' temp tables, fill them with a preparation
 * procedure, cut them down to the confirmed position and write the entered values, run posting
 * procedures, then read #lHF_WOExError. All these steps depend on the temp tables staying visible
 * on that same connection, so their order must be kept.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{

    /// <summary>
    /// Entity manager for THfWoexItem rows; DbEntitySet and Context used throughout come from the
    /// GDPRManager base, and both the queries and the raw SQL steps share that one context.
    /// </summary>
    public class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
    {
        /// <summary>
        /// Used only by ConfimWork, to load the work order header and create a receipt when the
        /// caller asks for a receive confirmation.
        /// </summary>
        private readonly IWorkOrderManager _workOrderManager;
        /// <summary>
        /// Used only by AddWorkOrderItem, to store the first resource row of a new position whose
        /// operation type is "D".
        /// </summary>
        private readonly IWorkOrderItemResourceManager _workOrderItemResourceManager;

        #region Constructors

        /// <summary>
        /// The context goes to the base class, which exposes it as Context and DbEntitySet; the two
        /// managers are kept for the confirmation and add flows.
        /// </summary>
        public WorkOrderItemManager(PantheonDbContext context, IWorkOrderManager workOrderManager, IWorkOrderItemResourceManager workOrderItemResourceManager)
            : base(context)
        {
            _workOrderManager = workOrderManager;
            _workOrderItemResourceManager = workOrderItemResourceManager;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Returns the material positions of work order data.Key, ordered by position number. Only
        /// items whose ident type code is one of the eight listed letters are kept. The whole list
        /// is materialized into Items, and no paging fields are filled.
        /// </summary>
        PagedResult<THfWoexItem> IWorkOrderItemManager.GetWorkOrderItems(WorkOrderListRequest data)
        {
            // Type codes that count as material here; Contains on this local array becomes an IN
            // list in SQL, so an item of any other type, such as "S", is left out.
            var materialTypes = new string[] { "B", "M", "P", "K", "C", "A", "G", "E" };
            var items = DbEntitySet
                .Include(x => x.AcIdentNavigation).ThenInclude(x => x.TypeNavigation)
                .Include(x => x.AcKeyNavigation)
                .Where(x => x.AcKey == data.Key)
                .Where(x => materialTypes.Contains(x.AcIdentNavigation.TypeNavigation.AcType))
                .OrderBy(x => x.AnNo);

            return new PagedResult<THfWoexItem>
            {
                Items = items.ToList()
            };
        }

        /// <summary>
        /// Flattens every matching operation into one WorkOrderOperation per resource row it owns.
        /// The result is still an IQueryable, so SQL runs only when the caller enumerates Items.
        /// </summary>
        PagedResult<WorkOrderOperation> IWorkOrderItemManager.GetWorkOrderOperation(WorkOrderListRequest data)
        {
            // Only the emptiness of ItemType matters, never its value. When it is set, only
            // positions of type S, U or H are kept; when it is empty, every type except S is kept.
            // Example: a "U" position passes in both cases, while an "S" position passes only when
            // ItemType is non-empty.
            var items = DbEntitySet
              .Include(x => x.AcKeyNavigation).ThenInclude(x => x.AcIdentNavigation).ThenInclude(x => x.TypeNavigation)
              .Include(x => x.THfWoexItemResources).ThenInclude(p => p.AcResurs)
              .Include(x => x.THfWoexItemResources).ThenInclude(p => p.AnPriorityNavigation)
              .Where(x => x.AcKey == data.Key && (!string.IsNullOrEmpty(data.ItemType) ? x.AcIdentNavigation.TypeNavigation.AcType.Equals("S") || x.AcIdentNavigation.TypeNavigation.AcType.Equals("U") || x.AcIdentNavigation.TypeNavigation.AcType.Equals("H") : !x.AcIdentNavigation.TypeNavigation.AcType.Equals("S")))
              .OrderBy(x => x.AnNo);

            // The selector is kept as an expression so that SelectMany stays on IQueryable and is
            // translated to a join; an operation with no resource rows yields no output row at
            // all.
            Expression<Func<THfWoexItem, IEnumerable<THfWoexItemResource>>> itemResources = x => x.THfWoexItemResources;
            // PlanTime is resource plan qty × work order plan qty × AnExecutionPerc / 100; for
            // example, 0.5 × 200 × 50 / 100 = 50. DoneTime uses the resource's done qty the same
            // way. PlanPcs is 200 × 50 / 100 = 100. DonePcs sums only work rows whose trimmed
            // resource id equals this resource's. The unit falls back to the ident's unit when the
            // position's is an empty string.
            var result = items.SelectMany(itemResources,
             (_items, itemRes) => new WorkOrderOperation
             {
                 ResursID = itemRes.AcResursId.Trim(),
                 ResourceName = itemRes.AcResurs.AcName,
                 ResourceQId = itemRes.AnQid,
                 Shift = itemRes.AnShift.ToString(),

                 Key = itemRes.AnWoExItem.AcKey,
                 KeyView = itemRes.AnWoExItem.AcKeyView,
                 WOKey = itemRes.AnWoExItem.AcKey,
                 WOKeyView = itemRes.AnWoExItem.AcKeyView,
                 QtySeries = (decimal)itemRes.AnWoExItem.AcKeyNavigation.AnQtySeries,
                 WOPlanQty = (decimal)itemRes.AnWoExItem.AcKeyNavigation.AnPlanQty,
                 SchedStartTime = itemRes.AdSchedStartDate,
                 SchedEndTime = itemRes.AdSchedEndDate,
                 WOExItemQId = itemRes.AnWoexItemQid,
                 DateStart = itemRes.AnWoExItem.AdSchedStartTime,
                 DateEnd = itemRes.AnWoExItem.AdSchedEndTime,

                 Dept = itemRes.AnWoExItem.AcKeyNavigation.AcDept,
                 Product = itemRes.AnWoExItem.AcKeyNavigation.AcIdent,
                 ProductName = itemRes.AnWoExItem.AcKeyNavigation.AcIdentNavigation.AcName,

                 Operation = itemRes.AnWoExItem.AcIdent,
                 OperationName = itemRes.AnWoExItem.AcIdentNavigation.AcName,

                 UM = itemRes.AnWoExItem.AcUm != string.Empty ? itemRes.AnWoExItem.AcUm : itemRes.AnWoExItem.AcIdentNavigation.AcUm,

                 No = itemRes.AnWoExItem.AnNo,
                 Note = itemRes.AcNote,
                 Qid = itemRes.AnQid,
                 WOExQId = itemRes.AnWoExItem.AcKeyNavigation.AnQid,

                 Finished = itemRes.AcIssueFinished,
                 PlanTime = (decimal)((Convert.ToDecimal((Convert.ToDecimal(itemRes.AnPlanQty) * (decimal)itemRes.AnWoExItem.AcKeyNavigation.AnPlanQty))) * itemRes.AnExecutionPerc) / 100,
                 DoneTime = (decimal)(((Convert.ToDecimal((Convert.ToDecimal(itemRes.AnQty) * (decimal)itemRes.AnWoExItem.AcKeyNavigation.AnPlanQty))) * itemRes.AnExecutionPerc) / 100),
                 PlanPcs = (decimal)((Convert.ToDecimal(itemRes.AnWoExItem.AcKeyNavigation.AnPlanQty) * itemRes.AnExecutionPerc) / 100),
                 DonePcs = ((itemRes.AnWoExItem != null) && (itemRes.AnWoExItem.THfWoexItemWorks != null) ? (decimal)itemRes.AnWoExItem.THfWoexItemWorks.Where(x => x.AcResursId.Trim() == itemRes.AcResursId.Trim()).Sum(p => p.AnQty) : new decimal(0))
             });
            // Items carries the deferred projection; each enumeration by the caller runs the query
            // again.
            return new PagedResult<WorkOrderOperation>
            {
                Items = result
            };
        }

        /// <summary>
        /// Runs pHF_PrStWorkOrder for the specification dataset of data.Key, with position and
        /// resource id fixed at 0, and maps the rows to PHfPrStWorkOrderItems.
        /// </summary>
        private IEnumerable<PHfPrStWorkOrderItems> GetWoExItems(WorkOrderListRequest data)
        {
            return SpCall.WithContext(Context)
                .WithSpName("pHF_PrStWorkOrder")
                .WithParameter("p_cDataset", "tbSpecification")
                .WithParameter("p_cKey", data.Key)
                .WithParameter("p_nNo", 0)
                .WithParameter("p_nResursQId", 0)
                .Execute<PHfPrStWorkOrderItems>();
        }

        /// <summary>
        /// Returns the positions of data.Key with their resources, ident and work order, plus the
        /// finished operation registrations as JSON in OtherDataJson.
        /// </summary>
        PagedResult<THfWoexItem> IWorkOrderItemManager.GetWOOperationsWithResources(WorkOrderListRequest data)
        {
            // A position passes if any one of three conditions holds. The first is that Resources
            // is exactly one empty string, which turns the resource filter off. The second is that
            // the production type is not "MF". The third is that one of its resource ids is in the
            // list. Example: "MF" with ["R1"] keeps only positions using R1, and "MF" with an
            // empty list keeps nothing. Ids are compared as stored, without trimming.
            var items =
                DbEntitySet
                .Include(x => x.THfWoexItemResources).ThenInclude(p => p.AcResurs)
                .Include(x => x.AcIdentNavigation)
                .Include(x => x.AcKeyNavigation)
                .Where(x =>
                    (data.Resources.Count == 1 && data.Resources.Contains(string.Empty)) 
                    || (data.ProductionType != "MF")
                    || x.THfWoexItemResources.Any(r => data.Resources.Contains(r.AcResursId))
                )
                .Where(x=>x.AcKey == data.Key)
                .OrderBy(x => x.AnNo);

            // Registrations with AcFinished "F" for this work order; when Worker is empty they
            // cover every worker, otherwise only that worker.
            var woExOperHist = Context.THfWoexRegOper
                .Where(x => x.AcKey == data.Key)
                .Where(x => string.IsNullOrEmpty(data.Worker) || (x.AcWorker == data.Worker))
                .Where(x => x.AcFinished == "F");

           // SerializeObject enumerates woExOperHist, so the registration query runs here, while
           // Items stays deferred until the caller reads it.
           return new PagedResult<THfWoexItem>
            {
                Items = items,
                OtherDataJson = JsonConvert.SerializeObject(woExOperHist)
            };
        }

        /// <summary>
        /// Loads one position by work order key and position number, with its ident, its work order
        /// and that work order's receiver, and its work rows. It returns null when no row matches
        /// and throws if more than one does.
        /// </summary>
        THfWoexItem IWorkOrderItemManager.GetWorkOrderItem(string acKey, int anNo)
        {
            return Context.ThfWoExItem
                .Include(x => x.AcIdentNavigation)
                .Include(x => x.AcKeyNavigation).ThenInclude(x => x.AcReveiverNavigation)
                .Include(x => x.THfWoexItemWorks)
                .Where(x => x.AcKey == acKey && x.AnNo == anNo)
                .SingleOrDefault();
        }

        /// <summary>
        /// Reads daily-plan rows of work order data.Key for data.Worker, newest date first. A row
        /// matches when the worker is its superior or when the worker code occurs anywhere inside
        /// AcWorker. Contains becomes a substring match, so "12" also matches "112".
        /// </summary>
        PagedResult<VHfDailyPlanItem> IWorkOrderItemManager.GetDailyPlanItems(WorkOrderListRequest data)
        {
            var items = Context.VHfDailyPlanItems
                    .Include(x => x.ThfWoExItem).ThenInclude(x => x.THfWoexRegOper)
                    .Where(x => x.AcWokey == data.Key)
                    .Where(x => x.AcSuperior == data.Worker || x.AcWorker.Contains(data.Worker))
                    .OrderByDescending(x => x.AdDate);
            return new PagedResult<VHfDailyPlanItem>
            {
                Items = items
            };
        }

        /// <summary>
        /// Finds the non-operation positions that lie between the previous operation (type S, U or
        /// H) and the operation numbered data.No.
        /// </summary>
        PagedResult<THfWoexItem> IWorkOrderItemManager.GetMaterialsForOperation(WorkOrderListRequest data)
        {
            // A missing or non-numeric No leaves 0; the upper bound AnNo < 0 below then excludes
            // every non-negative position.
            int _operationNo = 0;
            int.TryParse(data.No, out _operationNo);

            // Takes the nearest operation-type position numbered below the requested one, highest
            // number first.
            var _fromOperation = Context.ThfWoExItem
                    .Include(x => x.AcKeyNavigation)
                    .Where(x => x.AcKey == data.Key && x.AnNo < _operationNo &&
                            (x.AcIdentNavigation.TypeNavigation.AcType.Equals("S") ||
                            x.AcIdentNavigation.TypeNavigation.AcType.Equals("U") ||
                            x.AcIdentNavigation.TypeNavigation.AcType.Equals("H")))
                   .OrderByDescending(x => x.AnNo)
                   .FirstOrDefault();

            // With no earlier operation the lower bound is 0, so the range starts at the first
            // position.
            var _operationNoFrom = _fromOperation == null ? 0 : _fromOperation.AnNo;

            // Takes positions strictly between the two bounds, minus any operation types. Example:
            // for positions 10 (S), 20 (M), 30 (M) and 40 (S) with No "40", the lower bound is 10
            // and the result is positions 20 and 30.
            var items = Context.ThfWoExItem
                .Include(x => x.AcIdentNavigation)
                .Include(x => x.AcKeyNavigation)
                .Where(x => x.AcKey == data.Key 
                            && x.AnNo > _operationNoFrom
                            && x.AnNo < _operationNo
                            && !(x.AcIdentNavigation.TypeNavigation.AcType.Equals("S") ||
                    x.AcIdentNavigation.TypeNavigation.AcType.Equals("U") ||
                    x.AcIdentNavigation.TypeNavigation.AcType.Equals("H")))
                .OrderBy(x => x.AnNo);

            return new PagedResult<THfWoexItem>
            {
                Items = items
            };
        }

        /// <summary>
        /// Runs the SQL text stored as resource Manufacturing.GetWOExOperationHistory with view
        /// type, production type, key, position number and resource id. It returns the rows with
        /// the highest AnQid first. ResursID must be non-null, because it is trimmed before it is
        /// bound.
        /// </summary>
        PagedResult<THfWoexItemWork> IWorkOrderItemManager.GetWorkOrderItemWork(WorkOrderListRequest data)
        {
            var sqlQuery = SqlResourceHelper.GetResourceContent("Manufacturing.GetWOExOperationHistory");
            var queryResult = SpCall.WithContext(Context)                
                .WithSql(sqlQuery)                
                .WithParameter(ManufacturingParams.ViewType, data.ItemType)
                .WithParameter(ManufacturingParams.WOProdType, data.ProductionType)
                .WithParameter(ManufacturingParams.WOKeyParameter, data.Key)
                .WithParameter(ManufacturingParams.WONoParameter, data.No)
                .WithParameter(ManufacturingParams.WOResursParameter, data.ResursID.Trim())
                .Execute<THfWoexItemWork>();

            //Order by id descending;
            return new PagedResult<THfWoexItemWork>
            {
                Items = queryResult.OrderByDescending(x=> x.AnQid)                
            };
        }

        /// <summary>
        /// Runs the Manufacturing.GetWOExItemWork SQL for a work order and its parent key. Each row
        /// is mapped into a THfWoexItemWork ordered by key: good qty goes to AnQty and scrap qty to
        /// AnScrapPcs. The position navigation is filled by a separate ThfWoExItem lookup on key
        /// and number for each row, and is null when none matches.
        /// </summary>
        PagedResult<THfWoexItemWork> IWorkOrderItemManager.GetWorkOrderOperWork(WorkOrderListRequest data)
        {
            var sqlQuery = SqlResourceHelper.GetResourceContent("Manufacturing.GetWOExItemWork");
            var queryResult = SpCall.WithContext(Context)
                .WithSql(sqlQuery)
                .WithParameter(ManufacturingParams.WOKeyParameter, data.Key)
                .WithParameter(ManufacturingParams.ParentWOKeyParameter, data.ParentKey)
                .Execute<WoExOperWorkResult>();

            return new PagedResult<THfWoexItemWork>
            {
                Items = queryResult.OrderBy(o => o.AcKey).Select(q => new THfWoexItemWork
                {
                    AcKey = q.AcKey,
                    AnNo = q.AnNo,
                    AcIdent = q.AcIdent,
                    AcWorker = q.AcWorker,
                    AnPlanQty = q.AnPlanQty,
                    AnQty = q.AnGoodQty,
                    AnScrapPcs = q.AnScrapQty,
                    AnRepairQty = q.AnRepairQty,
                    WoExitemNavigation = Context.ThfWoExItem.FirstOrDefault(x => (x.AcKey == q.AcKey && x.AnNo == q.AnNo))
                })
            };
        }

        /// <summary>
        /// Posts a material issue for one position of work order data.AcKey and reports the first
        /// error that the posting procedures write. Success starts true and is turned false by any
        /// failed step, which returns at once with that step's message.
        /// </summary>
        public WorkOrderItemCreateResponse ConfimIssueMat(PaWoExItem data, int userId)
        {
            var response = new WorkOrderItemCreateResponse();
            response.Success = true;

            var conn = Context.Database.GetDbConnection();
            var query = string.Empty;

            // Each non-zero quantity kind is checked with its own code: "A" for issued qty, "B"
            // for scrap, "C" for waste. The check looks up an issuer/receiver for the document
            // type and ident. Any status other than "0" stops the method before a temp table
            // exists, and zero or negative quantities skip the check.
            if (data.Qty > 0)
            {
                var issuerReceiver = ManufacturingHelper.GetReceiverIssuer(conn, data.WoEx.DocType, "A", data.Ident, string.Empty);
                if (issuerReceiver.Status != "0")
                {
                    response.Success = false;
                    response.Error = issuerReceiver.Error;
                    return response;
                }
            }

            if (data.ScrapQty > 0)
            {
                var issuerReceiver = ManufacturingHelper.GetReceiverIssuer(conn, data.WoEx.DocType, "B", data.Ident, string.Empty);
                if (issuerReceiver.Status != "0")
                {
                    response.Success = false;
                    response.Error = issuerReceiver.Error;
                    return response;
                }
            }

            if (data.WasteQty > 0)
            {
                var issuerReceiver = ManufacturingHelper.GetReceiverIssuer(conn, data.WoEx.DocType, "C", data.Ident, string.Empty);
                if (issuerReceiver.Status != "0")
                {
                    response.Success = false;
                    response.Error = issuerReceiver.Error;
                    return response;
                }
            }

            // Each temp table name is passed to ppa_temp_tables_create_text, which returns its
            // creation script. The preparation and posting procedures below read and write these
            // tables, so all of them must exist first.
            var tableQueries = new List<string>
                                {
                                   StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExMateTemp"),
                                   StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExDeptTemp"),
                                   StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExProd"),
                                   StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExtSideProducts"),
                                   StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExMate"),
                                   StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOList"),
                                   StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExError")
                                 };
            // Each script is flattened to one line by stripping newlines and tabs, then executed
            // on the shared connection, so the tables belong to this session.
            tableQueries.ForEach(x =>
            {
                var script = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
            });

            // Fills the temp tables with the material data of the whole work order. The issue
            // codes A, B, G, C, M, N and O are passed explicitly with the same values as the
            // comments show, and the variant and material-issue flags are off.
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pHF_WOPrcssCollDataMtrls";

                cmd.CommandType = CommandType.StoredProcedure;
                //@p_cPGKey = acKey
                cmd.Parameters.Add(new SqlParameter("@p_cPGKey", data.AcKey));
                //@p_cIssueFinished = ''
                cmd.Parameters.Add(new SqlParameter("@p_cIssueFinished", string.Empty));
                //DEFAULT (N'A')
                cmd.Parameters.Add(new SqlParameter("@cDNPoslDogIzdaja", "A"));
                //DEFAULT (N'B')
                cmd.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdpadek", "B"));
                //   DEFAULT (N'G')
                cmd.Parameters.Add(new SqlParameter("@cDNPoslDogPrevzemIzdajaOdpadek", "G"));
                //DEFAULT (N'C')
                cmd.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdgorek", "C"));
                //DEFAULT (N'M')
                cmd.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaNeg", "M"));
                //   DEFAULT (N'N')
                cmd.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdpadekNeg", "N"));
                //   DEFAULT (N'O')
                cmd.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdgorekNeg", "O"));
                //@p_bProdVariantProduction = 0
                cmd.Parameters.Add(new SqlParameter("@p_bProdVariantProduction", false));
                //@p_bIsMatIssue = 0
                cmd.Parameters.Add(new SqlParameter("@p_bIsMatIssue", false));
                // The connection is opened only if it is closed and is never closed here, which
                // keeps the session temp tables alive for the later steps.
                if(cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    // The affected-row count is not used; only an exception marks failure.
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

            }

            // First removes the rows of other positions of this key, then writes the entered
            // issue, scrap and waste quantities into the one remaining position. Numbers use en-US
            // formatting so the decimal separator is a dot; for example, Qty 12.5 gives "anVQty =
            // 12.5". The warehouse switches to @issuer only when Issuer is non-empty, and
            // otherwise the column keeps its own value.
            query = "DELETE FROM #lhf_WOExMateTemp WHERE acKey = @acKey AND anNo <> " + data.AnNo + Environment.NewLine +
                " UPDATE #lhf_WOExMateTemp  SET anVQty = " + data.Qty.ToString(CultureInfo.GetCultureInfo("en-US")) + "," +
                "      anVScrapQty = " + data.ScrapQty.ToString(CultureInfo.GetCultureInfo("en-US")) + "," +
                "     anVWasteQty = " + data.WasteQty.ToString(CultureInfo.GetCultureInfo("en-US")) + "," +
                "     acWarehouse = " + (!string.IsNullOrEmpty(data.Issuer) ? "@issuer" : "acWarehouse") +
                " WHERE acKey = @acKey AND anNo = " + data.AnNo;
            try
            {
                // Null key or issuer is bound as an empty string; the helper opens the connection
                // if needed and lets exceptions through to the catch below.
                ExecuteSqlWithParameters(conn, query,
                    new SqlParameter("@acKey", data.AcKey ?? string.Empty),
                    new SqlParameter("@issuer", data.Issuer ?? string.Empty));
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
                return response;
            }


            // Prepares the posting from the reduced temp tables for work order data.AcKey on
            // data.Date, with the all-positions, material-stock and negative-receipt flags off.
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pHF_WOPostWriteMatePrep";
                cmd.CommandType = CommandType.StoredProcedure;
                //@cWOKey = acKey
                cmd.Parameters.Add(new SqlParameter("@cWOKey", data.AcKey));
                //@bAllPos = 0
                cmd.Parameters.Add(new SqlParameter("@bAllPos", false));
                //@bMatStock = 0
                cmd.Parameters.Add(new SqlParameter("@bMatStock", false));
                //@bRcvNegProd = 0
                cmd.Parameters.Add(new SqlParameter("@bRcvNegProd", false));
                //@dtWODate = date
                cmd.Parameters.Add(new SqlParameter("@dtWODate", data.Date));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                // Reuses the same command for a text query. Its parameters must be cleared first,
                // because the procedure's parameters would otherwise still be attached.
                cmd.CommandText = "select * from #lHF_WOExError WHERE acKey = @acKey";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                var errors = new List<String>();
                // Collects every acError text that the procedures left for this key in the error
                // temp table.
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            errors.Add(reader.GetString(reader.GetOrdinal("acError")));
                        }
                    }
                }

                // Only the first error is returned; with no rows, Success stays true.
                if (errors.Count > 0)
                {
                    response.Success = false;
                    response.Error = errors[0];
                }
                else
                {
                    response.Success = true;
                }
            }

            return response;
        }

        /// <summary>
        /// Confirms the semi-finished quantity of one position. It prepares the SE temp tables,
        /// writes qty, waste and note into the chosen position, then posts through three procedures
        /// and reads the error table. Unlike the material issue, it does no issuer/receiver check
        /// up front.
        /// </summary>
        public WorkOrderItemCreateResponse ConfimIssueMatSE(PaWoExItem data, int userId)
        {
            var response = new WorkOrderItemCreateResponse();
            response.Success = true;
            var conn = Context.Database.GetDbConnection();
            var query = string.Empty;

            // Creates the SE position, key and error temp tables for this session before the
            // preparation procedure fills them.
            var tableQueries = new List<string>
                                {
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExItemSETemp"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExKey"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExError")
                                };
            tableQueries.ForEach(x =>
            {
                var script = x.Replace(Environment.NewLine, string.Empty)
                .Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
            });

            using (var cmd = conn.CreateCommand())
            {
                // Fills #lHF_WOExItemSETemp with the positions of work order data.AcKey.
                cmd.CommandText = "pHF_WOExItemSEPrep";

                cmd.CommandType = CommandType.StoredProcedure;
                //@cKey='{0}'
                cmd.Parameters.Add(new SqlParameter("@cKey", data.AcKey));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

            }

            // Keeps only the confirmed position of this key, then sets anQtySE and anWasteQtySE
            // from Qty and WasteQty (formatted en-US) and the note. The DELETE and UPDATE are sent
            // together as one batch.
            query = @"DELETE FROM #lHF_WOExItemSETemp WHERE acKey = @acKey AND anNo <> " + data.AnNo +
                " UPDATE #lHF_WOExItemSETemp  SET anQtySE = " + data.Qty.ToString(CultureInfo.GetCultureInfo("en-US")) +
                ",      anWasteQtySE = " + data.WasteQty.ToString(CultureInfo.GetCultureInfo("en-US")) +
                ",      acNote = @note" +
                " WHERE acKey = @acKey AND anNo = " + data.AnNo;
            try
            {
                ExecuteSqlWithParameters(conn, query,
                    new SqlParameter("@acKey", data.AcKey ?? string.Empty),
                    new SqlParameter("@note", data.Note ?? string.Empty));
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
                return response;
            }



            // Opens one command that runs three procedures in a row. Each failure returns at once,
            // and this method opens no transaction, so a failure leaves earlier procedures'
            // effects in place.
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pHF_WOPostWriteSEPrep";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Clear();
                // Posts the issue only: issue "1" and receive "0". The work-order quantity comes
                // from data.WoEx.ProducedQty and the waste from data.WasteQtySE, not from the Qty
                // and WasteQty written into the temp table.
                cmd.Parameters.Add(new SqlParameter("@p_cKeyWO", data.AcKey));
                //@p_cIssue = 1
                cmd.Parameters.Add(new SqlParameter("@p_cIssue", "1"));
                //@p_cReceive = 0
                cmd.Parameters.Add(new SqlParameter("@p_cReceive", "0"));
                //@p_dDate = acdate,
                cmd.Parameters.Add(new SqlParameter("@p_dDate", data.Date));
                //@p_nWOQty = produced qty
                cmd.Parameters.Add(new SqlParameter("@p_nWOQty", data.WoEx.ProducedQty));
                //@p_nWOWasteQty = (anWasteQtySE)
                cmd.Parameters.Add(new SqlParameter("@p_nWOWasteQty", data.WasteQtySE));
                //@p_nUserID = userId
                cmd.Parameters.Add(new SqlParameter("@p_nUserID", userId));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }


                // Runs the document-link preparation for the same key after posting.
                cmd.CommandText = "pHF_WOLnkDocPrepSE";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@p_cKey", data.AcKey));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                // Passes the work order's plan qty and series qty with the manual and update-stock
                // flags set to "T", plus the user and date.
                cmd.CommandText = "pHF_WOExMakeQtyExit";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@cKljuc", data.AcKey));
                cmd.Parameters.Add(new SqlParameter("@nProizPozKolicina", data.WoEx.PlanQty));
                cmd.Parameters.Add(new SqlParameter("@nKolicSarza", data.WoEx.QtySeries));
                cmd.Parameters.Add(new SqlParameter("@cIsManual", "T"));
                cmd.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                cmd.Parameters.Add(new SqlParameter("@p_dDate", data.Date));
                cmd.Parameters.Add(new SqlParameter("@p_cUpdateStock", "T"));

                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                // Reads the error table left by the three procedures; only the first acError is
                // returned.
                cmd.CommandText = "select * from #lHF_WOExError WHERE acKey = @acKey";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                var errors = new List<String>();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            errors.Add(reader.GetString(reader.GetOrdinal("acError")));
                        }
                    }
                }

                if (errors.Count > 0)
                {
                    response.Success = false;
                    response.Error = errors[0];
                }
                else
                {
                    response.Success = true;
                }
            }

            return response;

        }

        /// <summary>
        /// Confirms work done on one resource of one operation position. It fills the operation
        /// temp tables, marks the resource finished state, inserts one work row and posts it. When
        /// ConfirmReceive is "1" it also creates a receipt, and it finally reports the first
        /// procedure error.
        /// </summary>
        public WorkOrderItemCreateResponse ConfimWork(PaWoExItemWork data, int userId)
        {
            var response = new WorkOrderItemCreateResponse();
            response.Success = true;
            var conn = Context.Database.GetDbConnection();
            var query = string.Empty;

            // Creates the operation, work, cooperation, costs, operation-list, work-order-list and
            // error temp tables that the procedures below use.
            var tableQueries = new List<string>
                                {
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExOperTemp"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExOperWorkTemp"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExCoopTemp"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExCostsTemp"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExOper"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOList"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExError")
                                 };
            tableQueries.ForEach(x =>
            {
                var script = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
            });

            using (var cmd = conn.CreateCommand())
            {
                // Collects operation data for the key, with both the cooperation and
                // department-resource flags set to 1.
                cmd.CommandText = "pHF_WOPrcssCollDatOprSubCntr";

                cmd.CommandType = CommandType.StoredProcedure;
                //@p_cKey = acKey
                cmd.Parameters.Add(new SqlParameter("@p_cKey", data.AcKey));
                //@p_abIsCoop = 1
                cmd.Parameters.Add(new SqlParameter("@p_abIsCoop", 1));
                //@p_abIsDeptResource = 1
                cmd.Parameters.Add(new SqlParameter("@p_abIsDeptResource", 1));

                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

            }

            // Keeps only the rows of this position, then writes the finished flag into the one row
            // whose anResourceQId equals data.ResourceQId; other resource rows of the position
            // keep their value.
            query = "DELETE FROM #lhf_WOExOperTemp WHERE acKey = @acKey AND anNo <> " + data.AnNo +
                " UPDATE #lhf_WOExOperTemp  SET acResourceIssueFinished = @finished" +
                " WHERE acKey = @acKey AND anNo = " + data.AnNo + " AND anResourceQId = " + data.ResourceQId;
            try
            {
                ExecuteSqlWithParameters(conn, query,
                    new SqlParameter("@acKey", data.AcKey ?? string.Empty),
                    new SqlParameter("@finished", data.Finished ?? string.Empty));
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
                return response;
            }

            //EN-US
            query = @"TRUNCATE TABLE #lHF_WOExOperWorkTemp; " +
                " INSERT INTO  #lHF_WOExOperWorkTemp " +
                " (anId, acRegNo, acWorker, adWorkDate, adBegin, adEnd, anTime, anTimeHour, anTimeMin, anTimeSec, anGoodPcs, anScrapPcs, anHoldUp, acWorkType, acWorkTimeType, anTn, anTpf, anRatifyPcs, anRatifyTime," +
                    "anPrice, acNote, anVariant, anNo, anRepairQty, anResourceQId) " +
                " VALUES ( " + 1 + ", null, @worker,'" + data.Date.ToString("yyyy-MM-dd") + "','" + data.BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','" +
                data.EndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'," + data.Time.ToString(CultureInfo.GetCultureInfo("en-US"))
                + "," + data.TimeHour + "," + data.TimeMin + "," + data.TimeSec + "," +
                data.Qty.ToString(CultureInfo.GetCultureInfo("en-US")) + "," + data.ScrapPcs.ToString(CultureInfo.GetCultureInfo("en-US")) + "," + data.HoldUp.ToString(CultureInfo.GetCultureInfo("en-US")) + ",null,@workTimeType," + data.Tn
                 .ToString(CultureInfo.GetCultureInfo("en-US")) + "," + data.Tpf.ToString(CultureInfo.GetCultureInfo("en-US")) + "," + data.RatifyPcs.ToString(CultureInfo.GetCultureInfo("en-US")) + ",null," + data.Price
                 .ToString(CultureInfo.GetCultureInfo("en-US")) + ",@note," + data.Variant + "," + data.AnNo + "," + data.RepairQty.ToString(CultureInfo.GetCultureInfo("en-US"))+ ", " +data.ResourceQId+")";
            try
            {
                // Null text values are bound as empty strings so the insert never receives DBNull
                // for them.
                ExecuteSqlWithParameters(conn, query,
                    new SqlParameter("@worker", data.Worker ?? string.Empty),
                    new SqlParameter("@workTimeType", data.WorkTimeType ?? string.Empty),
                    new SqlParameter("@note", data.Note ?? string.Empty));
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
                return response;
            }



            // Posts the single work row for work order data.AcKey on data.Date, for all positions
            // off and with the user id.
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pHF_WOPostWriteOperPrep";
                cmd.CommandType = CommandType.StoredProcedure;
                //@cKeyWO = acKey
                cmd.Parameters.Add(new SqlParameter("@cKeyWO", data.AcKey));
                //@bAllPos = 0
                cmd.Parameters.Add(new SqlParameter("@bAllPos", false));
                //@p_nUserID = userId
                cmd.Parameters.Add(new SqlParameter("@p_nUserID", userId));
                //@dtWorkDate = date
                cmd.Parameters.Add(new SqlParameter("@dtWorkDate", data.Date));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                // A receipt is created only for ConfirmReceive "1". It is built from the work
                // order header plus the entered good, scrap, repair and waste quantities, and the
                // finished flag becomes ReceiveFinished. It runs before the error table is read,
                // so a successful receipt is kept even if an error row follows.
                if(data.ConfirmReceive == "1")
                {
                    THfWoex workOrder = _workOrderManager.GetWorkOrderByAcKey(data.AcKey);
                    PaWoEx paWoEx = new PaWoEx
                    {                        
                        AcKey = workOrder.AcKey,
                        Date = data.Date,
                        DocType = workOrder.AcDocType,
                        Ident = workOrder.AcIdent,
                        ProducedQty = data.Qty,
                        ScrapQty = data.ScrapPcs,
                        RepairQty = (double)data.RepairQty,
                        WasteQty = data.WastePcs,
                        Dept = workOrder.AcDept,
                        CostDrv = workOrder.AcCostDrv,
                        ReceiveFinished = data.Finished
                    };

                    // A failed receipt ends the method with the receipt's own success flag and
                    // error.
                    var receiveResponse = _workOrderManager.CreateReceive(paWoEx, userId);
                    if (!receiveResponse.Success)
                    {
                        response.Success = receiveResponse.Success;
                        response.Error = receiveResponse.Error;
                        return response;
                    }
                }

                // Reads errors written by the posting procedures for this key; the first one
                // decides the response.
                cmd.CommandText = "select * from #lHF_WOExError WHERE acKey = @acKey";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                var errors = new List<String>();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            errors.Add(reader.GetString(reader.GetOrdinal("acError")));                            
                        }
                    }
                }

                if (errors.Count > 0)
                {
                    response.Success = false;
                    response.Error = errors[0];
                }
                else
                {
                    response.Success = true;
                }
            }

            return response;
        }

        /// <summary>
        /// Confirms semi-finished work for one position. It runs the same SE preparation as the
        /// issue variant, then inserts a work row and posts it inside a serializable transaction
        /// that is committed only when the error table stays empty.
        /// </summary>
        public WorkOrderItemCreateResponse ConfimWorkSE(PaWoExItemWork data, int userId)
        {
            var response = new WorkOrderItemCreateResponse();
            response.Success = true;
            var conn = Context.Database.GetDbConnection();
            var query = string.Empty;

            // Creates the SE position, key and error temp tables before the SE preparation
            // procedure fills them.
            var tableQueries = new List<string>
                                {
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExItemSETemp"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExKey"),
                                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExError")
                                };
            tableQueries.ForEach(x =>
            {
                var script = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
            });

            using (var cmd = conn.CreateCommand())
            {
                // Fills #lHF_WOExItemSETemp with the positions of work order data.AcKey.
                cmd.CommandText = "pHF_WOExItemSEPrep";

                cmd.CommandType = CommandType.StoredProcedure;
                //@cKey='{0}'
                cmd.Parameters.Add(new SqlParameter("@cKey", data.AcKey));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

            }

            // Here anQtySE is taken from data.Time, not from data.Qty, and only the note is
            // written besides it. Rows of other positions of the key are removed first.
            query = @"DELETE FROM #lHF_WOExItemSETemp WHERE acKey = @acKey AND anNo <> " + data.AnNo +
                    " UPDATE #lHF_WOExItemSETemp  SET anQtySE = " + data.Time.ToString(CultureInfo.GetCultureInfo("en-US")) + "," +
                   "   acNote = @note" +
                 " WHERE acKey = @acKey AND anNo = " + data.AnNo;
            try
            {
                ExecuteSqlWithParameters(conn, query,
                    new SqlParameter("@acKey", data.AcKey ?? string.Empty),
                    new SqlParameter("@note", data.Note ?? string.Empty));
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Error = ex.Message;
                return response;
            }



            // Starts the transaction only after the temp-table steps. The connection is already
            // open from the preparation call, which BeginTransaction needs, and the work row
            // insert, posting and error check all run inside it.
            var trans = (DbTransaction)null;
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            using (var cmd = conn.CreateCommand())
            {
                // Commands on a connection with an open transaction must carry it, so this command
                // is tied to trans before any statement runs.
                cmd.Transaction = trans as DbTransaction;
                // Inserts the permanent work row: planned qty is 0, qty and time are en-US
                // numbers, and the date is a 'yyyy-MM-dd' literal. The key, worker, resource id
                // and ident are bound as parameters, with null bound as an empty string.
                query = "INSERT INTO tHF_WOExItemWork(acKey, anNo, acWorker, acResursID, acIdent, anQty, anPlanQty, anTime, adDate) VALUES " +
                  "(@acKey," + data.AnNo + ",@worker,@resursId,@ident," +
                  data.Qty.ToString(CultureInfo.GetCultureInfo("en-US")) + ",0, " + data.Time.ToString(CultureInfo.GetCultureInfo("en-US")) +
                  ",'" + data.Date.ToString("yyyy-MM-dd") + "')";
                cmd.CommandText = query;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@worker", data.Worker ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@resursId", data.ResursID ?? string.Empty));
                cmd.Parameters.Add(new SqlParameter("@ident", data.Ident ?? string.Empty));
                try
                {
                    var re = cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    // Rolls back the failed insert before returning the error.
                    trans.Rollback();
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                // Posts the SE work with issue "1", the caller's ConfirmReceive as the receive
                // flag, and the entered qty and waste pieces.
                cmd.CommandText = "pHF_WOPostWriteSEPrep";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@p_cKeyWO", data.AcKey));
                //@p_cIssue = 1
                cmd.Parameters.Add(new SqlParameter("@p_cIssue", "1"));
                //@p_cReceive = confirm receive
                cmd.Parameters.Add(new SqlParameter("@p_cReceive", data.ConfirmReceive));
                //@p_dDate = acdate,
                cmd.Parameters.Add(new SqlParameter("@p_dDate", data.Date));
                //@p_nWOQty = anQty
                cmd.Parameters.Add(new SqlParameter("@p_nWOQty", data.Qty));
                //@p_nWOWasteQty = waste pcs
                cmd.Parameters.Add(new SqlParameter("@p_nWOWasteQty", data.WastePcs));
                //@p_nUserID = userId
                cmd.Parameters.Add(new SqlParameter("@p_nUserID", userId));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                try
                {
                    var re = cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // A failing post rolls back both the post and the work row inserted above.
                    trans.Rollback();
                    response.Success = false;
                    response.Error = ex.Message;
                    return response;
                }

                cmd.CommandText = "select * from #lHF_WOExError WHERE acKey = @acKey";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                var errors = new List<String>();
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            errors.Add(reader.GetString(reader.GetOrdinal("acError")));
                        }
                    }
                }

                // Any error row rolls back the whole transaction, including the inserted work row;
                // only an empty error table commits.
                if (errors.Count > 0)
                {
                    response.Success = false;
                    response.Error = errors[0];
                    trans.Rollback();
                }
                else
                {
                    response.Success = true;
                    trans.Commit();
                }
            }

            return response;
        }

        /// <summary>
        /// Computes the next position number for a work order. It adds the step from the first
        /// THfSetParam row to the highest AnNo of the key, or adds 1 when the step is null.
        /// Example: highest 30 with step 10 gives 40. Max over a key with no positions throws, so
        /// at least one position must already exist.
        /// </summary>
        public int GetNewPosition(string acKey)
        {
            var paramsStock = Context.THfSetParam.FirstOrDefault();
            var prStNoStep = paramsStock.AnPrStNoStep;
            var maxAnNo = DbEntitySet
                .Where(x => x.AcKey == acKey)
                .Max(x => x.AnNo);
            if (prStNoStep != null)
            {
                return maxAnNo + prStNoStep.Value;
            }
            else
            {
                return maxAnNo + 1;
            }

        }

        /// <summary>
        /// Reads the stock of an ident in a warehouse on a given date from
        /// fHE_GetItemStockOnDay_ITF, with the remaining function arguments fixed. Every failure,
        /// including an unreadable result, returns 0, so zero stock and an error look the same to
        /// the caller.
        /// </summary>
        public decimal GetItemStockOnDay(GetItemStockOnDayRequest request)
        {
            try
            {
                var conn = Context.Database.GetDbConnection();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT anStock FROM [dbo].[fHE_GetItemStockOnDay_ITF] (@warehouse, @ident, @date, 1, N'',0,N'',N'',N'F',N'')";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.Add(new SqlParameter("@warehouse", string.Format("{0}", request.Warehouse)));
                    cmd.Parameters.Add(new SqlParameter("@ident", string.Format("{0}", request.Ident)));
                    // The date is passed as a 'yyyy-MM-dd' string and the warehouse and ident are
                    // passed through string.Format, so null values become empty strings.
                    cmd.Parameters.Add(new SqlParameter("@date", string.Format("{0:yyyy-MM-dd}", request.Date)));
                    if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                    // With no row, ExecuteScalar gives null and Convert.ToDecimal turns it into 0.
                    var stock = cmd.ExecuteScalar();
                    return Convert.ToDecimal(stock, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Creates and saves a new position for work order request.AcKey. When the operation type
        /// is "D" it also creates the position's resource row. First throws when no work order with
        /// that key exists.
        /// </summary>
        public THfWoexItem AddWorkOrderItem(PaWoExItem request)
        {
            var nPlanQty = Context.ThfWoEx.Where(x => x.AcKey == request.AcKey).First().AnPlanQty;
            // An untyped position gets a per-unit plan qty of Qty1 divided by the work order's
            // plan qty. For example, 50 / 200 gives 0.25. A null or zero work order plan qty gives
            // 0.
            if (String.IsNullOrEmpty(request.OperationType))
            {
                request.PlanQty = (nPlanQty != null && nPlanQty > 0) ? (decimal)request.Qty1 / (decimal)nPlanQty : 0;
            }

            // A typed operation stores 0 for both plan qty and Qty1. The delay type is always "Z"
            // and the scrap ident is always empty.
            var entity = new THfWoexItem()
            {
                AcKey = request.AcKey,
                AcUm = request.UM,
                AcUmtime = request.UMTime,
                AcDescr = request.Descr,
                AcIdent = request.Ident,
                AnPlanQty = String.IsNullOrEmpty(request.OperationType) ? (double)request.PlanQty : 0,
                AnQty1 = String.IsNullOrEmpty(request.OperationType)? (double)request.Qty1 : 0,
                AnNo = request.AnNo,
                AcScrapIdent = string.Empty,
                AcOperationType = request.OperationType,
                AcDelayType = "Z"
            };
            // Saving right away means item.AnQid is read after the insert, before the resource row
            // that refers to it is built.
            THfWoexItem item = DbEntitySet.Add(entity).Entity;
            Context.SaveChanges();

            // Only the first entry of WoExItemResources is used. Its parent qty is the work order
            // plan qty and it is linked to the new position through WOExItemQId before the
            // resource manager stores it.
            if (request.OperationType == "D")
            {

                var itemResourceDto = request.WoExItemResources[0];
                request.WoExItemResources[0].ParentQty = (float)nPlanQty;
                itemResourceDto.WOExItemQId = item.AnQid;
                _workOrderItemResourceManager.AddWorkOrderItemResource(request.WoExItemResources[0]);
            }

            return item;

        }

        #endregion

        /// <summary>
        /// Exposes the entity set as a composable query; nothing runs until the caller enumerates
        /// it.
        /// </summary>
        public IQueryable<THfWoexItem> Get()
        {
            return DbEntitySet;
        }

        /// <summary>
        /// Runs a text statement on the shared connection with the given parameters, opening the
        /// connection only if it is closed. It ignores the affected-row count and lets exceptions
        /// reach the caller, whose catch turns them into a failed response.
        /// </summary>
        private static void ExecuteSqlWithParameters(DbConnection conn, string query, params SqlParameter[] parameters)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = query;
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddRange(parameters);
                if (cmd.Connection.State != ConnectionState.Open) { cmd.Connection.Open(); }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
