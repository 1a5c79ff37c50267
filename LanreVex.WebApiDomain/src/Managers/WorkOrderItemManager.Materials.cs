/*
 * Reads work order items and puts material issues on them against the database behind the shared
 * Context. The read methods return EF Core queries or SpCall results and do not change anything.
 * Each method that calls a material stored procedure first asks StockProceduresHelper for a script
 * built from a semicolon-separated list of temp table names. It runs that script on the context's
 * own connection and only then calls the procedure. Errors that the posting procedures report, and
 * exceptions from the procedure call, come back as Success = false with messages instead of being
 * thrown.
 */
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using WoExOperWorkResult = LanreVex.WebApi.Contracts.WoExOperWorkResult;

namespace LanreVex.WebApiDomain.Managers;

public partial class WorkOrderItemManager : GDPRManager<THfWoexItem>, IWorkOrderItemManager
{
    THfWoexItem IWorkOrderItemManager.GetWorkOrderItem(string acKey, int anNo)
    {
        // SingleOrDefault returns null when no item matches the key and number, and throws if more
        // than one does.
        return this.Context.THfWoexItems
            .Include(x => x.AcIdentNavigation)
            .Include(x => x.AcKeyNavigation)
            .ThenInclude(x => x.AcReceiverNavigation)
            .Include(x => x.THfWoexItemWorks)
            .SingleOrDefault(x => x.AcKey == acKey && x.AnNo == anNo);
    }   

    IQueryable<VHfDailyPlanItem> IWorkOrderItemManager.GetDailyPlanItems(WorkOrderListRequest data)
    {
        // The resource filter applies only when data.Resources has entries, so an empty list
        // leaves every resource allowed.
        var query = this.Context.VHfDailyPlanItems
            .Where(x => x.AcWokey == data.Key)
            .Where(x => x.AcSuperior == data.Worker || x.AcWorker.Contains(data.Worker))
            .Where(x => data.Resources.Count != 0 ? data.Resources.Contains(x.AcResursId) : true);

        // Rows are further limited to resources that _setResursManager returns for data.Worker,
        // and to rows whose AnWoexItemQid is set.
        query = query
            .Where(x => _setResursManager.GetWorkersResources(data.Worker).Any(y => y.AcKey == x.AcResursId))
            .Where(x => x.AnWoexItemQid != null);

        // With ActiveWorkOrders set, a row stays if it has any registered operation with
        // AcFinished "F" or any export row with AcExported "F".
        if (data.ActiveWorkOrders)
        {
            query = query.Where(x => Context.THfWoexRegOpers.Any(y => y.AcKey == x.AcKey && y.AnNo == x.AnNo && 
                                                                       y.AcFinished == "F") ||
                                     Context.THfWoexRegOperExps.Any(z => z.AcKey == x.AcKey && z.AnNo == x.AnNo && 
                                                                       z.AcExported =="F")
            );
        }

        // The query is deferred, so nothing runs against the database until the caller enumerates
        // it.
        return query;
    }

    /// <summary>
    /// Finds the nearest earlier item of type S, U or H before the requested number, then returns
    /// the other items that lie strictly between it and that number. Example: No "40" with items 10
    /// (type S), 20 and 30 (other types) gives a start of 10 and returns items 20 and 30.
    /// </summary>
    IQueryable<THfWoexItem> IWorkOrderItemManager.GetMaterialsForOperation(WorkOrderListRequest data)
    {
        int _operationNo = 0;
        // If No does not parse, _operationNo stays 0, and both queries keep only items with AnNo
        // below 0.
        int.TryParse(data.No, out _operationNo);
        var operations = Context.THfWoexItems.Include(x => x.AcKeyNavigation).Where(x => x.AcKey == data.Key && x.AnNo < _operationNo
        && (x.AcIdentNavigation.TypeNavigation.AcType.Equals("S") || x.AcIdentNavigation.TypeNavigation.AcType.Equals("U")
        || x.AcIdentNavigation.TypeNavigation.AcType.Equals("H"))).OrderByDescending(x => x.AnNo).FirstOrDefault();
        // When there is no earlier S, U or H item, the lower bound is 0, so every item after 0 and
        // before the operation qualifies.
        int _operationNoFrom = operations == null ? 0 : operations.AnNo;
        return Context.THfWoexItems.Include(x => x.AcIdentNavigation).Include(x => x.AcKeyNavigation).Where(x => x.AcKey == data.Key && x.AnNo > _operationNoFrom && x.AnNo < _operationNo
        && !(x.AcIdentNavigation.TypeNavigation.AcType.Equals("S") || x.AcIdentNavigation.TypeNavigation.AcType.Equals("U")
        || x.AcIdentNavigation.TypeNavigation.AcType.Equals("H"))).OrderBy(x => x.AnNo);
    }

    IEnumerable<WoExOperWorkResult> IWorkOrderItemManager.GetWOHierarchyHistory(WorkOrderListRequest data)
    {
        // The SQL text is loaded by resource name and bound to the work order key and the parent
        // key.
        var sql = SqlResourceHelper.GetResourceContent("Manufacturing.GetWOExItemWork");

        return SpCall.WithContext(this.Context)
            .WithSql(sql)
            .WithParameter(ManufacturingParams.WOKeyParameter, data.Key)
            .WithParameter(ManufacturingParams.ParentWOKeyParameter, data.ParentKey)
            .Execute<WoExOperWorkResult>();
    }

    IQueryable<WOExMateTemp> IWorkOrderItemManager.GetWOMaterials(string key)
    { 
        var connection = this.Context.Database.GetDbConnection();
        var table_script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOExtSideProducts;lHF_WOExError", 0);
        
        // Line breaks and tabs are removed before the script runs. This step and the script call
        // sit outside the try, so a failure here is thrown to the caller.
        table_script = table_script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        StockProceduresHelper.ExecuteSqlQueryScript(connection, table_script);

        try
        {
            // An exception from pRW_WOMaterialsPrepare gives an empty query instead of an error.
            return SpCall.WithContext(this.Context)
                .WithParameter("@p_cKey", key)
                .WithSpName("pRW_WOMaterialsPrepare")
                .Execute<WOExMateTemp>()
                .AsQueryable();
        }
        catch (Exception)
        {
            return Enumerable.Empty<WOExMateTemp>().AsQueryable();
        }
        
    }

    /// <summary>
    /// Posts one item's quantity, scrap and waste from the warehouse in data.Issuer. The response
    /// stays successful unless the procedure returns rows or throws.
    /// </summary>
    public LanreVex.WebApi.Contracts.WorkOrderItemCreateResponse ConfirmIssueMat(
        LanreVex.WebApi.Contracts.PaWoExItem data, int userId)
    {
        var result = new LanreVex.WebApi.Contracts.WorkOrderItemCreateResponse(){Success = true};
        
        var connection = this.Context.Database.GetDbConnection();
        var table_script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOExtSideProducts;lHF_WOExMate;lHF_WOExMateS;lHF_WOList;lHF_WOExError;lHF_WOExProd;lHF_WOExProdNeg", 0);
        
        table_script = table_script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        StockProceduresHelper.ExecuteSqlQueryScript(connection, table_script);
        try
        {
            var res = SpCall.WithContext(this.Context)
                .WithParameter("@p_cKey", data.AcKey)
                .WithParameter("@p_nNo", data.AnNo)
                .WithParameter("@p_nQty", data.Qty)
                .WithParameter("@p_nScrapQty", data.ScrapQty)
                .WithParameter("@p_nWasteQty", data.WasteQty)
                .WithParameter("@p_cWarehouse", data.Issuer)
                .WithSpName("pRW_WOPostWriteMatePrep")
                .Execute<SpExecResult>();
        
            // Any row the procedure returns counts as a failure, and only the first row's Error is
            // reported.
            if (res.IsNonEmpty())
            {
                result.Success = false;
                result.Error = res.FirstOrDefault().Error;
            }
        }
        catch (Exception ex)
        {
            // The exception message becomes the single error. The early return gives the same
            // result as the fall-through return below.
            result.Success = false;
            result.Error = ex.Message;

            return result;
        }
        
        return result;
    }
    
    /// <summary>
    /// Same flow as ConfirmIssueMat but for the whole work order key, with a longer temp table list
    /// and a mass procedure.
    /// </summary>
    public LanreVex.WebApi.Contracts.GenericResponse ConfirmIssueMatMass(string acKey)
    {
        var result = new LanreVex.WebApi.Contracts.GenericResponse(){Success = true, Errors = new List<string>() };
        
        var connection = this.Context.Database.GetDbConnection();
        var table_script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOExtSideProducts;lHF_WOExError;lHF_WOExMate;lHF_WOLIst;lHF_WOExProd", 0);
        
        table_script = table_script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        StockProceduresHelper.ExecuteSqlQueryScript(connection, table_script);
        
        try
        {
            var res = SpCall.WithContext(this.Context)
                .WithParameter("@p_cKey", acKey)
                .WithSpName("pRW_WOPostWriteMatePrepMass")
                .Execute<SpExecResult>();
            
            if (res.IsNonEmpty())
            {
                result.Success = false;
                // Every returned row's Error is kept, and this list replaces the empty one created
                // above.
                result.Errors = res.Select(x => x.Error).ToList();
            }
        }
        catch (Exception ex)
        {
            result.Success = false;
            // The exception message is added to the still-empty list, so it is the only entry.
            result.Errors.Add(ex.Message);
            return result;
        }
        
        return result;
    }
    
    /// <summary>
    /// Same flow as ConfirmIssueMatMass, with a different temp table list and the
    /// pRW_WOPostWriteSEPrepMass procedure.
    /// </summary>
    public LanreVex.WebApi.Contracts.GenericResponse ConfirmIssueMatMassSE(string acKey)
    {
        var result = new LanreVex.WebApi.Contracts.GenericResponse() { Success = true, Errors = new List<string>() };
        result.Success = true;
        
        var connection = this.Context.Database.GetDbConnection();
        var table_script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHF_WOExItemSETemp;lHF_WOExKey;lHF_WOExError;", 0);
        
        table_script = table_script.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        StockProceduresHelper.ExecuteSqlQueryScript(connection, table_script);
        try
        {
            var res = SpCall.WithContext(this.Context)
                .WithParameter("@p_cKey", acKey)
                .WithSpName("pRW_WOPostWriteSEPrepMass")
                .Execute<SpExecResult>();
            
            if (res.IsNonEmpty())
            {
                result.Success = false;
                // All procedure errors are collected, matching the mass material variant.
                result.Errors = res.Select(x => x.Error).ToList();
            }
        }
        catch (Exception ex)
        {
            result.Success = false;
            // The exception message is added to the empty Errors list and the response is returned
            // at once.
            result.Errors.Add(ex.Message);
            return result;
        }
        
        return result;
    }

}
