/*
 * Reads, creates, deletes and confirms work order items, their resources and their work and
 * material records. Most procedure-backed calls follow one order: fetch a script by name and a
 * semicolon-separated list of table names from the context's connection, strip line breaks and
 * tabs from it, execute it, and only then call a stored procedure through SpCall on the same
 * context. Lookups and listings are plain EF Core queries, deletes go straight to the database
 * through ExecuteDelete, and inserts go through the change tracker and SaveChanges. The injected
 * database context and set item manager are the only state the methods share.
 */
#pragma warning disable CS8629

using System.Data;
using System.Dynamic;
using System.Linq.Expressions;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Manufacturing;
using LanreVex.WebApiLibs.Extensions;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.Data.Common;
namespace LanreVex.WebApiDomain.Managers.v2;

/// <summary>
/// Manager for work order item rows; the base class supplies the Context and the DbEntitySet of
/// work order items used by the delete, numbering and insert methods.
/// </summary>
public class WorkOrderItemsV2Manager : BaseManager<THfWoexItem>, IWorkOrderItemsV2Manager
{
    /// <summary>
    /// Used by both add methods to confirm that an ident exists and to take its name and unit of
    /// measure before a row is built.
    /// </summary>
    private readonly ISetItemManager _setItemManager;

    public WorkOrderItemsV2Manager(PantheonDbContext context, ISetItemManager setItemManager)
        : base(context)
    {
        _setItemManager = setItemManager;
    }

    /// <summary>
    /// Runs the table-setup script for the listed tables, then calls the material preparation
    /// procedure for one work order key and returns its rows as typed objects.
    /// </summary>
    IEnumerable<LhfWoExMateTemp> IWorkOrderItemsV2Manager.GetWOMaterials(string key)
    {
        var connection = Context.Database.GetDbConnection();
        // The semicolon list names the tables that GetScript builds text for; the same procedure
        // runs in ConfirmMaterialsIssue with a longer list, so each list belongs to its own call.
        var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_WOExMateTemp;lHF_WOExMate;lHF_WOExMateS;lHF_WOExDeptTemp;lHF_WOExtSideProducts;lHF_WOExError");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        // The script must run before the procedure call below, on the context's connection, so
        // whatever it sets up is already there when the procedure runs.
        connection.ExecuteSqlQueryScript(text);
        var result = SpCall
            .WithContext(Context)
            .WithParameter("@p_cKey", key)
            .WithSpName("pRW_WOMaterialsPrepWrite")
            .Execute<LhfWoExMateTemp>()
            .AsQueryable();

        if (result == null)
        {
            return Enumerable.Empty<LhfWoExMateTemp>();
        }

        var finalResult = result as IEnumerable<LhfWoExMateTemp>;
        return finalResult!;
    }

    /// <summary>
    /// Same pattern as GetWOMaterials, but with a different table list and the operation
    /// preparation procedure, returning operation rows for the given key.
    /// </summary>
    IEnumerable<LhfWoExOperTemp> IWorkOrderItemsV2Manager.GetWOOperations(string key)
    {
        var connection = Context.Database.GetDbConnection();
        // This list ends with a semicolon, unlike the material list, so the string passed to
        // GetScript carries a trailing empty entry.
        var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_WOExOperTemp;lhf_WOExOper;lHF_WOExRegOperExp;lHF_WOExOperWorkHoldUp;lHF_WOExOperWorkScrap;lHF_WOExError;lHF_WOExOperWorkTemp;lHF_WOExCostsTemp;lHF_WOExCoopTemp;");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);
        var result = SpCall
            .WithContext(Context)
            .WithParameter("@p_cKey", key)
            .WithSpName("pRW_WOOperationsPrepWrite")
            .Execute<LhfWoExOperTemp>()
            .AsQueryable();

        if (result == null)
        {
            return Enumerable.Empty<LhfWoExOperTemp>();
        }

        var finalResult = result as IEnumerable<LhfWoExOperTemp>;
        return finalResult!;
    }

    /// <summary>
    /// Lists open registration events from two sources as one shape and narrows them by the
    /// request; the result is a deferred query that runs only when enumerated.
    /// </summary>
    IEnumerable<PaWoExRegOper> IWorkOrderItemsV2Manager.GetWoExRegOperActive(WorkOrderListRequest data)
    {
        // If No is empty or not a number, TryParse leaves anNo at 0, and 0 turns the number
        // condition off; "12" keeps only rows with AnNo 12, while "abc" keeps every number.
        int.TryParse(data.No, out var anNo);

        // KeyList is replaced with an empty list when null so the filter below can test Count and
        // Contains without a null check; note that this writes back into the caller's request
        // object.
        data.KeyList ??= new List<string>();

        // Each condition is skipped when its request value is empty; the worker test matches
        // either the worker or the parent worker, and a non-empty KeyList restricts rows to those
        // keys.
        Expression<Func<PaWoExRegOper, bool>> filter = x =>
               (string.IsNullOrEmpty(data.Key) || x.AcKey == data.Key)
            && (anNo == 0 || x.AnNo == anNo)
            && (string.IsNullOrEmpty(data.ResursID) || x.ResursID == data.ResursID)
            && (string.IsNullOrEmpty(data.Worker) || x.Worker == data.Worker || x.ParentWorker == data.Worker)
            && ((data.KeyList.Count == 0) || data.KeyList.Contains(x.AcKey));

        // First source: registration rows whose finished flag is "F", mapped directly, with a
        // missing calendar id turned into 0.
        var resultOne = Context.THfWoexRegOpers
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
                CalendarQId = x.AnCalendarQid ?? 0,
                Priority = x.AnPriority,
                QId = x.AnQid,
                Descr = x.AcDescr,
            });

        // Second source: rows whose exported flag is "F"; the insert time stands in for the event
        // time, the exported flag fills Finished, and every row gets the fixed event type "OE".
        var resultTwo = Context.THfWoexRegOperExps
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
                EventTime = x.AdTimeIns!.Value,
                EventType = "OE",
                CalendarQId = x.AnCalendarQid ?? 0,
                Priority = x.AnPriority,
                QId = x.AnQid,
                Descr = x.AcDescr
            });

        // The filter is applied once after Concat, so both sources are narrowed by the same
        // conditions; both projections set the same members, which Concat needs in order to merge
        // them into one query.
        return resultOne.Concat(resultTwo).Where(filter);
    }

    /// <summary>
    /// Deletes a work order item or one of its resources. ResQid 0 means the whole item; otherwise
    /// only that resource is removed, and the item is removed as well once it has no resources
    /// left. Any exception is caught and its message added to Errors.
    /// </summary>
    WebApi.Contracts.GenericResponse IWorkOrderItemsV2Manager.Delete(int QId, int ResQid)
    {
        var response = new WebApi.Contracts.GenericResponse() { Success = true, Errors = new List<string>() };

        response.Success = true;
        try
        {
            // The link check comes first, so an item linked to a move item is never touched; in
            // that case Success is false and Errors stays empty.
            var exists = Context.THfLinkMoveItemWoexItems.Where(x => x.AnWoexItemQid == QId).Any();
            if (exists)
            {
                response.Success = false; // unable to delete because item has move and cannot be deleted
                return response;
            }

            // ExecuteDelete issues the DELETE immediately in the database and does not pass
            // through the change tracker, so no SaveChanges is needed.
            if (ResQid == 0)
            {
                DbEntitySet.Where(x => x.AnQid == QId).ExecuteDelete();
            }
            else
            {
                // The resource is deleted before the count check so the check sees the remaining
                // resources; with resources 7 and 8 on item 5, Delete(5, 7) leaves the item, and a
                // later Delete(5, 8) removes it.
                Context.THfWoexItemResources.Where(x => x.AnQid == ResQid).ExecuteDelete();
                if (!Context.THfWoexItemResources.Where(x => x.AnWoexItemQid == QId).Any())
                {
                    DbEntitySet.Where(x => x.AnQid == QId).ExecuteDelete();
                }
            }
        }
        catch (System.Exception ex)
        {
            // The exception message is the only error text returned; it is added to the list
            // created at the start of the method.
            response.Success = false;
            response.Errors.Add(ex.Message);
            return response;
        }

        return response;
    }

    /// <summary>
    /// Returns daily plan entries for a lookup, leaving out those with status 2; a null or empty
    /// search matches all of them.
    /// </summary>
    public IEnumerable<LookupItemResponse> GetDailyPlanItems(string search)
    {
        // The search is a substring match on the view key, the key and the work order key;
        // Distinct removes duplicate key, designation and name triples before sorting by key in
        // descending order.
        return Context.VHfDailyPlanItems
            .Where(x => x.AnStatus != 2)
            .Where(x => string.IsNullOrEmpty(search)
                        || x.AcKeyView.Contains(search)
                        || x.AcKey.Contains(search)
                        || x.AcWokey.Contains(search))
            .Select(x => new LookupItemResponse()
            {
                Key = x.AcKey,
                Designation = x.AcKeyView,
                Name = x.AcSuperior
            })
            .Distinct()
            .OrderByDescending(x => x.Key);
    }

    /// <summary>
    /// Transfers a work order operation to a daily plan through a stored procedure and reports only
    /// whether the call threw.
    /// </summary>
    public bool AddOperationOnDailyPlan(string WoKey, string DPKey, int WoExItemResQid, bool addOnLastInWork)
    {
        try
        {
            // When addOnLastInWork is true, the plan key is sent as an empty string and the
            // active-plan flag is set, so DPKey is ignored in that case.
            SpCall
                .WithContext(Context)
                .WithParameter("@p_cWOKey", WoKey)
                .WithParameter("@p_cDPKey", addOnLastInWork ? string.Empty : DPKey)
                .WithParameter("@p_bAddOnActiveDP", addOnLastInWork)
                .WithParameter("@p_nWOExItemResourceQId", WoExItemResQid)
                .WithSpName("pHF_TransferWOToDailyPlan")
                .ExecuteCommand();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Posts all materials for a work order key in one procedure call and turns any returned rows
    /// into errors.
    /// </summary>
    public GenericResponse FinishAllMaterials(string acKey)
    {
        var returnValue = new GenericResponse { Success = true, Errors = new List<string>() };
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOExtSideProducts;lHF_WOExError;lHF_WOExMate;lHF_WOLIst;lHF_WOExProd");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        // The setup script runs outside the try block, so a failure here propagates to the caller
        // instead of coming back in the response.
        connection.ExecuteSqlQueryScript(text);
        try
        {
            var result = SpCall
                .WithContext(Context)
                    .WithParameter("@p_cKey", acKey)
                    .WithSpName("pRW_WOPostWriteMatePrepMass")
                    .Execute<SpExecResult>();

            // Any row returned by the procedure counts as a failure; Errors is then replaced by
            // the Error text of each row, and an empty result leaves Success true.
            if (result.IsNonEmpty())
            {
                returnValue.Success = false;
                returnValue.Errors = result.Select(x => x.Error).ToList();
            }
        }
        catch (System.Exception ex)
        {
            returnValue.Success = false;
            returnValue.Errors.Add(ex.Message);
            return returnValue;
        }

        return returnValue;
    }

    /// <summary>
    /// Computes the next line number for a work order by adding the configured step to the highest
    /// existing number.
    /// </summary>
    public int GetNewAnNo(string key)
    {
        // The step comes from the first settings row; when that table has no rows or the value is
        // null, the step is 1, so an order whose highest item is 7 would get 8.
        var prStNoStep = Context.THfSetParam.Select(x => x.AnPrStNoStep).FirstOrDefault() ?? 1;

        // Max over the column as int? yields null when the order has no items yet, so numbering
        // then starts at the step. With a step of 10, an order whose highest item is 30 gets 40,
        // and an empty order gets 10.
        return (DbEntitySet.Where(x => x.AcKey == key).Select(x => (int?)x.AnNo).Max() ?? 0) + prStNoStep;
    }

    /// <summary>
    /// Reads default values for an ident from a stored procedure that returns them only through
    /// output parameters, using a raw ADO.NET command on the context's connection.
    /// </summary>
    public WorkOrderItemsDefaults GetIdentDefaults(string ident)
    {
        var response = new WorkOrderItemsDefaults();

        // The using statement disposes only the command; the connection belongs to the context and
        // is not closed here, even when this method opened it.
        using var command = Context.Database.GetDbConnection().CreateCommand();
        command.CommandText = "pHF_GetIdentDefaults";
        command.CommandType = CommandType.StoredProcedure;
        command.Parameters.Add(new SqlParameter("@p_cIdent", ident));
        // Each output parameter's name, type and size must match what the reads below expect,
        // because values are taken back by name after execution.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cType", SqlDbType.NVarChar, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStVariantSubLvl", SqlDbType.TinyInt, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStQty1", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStBatch", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStQtyBase", SqlDbType.Int, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStUM", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStScrapIdent", SqlDbType.NVarChar, 16, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStScrapPrc", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStWastePrc", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStQtyFormula", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStQty2", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStUMTime", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStQty3", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStQtyBase3", SqlDbType.Int, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStUM3", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStResursID", SqlDbType.NVarChar, 16, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStIncomeGrp", SqlDbType.NVarChar, 9, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStNoOfWrk", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStOperationType", SqlDbType.NVarChar, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStDelayType", SqlDbType.NVarChar, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStDelayQty", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStC1", SqlDbType.NVarChar, 30, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStC2", SqlDbType.NVarChar, 30, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStC3", SqlDbType.NVarChar, 30, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStC4", SqlDbType.NVarChar, 30, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStC5", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStC6", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nPrStC7", SqlDbType.Float, 1, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStC8", SqlDbType.NVarChar, 2000, null, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_cPrStETAdditive", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));

        // The command needs an open connection; opening it only when it is not already open avoids
        // failing on a connection the context is already using.
        if (command.Connection!.State != ConnectionState.Open)
        {
            command.Connection.Open();
        }

        // ExecuteNonQuery fills the output parameters; they can only be read after this call
        // returns.
        command.ExecuteNonQuery();

        response.cIdent = ident;
        // Values are read back by parameter name into the typed fields of the response; the
        // requested ident itself is copied straight from the input.
        response.cType = ProcedureHelper.GetParameterData<string>(command, "@p_cType");
        response.nPrStVariantSubLvl = ProcedureHelper.GetParameterData<byte>(command, "@p_nPrStVariantSubLvl");
        response.nPrStQty1 = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStQty1");
        response.nPrStBatch = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStBatch");
        response.nPrStQtyBase = ProcedureHelper.GetParameterData<int>(command, "@p_nPrStQtyBase");
        response.cPrStUM = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStUM");
        response.cPrStScrapIdent = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStScrapIdent");
        response.nPrStScrapPrc = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStScrapPrc");
        response.nPrStWastePrc = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStWastePrc");
        response.cPrStQtyFormula = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStQtyFormula");
        response.nPrStQty2 = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStQty2");
        response.cPrStUMTime = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStUMTime");
        response.nPrStQty3 = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStQty3");
        response.nPrStQtyBase3 = ProcedureHelper.GetParameterData<int>(command, "@p_nPrStQtyBase3");
        response.cPrStUM3 = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStUM3");
        response.cPrStResursID = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStResursID");
        response.cPrStIncomeGrp = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStIncomeGrp");
        response.nPrStNoOfWrk = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStNoOfWrk");
        response.cPrStOperationType = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStOperationType");
        response.cPrStDelayType = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStDelayType");
        response.nPrStDelayQty = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStDelayQty");
        response.cPrStC1 = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStC1");
        response.cPrStC2 = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStC2");
        response.cPrStC3 = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStC3");
        response.cPrStC4 = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStC4");
        response.nPrStC5 = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStC5");
        response.nPrStC6 = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStC6");
        response.nPrStC7 = ProcedureHelper.GetParameterData<double>(command, "@p_nPrStC7");
        response.cPrStC8 = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStC8");
        response.cPrStETAdditive = ProcedureHelper.GetParameterData<string>(command, "@p_cPrStETAdditive");

        return response;
    }

    /// <summary>
    /// Inserts a material line for a work order; it returns false when the ident is unknown or when
    /// any step throws, including the defaults lookup and the save.
    /// </summary>
    public bool AddWorkOrderMaterial(WorkOrderItemsCreate request)
    {
        try
        {
            // The ident must exist in the set items; its name and unit of measure become the
            // description and unit of the new line.
            var ident = _setItemManager.Get().FirstOrDefault(x => x.AcIdent == request.Ident);
            if (ident == null)
            {
                return false;
            }

            // Only the base quantity and the delay type are taken from the ident defaults; the
            // line number comes from request.No as given, and GetNewAnNo is one source for the
            // next free number.
            var identDefaults = GetIdentDefaults(request.Ident);
            // Plan quantity and the first quantity are both set to the requested plan quantity,
            // and the issue percentage is fixed at 100.
            var data = new THfWoexItem()
            {
                AcKey = request.AcKey,
                AnNo = request.No,
                AcIdent = request.Ident,
                AcDescr = ident.AcName,
                AcUm = ident.AcUm,
                AcOperationType = string.Empty,
                AnQtyBase = identDefaults.nPrStQtyBase,
                AnPlanQty = (double)request.PlanQty,
                AnQty1 = (double)request.PlanQty,
                AnIssuePerc = 100,
                AcScrapIdent = string.Empty,
                AcDelayType = identDefaults.cPrStDelayType.ToString(),
            };
            DbEntitySet.Add(data);
            Context.SaveChanges();

            return true;
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Inserts an operation line together with one resource row for it, saved in a single
    /// SaveChanges; any exception, including a missing work order, yields false.
    /// </summary>
    public bool AddWorkOrderOperation(WorkOrderItemsCreate request)
    {
        const int executionPerc = 100;

        try
        {
            // First throws when no work order has this key, and the catch block turns that into a
            // false result.
            var planQty = Context.THfWoexs.First(x => x.AcKey == request.AcKey).AnPlanQty;
            // Sets the per-piece quantity on the request: with Qty1 3 and an order plan quantity
            // of 12 this gives 0.25, and a null or non-positive plan quantity gives 0.
            request.PlanQty = (planQty != null && planQty > 0) ? request.Qty1 / (decimal)planQty : 0;
            var ident = _setItemManager.Get().FirstOrDefault(x => x.AcIdent == request.Ident);
            if (ident == null)
            {
                return false;
            }

            var identDefaults = GetIdentDefaults(request.Ident);
            var hfSetParam = Context.THfSetParam.FirstOrDefault();
            // The unit of measure is derived from the settings time-unit code through UmTimeToUm,
            // and the base quantity is converted to an int from the settings value; FirstOrDefault
            // returning null here ends in the catch block.
            var data = new THfWoexItem()
            {
                AcKey = request.AcKey,
                AnNo = request.No,
                AcIdent = request.Ident,
                AcDescr = ident.AcName,
                AcUm = UmTimeToUm(hfSetParam!.AcPrStUmtime, hfSetParam),
                AcUmtime = hfSetParam.AcPrStUmtime,
                AcOperationType = "D",
                AnQtyBase = Convert.ToInt32(hfSetParam.AcPrStBaseOper),
                AnPlanQty = 0,
                AnQty1 = 0,
                AnIssuePerc = 100,
                AcScrapIdent = string.Empty,
                AcDelayType = "Z"
            };
            // The item is only added to the tracker here, so its database key may not exist yet;
            // the resource also references it through the navigation property, which is how EF
            // Core relates the two before the key is generated.
            var itemAdded = DbEntitySet.Add(data).Entity;

            // A missing resource id becomes an empty string, and the execution percentage is fixed
            // at 100 by the constant above.
            var dataRes = new THfWoexItemResource()
            {
                AcResursId = request.ResursID != null ? request.ResursID : string.Empty,
                AnWoexItemQid = itemAdded.AnQid,
                AnWoExItem = itemAdded,
                AnQty1 = (double)request.Qty1,
                AnQty2 = (double)request.Qty3,
                AnPlanQty = (planQty != null && planQty > 0) ? (double)(request.Qty1 + request.Qty3 / planQty).Value : (double)request.Qty1,
                AnExecutionPerc = executionPerc
            };
            Context.THfWoexItemResources.Add(dataRes);

            // One SaveChanges writes both the item and its resource, so a failure leaves neither
            // of them saved.
            Context.SaveChanges();

            return true;
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Adds or updates a temporary data row keyed by its link id, depending on whether a row with
    /// that id already exists.
    /// </summary>
    public async Task<bool> AddWorkOrderItemTempData(TWtWoExItemTempData item)
    {
        // The existence check sits outside the try block, so a database error here propagates
        // instead of returning false.
        var exists = await Context.TWtWoExItemTempData.AnyAsync(x => x.AnLnkQid == item.AnLnkQid);

        try
        {
            if (exists)
            {
                // Update attaches the passed object and marks it as modified, so its values
                // replace those of the stored row when SaveChanges runs.
                Context.TWtWoExItemTempData.Update(item);
            }
            else
            {
                await Context.TWtWoExItemTempData.AddAsync(item);
            }

            await Context.SaveChangesAsync();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Fetches the temporary data row for a link id without tracking, or null when none exists.
    /// </summary>
    public async Task<TWtWoExItemTempData?> GetWorkOrderItemTempData(int anLnkQid)
    {
        return await Context.TWtWoExItemTempData
            .AsNoTracking()
            .FirstOrDefaultAsync(x => x.AnLnkQid == anLnkQid);
    }

    /// <summary>
    /// Maps a one-letter time unit code to the matching unit string from the settings row; "O"
    /// selects month, and any unknown code falls back to the hour unit, the same as "H".
    /// </summary>
    private string UmTimeToUm(string amTime, THfSetParam hfSetParam)
    {
        switch (amTime)
        {
            case "S": return hfSetParam.AcPrStUmsecond;
            case "M": return hfSetParam.AcPrStUmminute;
            case "H": return hfSetParam.AcPrStUmhour;
            case "D": return hfSetParam.AcPrStUmday;
            case "W": return hfSetParam.AcPrStUmweek;
            case "O": return hfSetParam.AcPrStUmmonth;
            default: return hfSetParam.AcPrStUmhour;
        }
    }

    /// <summary>
    /// Confirms material issue by calling the same procedure as GetWOMaterials, but with date,
    /// material JSON and custom JSON, the confirm flag set and data retrieval turned off; the rows
    /// returned are execution results.
    /// </summary>
    IEnumerable<SpExecResult> IWorkOrderItemsV2Manager.ConfirmMaterialsIssue(WoExMaterialsConfirm data)
    {
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text",
            "lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOExtSideProducts;lHF_WOExMate;lHF_WOExMateS;lHF_WOList;lHF_WOExError;lHF_WOExProd;lHF_WOExProdNeg;lWT_WOExItemCustomData");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);

        // The procedure is called only after the script above has run for the longer table list
        // this call uses.
        var result = SpCall
            .WithContext(Context)
            .WithParameter("@p_cKey", data.AcKey)
            .WithParameter("@p_dDate", data.Date)
            .WithParameter("@p_cMaterialsData", data.MaterialsDataJson)
            .WithParameter("@p_cCustomData", data.CustomDataJson)
            .WithParameter("@p_bConfirm", true)
            .WithParameter("@p_bRetrieveData", false)
            .WithSpName("pRW_WOMaterialsPrepWrite")
            .Execute<SpExecResult>();

        if (result == null)
        {
            return Enumerable.Empty<SpExecResult>();
        }

        var finalResult = result as IEnumerable<SpExecResult>;
        return finalResult!;
    }

    /// <summary>
    /// Confirms operation work by calling the same procedure as GetWOOperations, passing the key as
    /// the work order key parameter along with the JSON payloads and three flags that select work,
    /// material and receiving confirmation.
    /// </summary>
    IEnumerable<SpExecResult> IWorkOrderItemsV2Manager.ConfirmOperationsWork(WoExOperationsConfirm data)
    {
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text",
            "lHF_WOExOperTemp;lhf_WOExOper;lHF_WOExRegOperExp;lHF_WOExOperWorkHoldUp;lHF_WOExOperWorkScrap;lHF_WOExError;lHF_WOExtSideProducts;lHF_WOExOperWorkTemp;lHF_WOExCostsTemp;lHF_WOExCoopTemp;lHF_WOExProd;lHF_WOExProdNeg;lHF_WOExMate;lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOList;lWT_WOExItemCustomData");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);

        // Every payload string and flag is passed through unchanged from the request; this method
        // adds nothing of its own.
        var result = SpCall
            .WithContext(Context)
            .WithParameter("@p_cWOKey", data.AcKey)
            .WithParameter("@p_dDate", data.Date)
            .WithParameter("@p_cOperationsData", data.OperationData)
            .WithParameter("@p_cScrapRepairData", data.ScrapRepairData)
            .WithParameter("@p_cHoldUpsData", data.HoldUpData)
            .WithParameter("@p_cMaterialsData", data.MaterialsData)
            .WithParameter("@p_cCustomData", data.CustomDataJson)
            .WithParameter("@p_bConfirmWork", data.ConfirmWork)
            .WithParameter("@p_bConfirmMaterials", data.ConfirmMaterials)
            .WithParameter("@p_bConfirmReceiving", data.ConfirmReceiving)
            .WithSpName("pRW_WOOperationsPrepWrite")
            .Execute<SpExecResult>();

        if (result == null)
        {
            return Enumerable.Empty<SpExecResult>();
        }

        var finalResult = result as IEnumerable<SpExecResult>;
        return finalResult!;
    }

    /// <summary>
    /// Returns active hold-up entries ordered by key, as a query the caller can extend further.
    /// </summary>
    IQueryable<VHfSetHoldUp> IWorkOrderItemsV2Manager.GetSetHoldUps()
    {
        return Context.VHfSetHoldUps.Where(x => x.AbActive == true).OrderBy(x => x.AcKey);
    }

    /// <summary>
    /// Returns active scrap entries with a non-empty key, ordered by key.
    /// </summary>
    IQueryable<THfSetScrap> IWorkOrderItemsV2Manager.GetSetScraps()
    {
        return Context.THfSetScraps.Where(x => x.AcKey != string.Empty).Where(x => x.AbActive == true).OrderBy(x => x.AcKey);
    }

    /// <summary>
    /// Builds the worker list through a stored procedure and returns an empty list if anything in
    /// the process throws.
    /// </summary>
    IEnumerable<WorkersListResponse> IWorkOrderItemsV2Manager.GetWoExWorkers()
    {
        try
        {
            var connection = Context.Database.GetDbConnection();
            var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_WOExRegOperRegWrkr");
            text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            connection.ExecuteSqlQueryScript(text);

            // ToList runs the query inside the try block, so errors raised while reading rows are
            // caught here as well, not later at the caller.
            return SpCall
               .WithContext(Context)
               .WithSpName("pRW_WorkRegCreateWorkerTables")
               .Execute<WorkersListResponse>()
               .Select(x =>
               {
                   // The raw icon bytes are turned into an image sized by ImageHelper, then
                   // cleared so each returned worker carries only the converted icon.
                   x.Icon = ImageHelper.GetOptimalSizeImage(x.IconByte);
                   x.IconByte = null;
                   return x;
               })
               .ToList();
        }
        catch
        {
            return new List<WorkersListResponse>().AsEnumerable();
        }
    }

    /// <summary>
    /// Commits one work registration event through a stored procedure, passing the event,
    /// quantities and user id, and returns the first result row.
    /// </summary>
    SpWorkRegCommitWork IWorkOrderItemsV2Manager.GetWoExRegOperAct(PaWoExRegOper data, int userId)
    {
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_WOExRegOper;lHF_WOExRegOperAct;lHF_WOExRegOperAdd");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);

        // The shift is always sent as an empty string, whatever the request's Shift holds.
        var result = SpCall
            .WithContext(Context)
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
            .Execute<SpWorkRegCommitWork>()
            .FirstOrDefault();

        // When the procedure returns no rows, a new empty result object is returned instead of
        // null.
        if (result == null)
        {
            return new SpWorkRegCommitWork();
        }

        return result;
    }

    /// <summary>
    /// Lists work records for one item and resource, without tracking, with the parent item loaded
    /// and ordered by sub number.
    /// </summary>
    IQueryable<THfWoexItemWork> IWorkOrderItemsV2Manager.GetWoExItemWork(int woExItemQid, string resursID)
    {
        return Context.THfWoexItemWorks
            .AsNoTracking()
            .Include(x => x.AcWoExItemNavigation)
            .Where(x => x.AnWoexItemQid == woExItemQid)
            .Where(x => x.AcResursId == resursID)
            .OrderBy(x => x.AnSubNo);
    }

    /// <summary>
    /// Lists the move items linked to a work order item through links of type "PP", newest move
    /// first, with the move item id taken from custom data when such a row exists.
    /// </summary>
    IQueryable<PaLinkWoExItemMoveItem> IWorkOrderItemsV2Manager.GetLinkWoExItemMoveItem(int woExItemQid)
    {
        // Custom data is joined as a left join, so a move item without custom data still appears
        // and its MoveItemQId is null; the cast to int? matches the nullable column on the other
        // side of the join.
        return
            from pp in Context.THeMoveItem
            join pg in Context.THeMove on pp.AcKey equals pg.AcKey
            from l in Context.THfLinkMoveItemWoexItems
            where l.AcType == "PP" && l.AnMoveItemQid == pp.AnQid && l.AnWoexItemQid == woExItemQid
            join c in Context.TWtWoExItemsCustomData on (int?)pp.AnQid equals c.AnMoveItemQid into cs
            from c in cs.DefaultIfEmpty()
            orderby pg.AdDate descending, l.AnQid descending
            select new PaLinkWoExItemMoveItem
            {
                // AnWoexItemQid is read with .Value because the where clause has already required
                // it to equal woExItemQid, so it is never null in these rows.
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

    /// <summary>
    /// Returns custom data rows for an item without tracking; a null moveItemQid leaves out the
    /// move item condition, so every row for the item is returned.
    /// </summary>
    IQueryable<TWtWoExItemsCustomData> IWorkOrderItemsV2Manager.GetWoExItemsCustomData(int woExItemQid, int? moveItemQid)
    {
        return Context.TWtWoExItemsCustomData
            .AsNoTracking()
            .Where(x => x.AnWoExItemQid == woExItemQid)
            .Where(x => moveItemQid.HasValue ? x.AnMoveItemQid == moveItemQid : true)
            ?? Enumerable.Empty<TWtWoExItemsCustomData>().AsQueryable();
    }

    /// <summary>
    /// Runs the setup script for one table, then calls the SE preparation procedure for a key and
    /// item type and returns its rows.
    /// </summary>
    IEnumerable<LhfWoExItemSeTemp> IWorkOrderItemsV2Manager.GetWOExItemSETemp(string key, int itemType)
    {
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_WOExItemSETemp");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);
        var result = SpCall
            .WithContext(Context)
            .WithParameter("@p_cKey", key)
            .WithParameter("@p_nItemType", itemType)
            .WithSpName("pRW_WOItemsSEPrep")
            .Execute<LhfWoExItemSeTemp>()
            .AsQueryable();

        if (result == null)
        {
            return Enumerable.Empty<LhfWoExItemSeTemp>();
        }

        var finalResult = result as IEnumerable<LhfWoExItemSeTemp>;
        return finalResult!;
    }

    /// <summary>
    /// Confirms SE operations by passing operations, materials and custom JSON to the SE write
    /// procedure.
    /// </summary>
    IEnumerable<SpExecResult> IWorkOrderItemsV2Manager.ConfirmOperationsWorkSE(WoExOperationsConfirm data)
    {
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text",
            "lHF_WOExItemSETemp;lHF_WOExKey;lHF_WOExError");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);

        var result = SpCall
            .WithContext(Context)
            .WithParameter("@p_cKey", data.AcKey)
            .WithParameter("@p_dDate", data.Date)
            .WithParameter("@p_cOperationsData", data.OperationData)
            .WithParameter("@p_cMaterialsData", data.MaterialsData)
            .WithParameter("@p_cCustomData", data.CustomDataJson)
            .WithSpName("pRW_WOItemsSEPrepWrite")
            .Execute<SpExecResult>();

        if (result == null)
        {
            return Enumerable.Empty<SpExecResult>();
        }

        var finalResult = result as IEnumerable<SpExecResult>;
        return finalResult!;
    }

    /// <summary>
    /// Uses the same SE write procedure as ConfirmOperationsWorkSE, but sends an empty operations
    /// payload so that only material data is passed.
    /// </summary>
    IEnumerable<SpExecResult> IWorkOrderItemsV2Manager.ConfirmMaterialsIssueSE(WoExMaterialsConfirm data)
    {
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text",
            "lHF_WOExItemSETemp;lHF_WOExKey;lHF_WOExError");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);

        var result = SpCall
            .WithContext(Context)
            .WithParameter("@p_cKey", data.AcKey)
            .WithParameter("@p_dDate", data.Date)
            .WithParameter("@p_cOperationsData", string.Empty)
            .WithParameter("@p_cMaterialsData", data.MaterialsDataJson)
            .WithParameter("@p_cCustomData", data.CustomDataJson)
            .WithSpName("pRW_WOItemsSEPrepWrite")
            .Execute<SpExecResult>();

        if (result == null)
        {
            return Enumerable.Empty<SpExecResult>();
        }

        var finalResult = result as IEnumerable<SpExecResult>;
        return finalResult!;
    }

    /// <summary>
    /// Posts all SE materials for a key, following the same steps as FinishAllMaterials but with
    /// the SE procedure and its table list.
    /// </summary>
    public WebApi.Contracts.GenericResponse FinishAllMaterialsSE(string acKey)
    {
        var returnValue = new GenericResponse { Success = true, Errors = new List<string>() };

        returnValue.Success = true;
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_WOExItemSETemp;lHF_WOExKey;lHF_WOExError;");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);
        try
        {
            var result = SpCall
                .WithContext(Context)
                    .WithParameter("@p_cKey", acKey)
                    .WithSpName("pRW_WOPostWriteSEPrepMass")
                    .Execute<SpExecResult>();

            // As in FinishAllMaterials, any returned row counts as an error and Errors is replaced
            // by the Error text of each row.
            if (result.IsNonEmpty())
            {
                returnValue.Success = false;
                returnValue.Errors = result.Select(x => x.Error).ToList();
            }
        }
        catch (System.Exception ex)
        {
            returnValue.Success = false;
            returnValue.Errors.Add(ex.Message);
            return returnValue;
        }
        return returnValue;
    }

    /// <summary>
    /// Prepares service work order positions for a key and type through a stored procedure; the
    /// setup script runs outside the try block, so only failures in the procedure call are caught.
    /// </summary>
    IQueryable<ServiceWoPosition> IWorkOrderItemsV2Manager.GetServiceWOPositions(string key, int itemType)
    {
        var connection = Context.Database.GetDbConnection();
        var text = connection.GetScript("ppa_temp_tables_create_text", "lHF_ServiceWOPositions;lHF_ServiceWOPosWork");
        text = text.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        connection.ExecuteSqlQueryScript(text);

        try
        {
            return SpCall
                .WithContext(Context)
                .WithParameter("@p_cKey", key)
                .WithParameter("@p_nType", itemType)
                .WithSpName("pRW_ServiceWOPosPrepConfirm")
                .Execute<ServiceWoPosition>()
                .AsQueryable();
        }
        catch (Exception)
        {
            // On an exception from the call, an empty queryable is returned, so the caller gets no
            // rows instead of an error.
            return Enumerable.Empty<ServiceWoPosition>().AsQueryable();
        }
    }
}
