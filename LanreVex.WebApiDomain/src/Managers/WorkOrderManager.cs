/*
 * Serves work orders and their related data. Read methods build EF queries over tables and views.
 * Posting receipts, opening, closing and transferring to a daily plan are delegated to stored
 * procedures, either through SpCall or through raw ADO.NET commands on the context's database
 * connection. CreateReceive and CreateReceiveSE first run a temp-table creation script fetched
 * from the database, then call a preparation procedure. Most procedure paths turn exceptions into
 * false or an error response instead of throwing. Update only stages changes for a later save.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiLibs.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
  public class WorkOrderManager : BaseManager<THfWoex>, IWorkOrderManager
  {
    private readonly IThfSetResursManager _setResursManager;
    public WorkOrderManager(PantheonDbContext context, IThfSetResursManager setResursManager) : base(context)
    {
      _setResursManager = setResursManager;
    }

    /// <summary>
    /// Eager-loads the ident, the scrap ident and each side product's ident, and leaves the query
    /// open so callers can filter it further.
    /// </summary>
    public IQueryable<THfWoex> Get()
    {
      return DbEntitySet.Include(x => x.AcIdentNavigation)
                        .Include(x => x.AcScrapIdentNavigation)
                        .Include(x => x.THfWoexSideProducts).ThenInclude(x => x.AcIdentNavigation);
    }

    /// <summary>
    /// Builds one composable query in which each filter reads "no value or match", so an empty
    /// request field disables it. When DataFromDailyPlan is set, the item's own date filter is
    /// skipped. Instead, a daily plan row must exist for the key, naming Worker as superior or
    /// among its workers, and dated within DateFrom and DateTo; that branch reads both .Value
    /// properties, so both dates are expected there. For example, a non-MF type with Resources
    /// selected gives an empty keyByResources set, so no row passes the resource filter.
    /// </summary>
    IQueryable<VHfWoexSetsItem> IWorkOrderManager.GetWorkOrders(WorkOrderListRequest data)
    {
      // Work order keys that have at least one of the requested resources in the date range; the
      // set is empty for any production type other than MF.
      var keyByResources = Context.THfWoexItemResources
                        .Where(x => data.ProductionType == "MF")
                        .Where(x => !data.DateFrom.HasValue || x.AnWoExItem.AcKeyNavigation.AdDate >= data.DateFrom.Value)
                        .Where(x => !data.DateTo.HasValue || x.AnWoExItem.AcKeyNavigation.AdDate <= data.DateTo.Value)
                        .Where(x => !data.Resources.Any() || data.Resources.Contains(x.AcResursId))
                        .Select(x => x.AnWoExItem.AcKey)
                        .Distinct();

      // Type "X" rows are kept for every production type; otherwise MF maps to "M" and every
      // other type to "S". Status filters, sorting and paging are left to the caller.
      return Context.VHfWoexSetsItems
                        .Where(x => x.AcProdWotype == "X" || x.AcProdWotype == (data.ProductionType == "MF" ? "M" : "S"))
                        .Where(x => data.DocTypes.Count == 0 || data.DocTypes.Contains(x.AcDocType))
                        .Where(x => !data.DateFrom.HasValue || data.DataFromDailyPlan || x.AdDate >= data.DateFrom.Value)
                        .Where(x => !data.DateTo.HasValue || data.DataFromDailyPlan || x.AdDate <= data.DateTo.Value)
                        .Where(x => !data.DataFromDailyPlan || Context.VHfDailyPlanItems.Any(p => p.AcWokey == x.AcKey && (p.AcSuperior == data.Worker || p.AcWorker.Contains(data.Worker)) && p.AdDate >= data.DateFrom.Value && p.AdDate <= data.DateTo.Value))
                        .Where(x => !data.Resources.Any() || keyByResources.Contains(x.AcKey))
                        .Where(x => string.IsNullOrEmpty(data.Keywords) || x.AcKey.Contains(data.Keywords) || x.AcKeyView.Contains(data.Keywords) || x.AcLnkKey.Contains(data.Keywords) || x.AcLnkKeyView.Contains(data.Keywords) || x.AcParentWo.Contains(data.Keywords) || x.AcParentWoview.Contains(data.Keywords) || x.AcIdent.Contains(data.Keywords) || x.AcName.Contains(data.Keywords) || x.AcReceiver.Contains(data.Keywords));
    }

    public DefaultWarehouseResponse GetDefaultWarehouse(string docType)
    {
      // The work order's document type names the billable and non-billable issue document types;
      // each one's issuer is its default warehouse.
      var settings = Context.TPaSetDocTypeHfs.FirstOrDefault(x => x.AcDocType == docType);
      // When docType has no settings row, both names stay null.
      var billable = settings?.AcServiceBillable;
      var nonBillable = settings?.AcNonServiceBillable;
      return new DefaultWarehouseResponse
      {
        Billable = billable,
        BillableWarehouse = Context.TPaSetDocType.Where(x => x.AcDocType == billable).Select(x => x.AcIssuer).FirstOrDefault(),
        NonBillable = nonBillable,
        NonBillableWarehouse = Context.TPaSetDocType.Where(x => x.AcDocType == nonBillable).Select(x => x.AcIssuer).FirstOrDefault()
      };
    }

    /// <summary>
    /// Loads one work order with its ident, receiver, document type and side products.
    /// SingleOrDefault returns null when the key is absent and throws if more than one row shares
    /// it.
    /// </summary>
    THfWoex IWorkOrderManager.GetWorkOrderByAcKey(string acKey)
    {
      return DbEntitySet.Include(x => x.AcIdentNavigation)
                        .Include(x => x.AcReceiverNavigation)
                        .Include(x => x.AcDocTypeNavigation)
                        .Include(x => x.THfWoexSideProducts).ThenInclude(x => x.AcIdentNavigation)
                        .SingleOrDefault(x => x.AcKey == acKey);

    }

    public WorkOrderReceiveDataResponse CreateReceive(PaWoEx data, int userId)
    {
      // Success starts true and changes only through the procedure's result or an exception.
      var response = new WorkOrderReceiveDataResponse();
      response.Success = true;
      
      var conn = Context.Database.GetDbConnection();

      // Fetches from the database a script that creates the temp tables named in the
      // semicolon-separated list.
      var scripts = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExProd;lHF_WOExtSideProducts;lHF_WOExError;lHF_WOList");
      new List<string> { scripts }
      .ForEach(x =>
      {
        // Newlines and tabs are stripped so the script runs as one line on the context's
        // connection, before the procedure call.
        var scriptContent = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        StockProceduresHelper.ExecuteSqlQueryScript(conn, scriptContent);
      });

      // Errors while creating the temp tables happen before this try and are not caught here.
      try
      {
        // Receiving confirmation is fixed at 1. The produced, scrap, waste and repair quantities
        // and the warehouse are passed as given.
        var result = SpCall.WithContext(Context)
          .WithParameter("@p_cWOKey", data.AcKey)
          .WithParameter("@p_dWODate", data.Date)
          .WithParameter("@p_nGoodPcs", data.ProducedQty)
          .WithParameter("@p_nScrapPcs", data.ScrapQty)
          .WithParameter("@p_nWasteQty", data.WasteQty)
          .WithParameter("@p_nRepairQty", data.RepairQty)
          .WithParameter("@p_cWareHouse", data.Warehouse)
          .WithParameter("@p_bConfirmReceiving", 1)
          .WithParameter("@p_nUserID", userId)
          .WithSpName("pRW_WOPostWriteProdPrep").Execute<SpExecResult>();
        // An empty result leaves Success true. Otherwise the first row decides: Success is true
        // only when its Status is "F", and its Error is copied either way.
        if (result.IsNonEmpty())
        {
          response.Success = result.FirstOrDefault().Status == "F";
          response.Error = result.FirstOrDefault().Error;
        }
      }
      catch (Exception ex)
      {
        // Any exception from the procedure call becomes a failed response carrying the exception
        // message.
        response.Success = false;
        response.Error = ex.Message;
        return response;
      }
      return response;
    }

    /// <summary>
    /// Follows the same flow as CreateReceive, but with a different temp-table set and the SE
    /// preparation procedure. Only the produced and waste quantities are sent; the order number and
    /// time are passed as 0.
    /// </summary>
    public WorkOrderReceiveDataResponse CreateReceiveSE(PaWoEx data, int userId)
    {
      var response = new WorkOrderReceiveDataResponse();
      response.Success = true;

      var conn = Context.Database.GetDbConnection();

      var scripts = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHF_WOExItemSETemp;lHF_WOExKey;lHF_WOExError;lHF_WOList");
      new List<string> { scripts }
      .ForEach(x =>
      {
        var scriptContent = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        StockProceduresHelper.ExecuteSqlQueryScript(conn, scriptContent);
      });

      try
      {
        var result = SpCall.WithContext(Context)
          .WithParameter("@p_cWOKey", data.AcKey)
          .WithParameter("@p_nWONo", 0)
          .WithParameter("@p_cIssue", "0")
          .WithParameter("@p_cReceive", "1")
          .WithParameter("@p_dDate", data.Date)
          .WithParameter("@p_nTime", 0)
          .WithParameter("@p_nQty", data.ProducedQty)
          .WithParameter("@p_nWasteQty", data.WasteQty)
          .WithParameter("@p_cReceiver", data.Warehouse)
          .WithParameter("@p_nUserID", userId)
          .WithSpName("pRW_WOPostWriteSEPrep").Execute<SpExecResult>();

        // Here any returned row counts as failure, whatever its status, and the first row's Error
        // is reported.
        if (result.IsNonEmpty())
        {
          response.Success = false;
          response.Error = result.FirstOrDefault().Error;
        }
      }
      catch (Exception ex)
      {
        response.Success = false;
        response.Error = ex.Message;
        return response;
      }

      return response;
    }

    public WOGetReceiverIssuerResponse GetReceiverIssuer(string docType, string type, string ident)
    {
      // Uses raw ADO.NET because the results come back as four output parameters rather than rows.
      // The inputs are echoed back into the response.
      var response = new WOGetReceiverIssuerResponse();

      using (var cmd = Context.Database.GetDbConnection().CreateCommand())
      {
        cmd.CommandText = "pHF_WOGetReceiverIssuer";
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.Add(new SqlParameter("@cDNPoslDog", docType));
        cmd.Parameters.Add(new SqlParameter("@cTip", type));
        cmd.Parameters.Add(new SqlParameter("@cIdent", ident));
        // The declared sizes cap what can be returned: 30 characters for the first two outputs and
        // 1 for the status and serial flag.
        SqlParameter outPutParameter1 = new SqlParameter("@cPrejemnik", SqlDbType.VarChar, 30);
        outPutParameter1.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(outPutParameter1);

        SqlParameter outPutParameter2 = new SqlParameter("@cIzdajatelj", SqlDbType.VarChar, 30);
        outPutParameter2.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(outPutParameter2);

        SqlParameter outPutParameter3 = new SqlParameter("@cStatus", SqlDbType.VarChar, 1);
        outPutParameter3.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(outPutParameter3);

        SqlParameter outPutParameter4 = new SqlParameter("@p_cAutoInvoSerialNo", SqlDbType.VarChar, 1);
        outPutParameter4.Direction = ParameterDirection.Output;
        cmd.Parameters.Add(outPutParameter4);

        cmd.Parameters["@cPrejemnik"].Value = string.Empty;
        cmd.Parameters["@cIzdajatelj"].Value = string.Empty;
        cmd.Parameters["@cStatus"].Value = string.Empty;
        cmd.Parameters["@p_cAutoInvoSerialNo"].Value = string.Empty;

        // Opens the context's connection only if it is not already open, and does not close it
        // afterwards.
        if (cmd.Connection.State != ConnectionState.Open)
        {
          cmd.Connection.Open();
        }
        cmd.ExecuteNonQuery();

        
        // ToString on a DBNull output yields an empty string, so an unset output becomes "" rather
        // than throwing.
        response.Receiver = cmd.Parameters["@cPrejemnik"].Value.ToString();
        response.Issuer = cmd.Parameters["@cIzdajatelj"].Value.ToString();
        response.DocType = docType;
        response.Type = type;
        response.Ident = ident;
        response.Status = cmd.Parameters["@cStatus"].Value.ToString();
        response.AutoInvoSerialNo = cmd.Parameters["@p_cAutoInvoSerialNo"].Value.ToString();
      }

      return response;
    }

    public IEnumerable<WOCloseCheckingsResponse> GetWOCloseCheckings(string key, string prodType)
    {
      // Runs SQL text stored as an embedded resource, binding the work order key and production
      // type, and maps each row to a WOCloseCheckingsResponse.
      var sql = SqlResourceHelper.GetResourceContent("Manufacturing.GetWOCloseCheckings");
      return SpCall.WithContext(Context)
                   .WithSql(sql)
                   .WithParameter(ManufacturingParams.WOKeyParameter, key)
                   .WithParameter(ManufacturingParams.WOProdType, prodType).Execute<WOCloseCheckingsResponse>();
    }

    /// <summary>
    /// Closes the order, using the local current time as the closing time. Any exception, including
    /// a failed connection open, yields false.
    /// </summary>
    public bool WOClose(string key)
    {
      try
      {
        var conn = Context.Database.GetDbConnection();
        using (var cmd = conn.CreateCommand())
        {
          cmd.CommandText = "pHF_WOClose";
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.Parameters.Add(new SqlParameter("@cKljuc", key));
          cmd.Parameters.Add(new SqlParameter("@dtZaprto", DateTime.Now));
          // A parameter whose Value is null rather than DBNull is not sent, so the procedure's own
          // default for @p_IsFA applies.
          cmd.Parameters.Add(new SqlParameter("@p_IsFA", null));

          if (cmd.Connection.State != ConnectionState.Open)
          {
            cmd.Connection.Open();
          }

          cmd.ExecuteNonQuery();
        }
        // Closes the context's connection after a successful call.
        conn.Close();
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Same pattern as WOClose, using pHF_WOOpen without a date.
    /// </summary>
    public bool OpenWO(string key)
    {
      var conn = Context.Database.GetDbConnection();
      try
      {
        using (var cmd = conn.CreateCommand())
        {
          cmd.CommandText = "pHF_WOOpen";
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.Parameters.Add(new SqlParameter("@cKey", key));
          cmd.Parameters.Add(new SqlParameter("@p_IsFA", null));
          if (cmd.Connection.State != ConnectionState.Open)
          {
            cmd.Connection.Open();
          }
          cmd.ExecuteNonQuery();
        }
        conn.Close();
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    THfWoex IWorkOrderManager.Update(THfWoex workOrder, int userId)
    {
      // Stamps the UTC change time and the user. AnQid is excluded from the update, and nothing is
      // saved here.
      workOrder.AdTimeChg = DateTime.UtcNow;
      workOrder.AnUserChg = userId;
      var item = DbEntitySet.Update(workOrder);
      item.Property(x => x.AnQid).IsModified = false;
      return item.Entity;
    }

    public IQueryable<VHfSetHoldUp> GetSetHoldUps()
    {
      // Returns only active hold-ups, ordered by key.
      return Context.VHfSetHoldUps
      .Where(x => x.AbActive == true)
      .OrderBy(x => x.AcKey);
    }
    public IQueryable<THfSetScrap> GetSetScraps()
    {
      // Also drops scrap rows whose key is an empty string.
      return Context.THfSetScraps
      .Where(x => x.AcKey != string.Empty)
      .Where(x => x.AbActive == true)
      .OrderBy(x => x.AcKey);
    }

    public bool AddOnDailyPlan(string WoKey, string DPKey, int WoExItemResQid, bool addOnLastInWork)
    {
      try
      {
       SpCall.WithContext(Context)
         .WithParameter("@p_cWOKey", WoKey)
         .WithParameter("@p_cDPKey", !addOnLastInWork ? DPKey : string.Empty)
         .WithParameter("@p_bAddOnActiveDP", addOnLastInWork)
         .WithParameter("@p_nWOExItemResourceQId", WoExItemResQid)
         .WithSpName("pHF_TransferWOToDailyPlan").ExecuteCommand();

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    public ReportPermissionsResponse GetReportPermissions(string reportKey)
    {
      // Reads the first row of an embedded SQL resource's result without change tracking,
      // returning null when there is no row.
      var sql = SqlResourceHelper.GetResourceContent("Manufacturing.GetReportPermissions");
      return SpCall.WithContext(Context)
                  .WithSql(sql)
                  .WithParameter(ManufacturingParams.ReportKey, reportKey)
                  .ExecuteScript<ReportPermissionsResponse>().AsNoTracking().FirstOrDefault();
    }
  }
}
