/*
 * Serves work-order data for the web API: a filtered, counted and paged list of work-order cards,
 * a single work order with its ident and receiver navigations, close checks and closing. The two
 * receive methods run a chain of steps on the raw connection behind the EF context. They create #
 * temp tables from stored scripts, call procedures, write side-product rows into those tables and
 * finally read the error temp table. Every step must therefore run in the order shown on that same
 * connection. Each receive step returns at its first failure with Success false and the message.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Resources;
using Microsoft.Extensions.Configuration;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Helpers;
using System.Linq.Expressions;
using Newtonsoft.Json;
using LanreVex.WebApiDomain.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Built on GDPRManager for THfWoex, which supplies the Context and DbEntitySet used below. The
    /// receive and close methods issue ADO.NET commands on the connection behind Context, so they
    /// share its session and any temp tables created on it.
    /// </summary>
    public class WorkOrderManager : GDPRManager<THfWoex>, IWorkOrderManager
    {
        public WorkOrderManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Reachable only through IWorkOrderManager. Everything up to the first Count is a deferred
        /// EF query, and each later Count, plus the paged read, is a separate round trip over the
        /// same filters. Cards default PlanQty and ProducedQty to 0 when null, and WoExOperRegCount
        /// counts only registered operations whose AcFinished is F.
        /// </summary>
        PagedResult<WorkOrderCardItem> IWorkOrderManager.GetWorkOrders(WorkOrderListRequest data)
        {
            // Keys of work orders with at least one item resource in data.Resources, dated by the
            // work order header. The ProductionType test makes this set empty for anything but MF,
            // so for SE or SVC a non-empty Resources list filters every work order out below. It
            // stays an unexecuted subquery folded into the main query.
            var keyByResources = Context.THfWoexItemResources
                .Where(x => data.ProductionType == "MF")
                .Where(x => !data.DateFrom.HasValue || x.AnWoExItem.AcKeyNavigation.AdDate >= data.DateFrom.Value)
                .Where(x => !data.DateTo.HasValue || x.AnWoExItem.AcKeyNavigation.AdDate <= data.DateTo.Value)
                .Where(x => !data.Resources.Any() || data.Resources.Contains(x.AcResursId))
                .Select(x => x.AnWoExItem.AcKey)
                .Distinct();

            // Filters in order. Production type: X rows always pass; MF also takes M, and every
            // other type takes S, so SE and SVC both take X or S. Then doc types when any are
            // given, and the order's own date range unless DataFromDailyPlan is set. In that case
            // a daily plan item for the order must fall in DateFrom..DateTo with AcSuperior equal
            // to Worker or AcWorker containing it. Then the resource keys above, and Keywords as a
            // substring of any of nine key, name or receiver columns. Empty lists and null or
            // empty Keywords switch their filter off.
            var workOrders = Context.VhfWOExSetsItem
                .Where(x => x.AcProdWOType == "X" || x.AcProdWOType == (data.ProductionType == "MF" ? "M" : "S"))
                .Where(x => data.DocTypes.Count == 0 || data.DocTypes.Contains(x.AcDocType))
                .Where(x => !data.DateFrom.HasValue || data.DataFromDailyPlan || x.AdDate >= data.DateFrom.Value)
                .Where(x => !data.DateTo.HasValue || data.DataFromDailyPlan || x.AdDate <= data.DateTo.Value)
                .Where(x => !data.DataFromDailyPlan || Context.VHfDailyPlanItems.Any(p => p.AcWokey == x.AcKey && (p.AcSuperior == data.Worker || p.AcWorker.Contains(data.Worker)) && p.AdDate >= data.DateFrom.Value && p.AdDate <= data.DateTo.Value))
                .Where(x => !data.Resources.Any() || (keyByResources.Any() && keyByResources.Contains(x.AcKey)))
                .Where(x => string.IsNullOrEmpty(data.Keywords) || x.AcKey.Contains(data.Keywords) || x.AcKeyView.Contains(data.Keywords) || x.AcLnkKey.Contains(data.Keywords) || x.AcLnkKeyView.Contains(data.Keywords) || x.AcParentWO.Contains(data.Keywords) || x.AcParentWOView.Contains(data.Keywords) || x.AcIdent.Contains(data.Keywords) || x.AcName.Contains(data.Keywords) || x.AcReceiver.Contains(data.Keywords))
                .Select(wo => new WorkOrderCardItem
                {
                    AcKey = wo.AcKey,
                    Address = wo.AcReveiverNavigation.AcAddress,
                    Consignee = wo.AcConsignee,
                    Date = wo.AdDate,
                    DocType = wo.AcDocType,
                    Ident = wo.AcIdent,
                    Name = wo.AcName,
                    Picture = wo.AcIdentNavigation.AcPicture,
                    PlanQty = wo.AnPlanQty ?? 0,
                    PrcCompleted = wo.AnPrcCompleted,
                    ProducedQty = wo.AnProducedQty ?? 0,
                    QId = wo.AnQId,
                    Receiver = wo.AcReceiver,
                    Status = wo.AcStatus,
                    StatusMF = wo.AcStatusMF,
                    WoExOperRegCount = wo.AnWOExRegOper.Where(x => x.AcFinished == "F").Count(),                    
                    AdTimeIns = wo.AdTimeIns,
                    AcWorkers = wo.VHfDailyPlanItem.Select(x => x.AcWorker).ToList(),
                    ServicedItem = wo.AcServicedItem,
                    ServicedItemName = wo.AcServicedItemName,
                    ServicedItemStatus = wo.AcServicedItemStatus,
                    ServicedItemType = wo.AnServicedItemType
                });

            // All counts every card matching the filters before any status filter, so the totals
            // cover all statuses, while TotalItems below reflects only the requested ones.
            WorkOrderStatusTotals workOrderStatusTotals = new WorkOrderStatusTotals
            {
                All = workOrders.Count()
            };
            if (data.ProductionType == "SE")
            {
                workOrderStatusTotals.Opened = workOrders.Where(x => x.Status == "N").Count();
                workOrderStatusTotals.Released = workOrders.Where(x => x.Status == "L").Count();
                workOrderStatusTotals.InProgress = workOrders.Where(x => x.Status == "D").Count();
                workOrderStatusTotals.Finished = workOrders.Where(x => x.Status == "I").Count();
            }
            else
            {
                workOrderStatusTotals.Planned = workOrders.Where(x => x.StatusMF == "P").Count();
                workOrderStatusTotals.Opened = workOrders.Where(x => x.StatusMF == "O").Count();
                workOrderStatusTotals.Reserved = workOrders.Where(x => x.StatusMF == "I").Count();
                workOrderStatusTotals.Released = workOrders.Where(x => x.StatusMF == "R").Count();
                workOrderStatusTotals.InProgress = workOrders.Where(x => x.StatusMF == "D").Count();
                workOrderStatusTotals.PartialyFinished = workOrders.Where(x => x.StatusMF == "E").Count();
                workOrderStatusTotals.Finished = workOrders.Where(x => x.StatusMF == "Z").Count();
            }

            // The status filter depends on production type: MF and SVC match data.Statuses against
            // StatusMF, SE against Status, and any other type ignores Statuses. An empty Statuses
            // list keeps every card.
            var pagination = workOrders
                .Where(x => !data.Statuses.Any() || data.ProductionType != "MF" || data.Statuses.Contains(x.StatusMF))
                .Where(x => !data.Statuses.Any() || data.ProductionType != "SE" || data.Statuses.Contains(x.Status))
                .Where(x => !data.Statuses.Any() || data.ProductionType != "SVC" || data.Statuses.Contains(x.StatusMF));

            // TotalItems counts the status-filtered cards before Sort and Paginate, which both
            // take the request. The totals travel serialized as JSON in OtherDataJson.
            PagedResult<WorkOrderCardItem> wosResult = new PagedResult<WorkOrderCardItem>
            {
                TotalItems = pagination.Count(),
                
                Items = pagination
                    .Sort(data)
                    .Paginate(data),
                
                OtherDataJson = JsonConvert.SerializeObject(workOrderStatusTotals)
            };

            return wosResult;
        }

        /// <summary>
        /// Reachable only through IWorkOrderManager. Loads the work order with its ident and
        /// receiver navigations; SingleOrDefault gives null when no key matches and throws if more
        /// than one row has the key.
        /// </summary>
        THfWoex IWorkOrderManager.GetWorkOrderByAcKey(string acKey)
        {
            return DbEntitySet
                .Include(x => x.AcIdentNavigation)
                .Include(x => x.AcReveiverNavigation)
                .SingleOrDefault(x => x.AcKey == acKey);
        }

        /// <summary>
        /// Posts a production receive for a work order. It checks the main receiver/issuer, creates
        /// the temp tables and collects material data. Next it writes the scrap/repair and waste
        /// side-product rows, runs the receive preparation and reads its errors. A failing step
        /// returns at once, so the later steps don't run.
        /// </summary>
        public WorkOrderReceiveDataResponse CreateReceive(PaWoEx data, int userId)
        {
            WorkOrderReceiveDataResponse retVal = new WorkOrderReceiveDataResponse();
            // Success starts true and is cleared only by a failing step or an error row.
            retVal.Success = true;

            // The connection behind the EF context is used directly, so the # temp tables created
            // below live in its session; every later command must use this same conn to see them.
            var conn = Context.Database.GetDbConnection();

            // Holds whichever side-product UPDATE or INSERT text the existence checks below pick.
            // It is reused for the scrap/repair row and then the waste row, and stays empty when
            // all three quantities are zero.
            string query = string.Empty;

            // Receiver / Issuer nabava
            WOGetReceiverIssuerResponse receiverIssuer = ManufacturingHelper.GetReceiverIssuer(conn, data.DocType, "D", data.Ident, string.Empty);

            // A status other than "0" from the receiver/issuer lookup stops the receive before any
            // temp table is created.
            if (receiverIssuer.Status != "0")
            {
                retVal.Success = false;
                retVal.Error = receiverIssuer.Error;
                return retVal;
            }

            // create temp tables
            var temptables = new List<string>
                {
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExMateTemp"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExDeptTemp"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExOper"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExMate"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExProd"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExtSideProducts"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOList"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExError")
                };

            // Each create script comes from ppa_temp_tables_create_text by table name and runs
            // with its newlines and tabs stripped. The scripts run in list order, before the
            // queries below that use #lHF_WOExtSideProducts and #lHF_WOExError.
            temptables.ForEach(x =>
            {
                string sqltemptabcreate = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, sqltemptabcreate);
            });

            // stored procedure pHF_WOPrcssCollDataMtrls
            using (var command = conn.CreateCommand())
            {
                // Runs with the work order key, an empty issue-finished value, fixed document-type
                // codes and both boolean switches false; any exception ends the receive with its
                // message.
                command.CommandText = "pHF_WOPrcssCollDataMtrls";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@p_cPGKey", data.AcKey));
                command.Parameters.Add(new SqlParameter("@p_cIssueFinished", string.Empty));
                command.Parameters.Add(new SqlParameter("@cDNPoslDogIzdaja", "A"));
                command.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdpadek", "B"));
                command.Parameters.Add(new SqlParameter("@cDNPoslDogPrevzemIzdajaOdpadek", "G"));
                command.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdgorek", "C"));
                command.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaNeg", "M"));
                command.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdpadekNeg", "N"));
                command.Parameters.Add(new SqlParameter("@cDNPoslDogIzdajaOdgorekNeg", "O"));
                command.Parameters.Add(new SqlParameter("@p_bProdVariantProduction", false));
                command.Parameters.Add(new SqlParameter("@p_bIsMatIssue", false));

                // Opened only when not already open, so an open session and its temp tables are
                // kept rather than replaced.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();

                }
                catch(Exception ex)
                {
                    retVal.Success = false;
                    retVal.Error = ex.Message;
                    return retVal;
                }
            }
         

            // Scrap and repair share one 'S' row, so it is written when either is non-zero. E.g.
            // ScrapQty 0 and RepairQty 3 write anQty 0 with anRepairQty 3.
            if (data.ScrapQty != 0 || data.RepairQty != 0)
            {
                // Scrap needs the E receiver/issuer and repair the R one. Each is checked only
                // when its own quantity is non-zero, and a status other than "0" aborts before the
                // row is touched.
                if(data.ScrapQty != 0)
                {
                    // Receiver / Issuer odpadek
                    WOGetReceiverIssuerResponse receiverIssuerWaste = ManufacturingHelper.GetReceiverIssuer(conn, data.DocType, "E", data.Ident, string.Empty);

                    if (receiverIssuerWaste.Status != "0")
                    {
                        retVal.Success = false;
                        retVal.Error = receiverIssuerWaste.Error;
                        return retVal;
                    }
                }
                if (data.RepairQty != 0)
                {
                    WOGetReceiverIssuerResponse receiverIssuerReapir = ManufacturingHelper.GetReceiverIssuer(conn, data.DocType, "R", data.Ident, string.Empty);

                    if (receiverIssuerReapir.Status != "0")
                    {
                        retVal.Success = false;
                        retVal.Error = receiverIssuerReapir.Error;
                        return retVal;
                    }
                }
            

                using (var command = conn.CreateCommand())
                {
                    // Looks for an existing 'S' row for this key and ident; its presence decides
                    // UPDATE versus INSERT. A null key or ident is sent as an empty string, the
                    // same way ExecuteSideProductsQuery binds them.
                    command.CommandText = "select * from #lHF_WOExtSideProducts where acType  = 'S' and acKey = @acKey and acIdent = @acIdent";
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@acIdent", data.Ident ?? string.Empty));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }


                    var dataReader = command.ExecuteReader();
                    if (dataReader.HasRows)
                    {
                        // Overwrites both quantities on the existing row rather than adding to
                        // them.
                        query = "UPDATE #lHF_WOExtSideProducts SET anQty = @anQty,  anRepairQty = @anRepairQty WHERE acType  = 'S' AND acKey = @acKey AND acIdent = @acIdent";
                    }
                    else
                    {
                        // New rows take QId, AnNo and UM from the request, use UM for both unit
                        // columns and leave the warehouse empty.
                        query = "INSERT INTO #lHF_WOExtSideProducts(anWoExQId, acKey, anNo, acIdent, acType, anQty, anRepairQty, acUM, acUM1, acWarehouse) VALUES (@anWoExQId, @acKey, @anNo"
                                + ", @acIdent, 'S', @anQty, @anRepairQty, @acUM, @acUM, '')";
                    }

                    // The reader is closed before the next command runs; an open reader blocks
                    // other commands on the same connection unless multiple active result sets are
                    // enabled.
                    dataReader.Close();

                }

                try
                {
                    // ScrapQty goes in as anQty; the repair quantity is bound inside the helper
                    // from data.RepairQty.
                    ExecuteSideProductsQuery(conn, query, data, data.ScrapQty);
                }
                catch(Exception ex)
                {
                    retVal.Success = false;
                    retVal.Error = ex.Message;
                    return retVal;
                }

            }

            // Waste gets its own 'W' row and needs the F receiver/issuer. It is independent of
            // scrap and repair, so one receive may write both rows.
            if (data.WasteQty != 0)
            {
                // Receiver / Issuer odgorky
                WOGetReceiverIssuerResponse receiverIssuerAccretion = ManufacturingHelper.GetReceiverIssuer(conn, data.DocType, "F", data.Ident, string.Empty);

                if (receiverIssuerAccretion.Status != "0")
                {
                    retVal.Success = false;
                    retVal.Error = receiverIssuerAccretion.Error;
                    return retVal;
                }

                using (var command = conn.CreateCommand())
                {
                    command.CommandText = "select * from #lHF_WOExtSideProducts where acType  = 'W' and acKey = @acKey and acIdent = @acIdent";
                    command.CommandType = CommandType.Text;
                    command.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                    command.Parameters.Add(new SqlParameter("@acIdent", data.Ident ?? string.Empty));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }


                    var dataReader = command.ExecuteReader();
                    if (dataReader.HasRows)
                    {
                        // Only anQty is updated for waste.
                        query = "UPDATE #lHF_WOExtSideProducts SET anQty = @anQty WHERE acType  = 'W' AND acKey = @acKey AND acIdent = @acIdent";
                    }
                    else
                    { 
                        query = "INSERT INTO #lHF_WOExtSideProducts(anWoExQId, acKey, anNo, acIdent, acType, anQty, acUM, acUM1, acWarehouse) VALUES (@anWoExQId, @acKey, @anNo"
                               + ", @acIdent, 'W', @anQty, @acUM, @acUM, '')";
                    }

                    dataReader.Close();

                }

                try
                {
                    // WasteQty goes in as anQty.
                    ExecuteSideProductsQuery(conn, query, data, data.WasteQty);
                }
                catch(Exception ex)
                {
                    retVal.Success = false;
                    retVal.Error = ex.Message;
                    return retVal;
                }
            }

            using (var command = conn.CreateCommand())
            {
                // Runs after the side-product writes. Null ident, UM, warehouse, department and
                // cost driver are sent as empty strings, alongside the date, produced quantity,
                // finished flag and user.
                command.CommandText = "pHF_WOPostWriteProdPrep";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cWOKey", data.AcKey));
                command.Parameters.Add(new SqlParameter("@cIdent", data.Ident != null ? data.Ident : string.Empty));
                command.Parameters.Add(new SqlParameter("@cUM", data.UM != null ? data.UM : string.Empty));
                command.Parameters.Add(new SqlParameter("@dtWODate", data.Date));
                command.Parameters.Add(new SqlParameter("@fQty", data.ProducedQty));
                command.Parameters.Add(new SqlParameter("@cWareHouse", data.Warehouse != null ? data.Warehouse : string.Empty));
                command.Parameters.Add(new SqlParameter("@cDept", data.Dept != null ? data.Dept : string.Empty));
                command.Parameters.Add(new SqlParameter("@cCostDrv", data.CostDrv != null ? data.CostDrv : string.Empty));
                command.Parameters.Add(new SqlParameter("@bRcvFinished", data.Finished));
                command.Parameters.Add(new SqlParameter("@p_nUserID", userId));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();

                }catch(Exception ex)
                {
                    retVal.Success = false;
                    retVal.Error = ex.Message;
                    return retVal;
                }

                // The same command is reused for the error read: CommandText and type change, but
                // the procedure's parameters stay in the collection and @acKey is added beside
                // them.
                command.CommandText = "select * from #lHF_WOExError WHERE acKey = @acKey";
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                // Gathers every acError row for this key, but only the first is reported. Any row
                // makes the call a failure even though every procedure ran without an exception.
                List<string> err = new List<string>();
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            err.Add(dataReader.GetString(dataReader.GetOrdinal("acError")));
                        }
                    }
                }

                if (err.Count > 0)
                {
                    retVal.Success = false;
                    retVal.Error = err[0];
                }
            }

            return retVal;
        }

        /// <summary>
        /// Binds the full parameter set for either side-product statement, whichever names the text
        /// uses. qty is an object, so the caller's scrap or waste value is handed to SqlParameter
        /// as is. Exceptions aren't caught here; the callers turn them into a failed response.
        /// </summary>
        private static void ExecuteSideProductsQuery(DbConnection conn, string query, PaWoEx data, object qty)
        {
            using (var command = conn.CreateCommand())
            {
                command.CommandText = query;
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new SqlParameter("@anWoExQId", data.QId));
                command.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));
                command.Parameters.Add(new SqlParameter("@anNo", data.AnNo));
                command.Parameters.Add(new SqlParameter("@acIdent", data.Ident ?? string.Empty));
                command.Parameters.Add(new SqlParameter("@anQty", qty));
                command.Parameters.Add(new SqlParameter("@anRepairQty", data.RepairQty));
                command.Parameters.Add(new SqlParameter("@acUM", data.UM ?? string.Empty));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Posts a receive for an SE work order: three procedures run in a fixed order on one
        /// command, then #lHF_WOExError is read as in CreateReceive. It does no receiver/issuer
        /// check and writes no side-product rows; waste goes straight to the preparation procedure.
        /// The first exception returns Success false with its message.
        /// </summary>
        public WorkOrderReceiveDataResponse CreateReceiveSE(PaWoEx data, int userId)
        {
            WorkOrderReceiveDataResponse retVal = new WorkOrderReceiveDataResponse();
            retVal.Success = true;

            var conn = Context.Database.GetDbConnection();

            // Only three temp tables are created here; the error table is among them because the
            // final read depends on it.
            new List<string>
                {
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExItemSETemp"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExKey"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExError")
                }.ForEach(x =>
                {
                    string sqltemptabcreate = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, sqltemptabcreate);
                });

            // One command is reused for every step, so Parameters.Clear runs before each procedure
            // to drop the previous step's bindings.
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pHF_WOPostWriteSEPrep";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Clear();
                command.Parameters.Add(new SqlParameter("@p_cKeyWO", data.AcKey));
                // Issue "0" and receive "1" are fixed, with a null receiver and the request's
                // produced and waste quantities.
                command.Parameters.Add(new SqlParameter("@p_cIssue", "0"));
                command.Parameters.Add(new SqlParameter("@p_cReceive", "1"));
                command.Parameters.Add(new SqlParameter("@p_dDate", data.Date));
                command.Parameters.Add(new SqlParameter("@p_nWOQty", data.ProducedQty));
                command.Parameters.Add(new SqlParameter("@p_nWOWasteQty", data.WasteQty));
                command.Parameters.Add(new SqlParameter("@p_cReceiver", null));
                command.Parameters.Add(new SqlParameter("@p_nUserID", userId));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    retVal.Success = false;
                    retVal.Error = ex.Message;
                    return retVal;
                }

                // Second step, keyed only by the work order; it runs only after the preparation
                // succeeded.
                command.CommandText = "pHF_WOLnkDocPrepSE";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Clear();
                command.Parameters.Add(new SqlParameter("@p_cKey", data.AcKey));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    retVal.Success = false;
                    retVal.Error = ex.Message;
                    return retVal;
                }




                // Third step passes the produced quantity, QtySeries, the request date, the user
                // and the fixed T values for the manual and stock-update parameters.
                command.CommandText = "pHF_WOExMakeQtyExit";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Clear();
                command.Parameters.Add(new SqlParameter("@cKljuc", data.AcKey));
                command.Parameters.Add(new SqlParameter("@nProizPozKolicina", data.ProducedQty));
                command.Parameters.Add(new SqlParameter("@nKolicSarza", data.QtySeries));
                command.Parameters.Add(new SqlParameter("@cIsManual", "T"));
                command.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                command.Parameters.Add(new SqlParameter("@p_dDate", data.Date));
                command.Parameters.Add(new SqlParameter("@p_cUpdateStock", "T"));


                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                try
                {
                    command.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    retVal.Success = false;
                    retVal.Error = ex.Message;
                    return retVal;
                }

                // Parameters aren't cleared before this read, so the third procedure's bindings
                // remain next to @acKey.
                command.CommandText = "select * from #lHF_WOExError WHERE acKey = @acKey";
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new SqlParameter("@acKey", data.AcKey ?? string.Empty));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                List<string> err = new List<string>();
                using (var dataReader = command.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            err.Add(dataReader.GetString(dataReader.GetOrdinal("acError")));
                        }
                    }
                }

                // As in CreateReceive, only the first error row is returned.
                if (err.Count > 0)
                {
                    retVal.Success = false;
                    retVal.Error = err[0];
                }
            }

            return retVal;
        }

        /// <summary>
        /// Calls pHF_WOGetReceiverIssuer on the context connection and copies its four output
        /// values into the response, echoing the inputs. No exception is caught here, unlike in the
        /// receive methods.
        /// </summary>
        public WOGetReceiverIssuerResponse GetReceiverIssuer(string docType, string type, string ident)
        {
            WOGetReceiverIssuerResponse retVal = new WOGetReceiverIssuerResponse();

            var conn = Context.Database.GetDbConnection();

            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pHF_WOGetReceiverIssuer";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cDNPoslDog", docType));
                command.Parameters.Add(new SqlParameter("@cTip", type));
                command.Parameters.Add(new SqlParameter("@cIdent", ident));
                // The output sizes fix the lengths read back: 30 characters for receiver and
                // issuer, 1 for status and the auto-invoice value.
                SqlParameter parameter = new SqlParameter("@cPrejemnik", SqlDbType.VarChar, 30);
                parameter.Direction = ParameterDirection.Output;
                command.Parameters.Add(parameter);
                parameter = new SqlParameter("@cIzdajatelj", SqlDbType.VarChar, 30);
                parameter.Direction = ParameterDirection.Output;
                command.Parameters.Add(parameter);
                parameter = new SqlParameter("@cStatus", SqlDbType.VarChar, 1);
                parameter.Direction = ParameterDirection.Output;
                command.Parameters.Add(parameter);
                parameter = new SqlParameter("@p_cAutoInvoSerialNo", SqlDbType.VarChar, 1);
                parameter.Direction = ParameterDirection.Output;
                command.Parameters.Add(parameter);

                // Each output starts as an empty string before the call.
                command.Parameters["@cPrejemnik"].Value = string.Empty;
                command.Parameters["@cIzdajatelj"].Value = string.Empty;
                command.Parameters["@cStatus"].Value = string.Empty;
                command.Parameters["@p_cAutoInvoSerialNo"].Value = string.Empty;

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                // Values are read only after ExecuteNonQuery. A NULL output comes back as DBNull,
                // whose ToString is empty, so every field ends as a string. CreateReceive treats a
                // Status other than "0" in this response type as failure.
                retVal.Receiver = command.Parameters["@cPrejemnik"].Value.ToString();
                retVal.Issuer = command.Parameters["@cIzdajatelj"].Value.ToString();
                retVal.DocType = docType;
                retVal.Type = type;
                retVal.Ident = ident;
                retVal.Status = command.Parameters["@cStatus"].Value.ToString();
                retVal.AutoInvoSerialNo = command.Parameters["@p_cAutoInvoSerialNo"].Value.ToString();
            }

            return retVal;
        }

        public IEnumerable<WOCloseCheckingsResponse> GetWOCloseCheckings(string key, string prodType)
        {
            // The SQL text is loaded from the resource Manufacturing.GetWOCloseCheckings and run
            // through SpCall with the work order key and production type, each row mapped to
            // WOCloseCheckingsResponse.
            var sql = SqlResourceHelper.GetResourceContent("Manufacturing.GetWOCloseCheckings");

            return SpCall
                .WithContext(Context)
                .WithSql(sql)
                .WithParameter(ManufacturingParams.WOKeyParameter, key)
                .WithParameter(ManufacturingParams.WOProdType, prodType)
                .Execute<WOCloseCheckingsResponse>();
        }

        /// <summary>
        /// Closes the work order through pHF_WOClose, stamped with the machine's local
        /// DateTime.Now. Returns true when the procedure runs and false on any exception,
        /// discarding its message.
        /// </summary>
        public bool WOClose(string key)
        {
            try
            {
                var conn = Context.Database.GetDbConnection();


                using (var command = conn.CreateCommand())
                {
                    command.CommandText = "pHF_WOClose";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@cKljuc", key));
                    command.Parameters.Add(new SqlParameter("@dtZaprto", DateTime.Now));
                    command.Parameters.Add(new SqlParameter("@p_IsFA", null));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    command.ExecuteNonQuery();
                }

                // Closed after the procedure runs, so later calls on this context reopen it
                // through their State checks.
                conn.Close();

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }
    }
}
