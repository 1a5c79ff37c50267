/*
 * Serves work-order data in two ways: LINQ queries over EF Core views and tables that map rows
 * into DTOs, and calls to stored procedures for receiving, side products, service-order creation
 * and linked documents. Most query methods hand back deferred IQueryable or IEnumerable results,
 * so the database is read only when the caller enumerates them. The list query is built on the
 * query supplied by the injected work-order manager. The receiving, side-product and service-order
 * methods follow one order. They fetch a script for a set of table names through
 * StockProceduresHelper, strip line breaks and tabs, run it on the context's connection, and then
 * call the procedure through SpCall on the same context.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class WorkOrdersV2Manager : BaseManager<THfWoex>, IWorkOrdersV2Manager
    {
        private readonly IThfSetResursManager _setResursManager;
        /// <summary>
        /// Supplies the filtered work-order query that GetWorkOrders only projects.
        /// </summary>
        private readonly IWorkOrderManager _workOrderManager;

        public WorkOrdersV2Manager(PantheonDbContext context, IThfSetResursManager setResursManager, IWorkOrderManager workOrderManager) : base(context)
        {
            _setResursManager = setResursManager;
            _workOrderManager = workOrderManager;
        }

        public WorkOrderDto Get(string acKey)
        {
            // Every view column is copied into the DTO and the filter is applied to the projected
            // AcKey. EF Core translates that filter back to the view's key column, so the lookup
            // runs in SQL and returns null when no row has the key.
            return Context.VHfWoexSetsItems
                    .Select(x => new WorkOrderDto
                    {
                        AcKey = x.AcKey,
                        AcKeyView = x.AcKeyView,
                        AnQid = x.AnQid,
                        BuyOrdId = x.AcBuyOrdId,
                        Consignee = x.AcConsignee,
                        CostDrv = x.AcCostDrv,
                        CreateFrom = x.AcCreateFrom,
                        PrcCompleted = x.AnPrcCompleted,
                        Date = x.AdDate,
                        Dept = x.AcDept,
                        DocType = x.AcDocType,
                        DocTypeView = x.AcDocTypeView,
                        LnkDate = x.AdLnkDate,
                        LnkKey = x.AcLnkKey,
                        LnkKeyView = x.AcLnkKeyView,
                        LnkNo = x.AnLnkNo,
                        Ident = x.AcIdent,
                        PlanId = x.AcPlanId,
                        PlanIdview = x.AcPlanIdview,
                        Location = x.AcLocation,
                        Maintenance = x.AnMaintenance,
                        Name = x.AcName,
                        No = x.AnNo,
                        Note = x.AcNote,
                        ServicedItemName = x.AcServicedItemName,
                        ServicedItem = x.AcServicedItem,
                        ServicedItemStatus = x.AcServicedItemStatus,
                        ServicedItemType = x.AnServicedItemType,
                        SchedStartTime = x.AdSchedStartTime,
                        SchedEndTime = x.AdSchedEndTime,
                        ScrapIdent = x.AcScrapIdent,
                        ScrapQty = x.AnScrapQty,
                        SiCassif = x.AcSiclassif,
                        SiClassif2 = x.AcSiclassif2,
                        SiSerialNo = x.AcSiserialNo,
                        SiSetOfItem = x.AcSisetOfItem,
                        Sntransfer = x.AnSntransfer,
                        Status = x.AcStatus,
                        StatusMf = x.AcStatusMf,
                        PlanScrapQty = x.AnPlanScrapQty,
                        PlanWasteQty = x.AnPlanWasteQty,
                        PlanQty = x.AnPlanQty,
                        ProducedQty = x.AnProducedQty,
                        ParentWo = x.AcParentWo,
                        ParentWoQty = x.AnParentWoqty,
                        ParentWoView = x.AcParentWoview,
                        Priority = x.AnPriority,
                        ProdVariant = x.AcProdVariant,
                        ProdWoType = x.AcProdWotype,
                        PrStBasic = x.AnPrStBasic,
                        PrStWo = x.AnPrStWo,
                        QtySeries = x.AnQtySeries,
                        ReceiveFinished = x.AcReceiveFinished,
                        Receiver = x.AcReceiver,
                        Reversal = x.AcReversal,
                        ThroTime = x.AnThroTime,
                        WorkTime = x.AnWorkTime,
                        WoType = x.AcWotype,
                        WasteQty = x.AnWasteQty,
                        WoFinishDate = x.AdWofinishDate,
                        WoUnion = x.AnWounion,
                        Um = x.AcUm,
                        Um1 = x.AcUm1,
                        VariantName = x.AcVariantName
                    })
                    .FirstOrDefault(q => q.AcKey == acKey);
        }

        /// <summary>
        /// The work orders that WorkOrderManager.GetWorkOrders filters; Status is the status of the
        /// production type asked for (SE: acStatus, else acStatusMF), as the list counts and filters
        /// it. Status filters, sorting and paging are left to the caller.
        /// </summary>
        public IQueryable<WorkOrderListDto> GetWorkOrders(WorkOrderListRequest data)
        {
            // The projection stays a deferred query over the other manager's query. As an example,
            // ProductionType "SE" selects AcStatus, and any other value, null included, selects
            // AcStatusMf.
            return _workOrderManager.GetWorkOrders(data)
                .Select(x => new WorkOrderListDto
                {
                    AcKey = x.AcKey,
                    Status = data.ProductionType == "SE" ? x.AcStatus : x.AcStatusMf,
                    Note = x.AcNote
                });
        }

        public THeSetItem GetProductImageById(string id)
        {
            // Returns the whole item row matched on AcIdent, or null when none matches. No order
            // is applied, so with duplicate identifiers whichever row the database returns first
            // is taken.
            return Context.THeSetItem.Where(x => x.AcIdent == id).FirstOrDefault();
        }

        public string? GetNeighbour(string acKey, string docType, bool isPrevious)
        {
            IQueryable<VHfWoexSetsItem> query = Context.VHfWoexSetsItems.AsQueryable();

            if (isPrevious)
            {
                // A result of 1 means acKey sorts after s.AcKey, so this keeps the keys before the
                // current one, and descending order puts the nearest first. The comparison is
                // translated to SQL, so the database collation decides the order. Example: with
                // keys A1, A2 and A3 and acKey A2, this branch gives A1 and the other gives A3.
                query = query.Where(s => s.AcDocType == docType && String.Compare(acKey, s.AcKey) == 1)
                    .OrderByDescending(s => s.AcKey);
            }
            else if (!isPrevious)
            {
                // Mirror of the branch above: keys that sort after acKey, in ascending order, so
                // the first row is the nearest following key.
                query = query.Where(s => s.AcDocType == docType && String.Compare(acKey, s.AcKey) == -1)
                    .OrderBy(s => s.AcKey);
            }

            // Null when acKey is already the first or last key of that document type, or when the
            // type has no other keys.
            return query.FirstOrDefault()?.AcKey;
        }

        public IEnumerable<LookupItemResponse> GetDeliveryPriority()
        {
            // The view is read only when the result is enumerated. Designation and Name both carry
            // the priority text, and rows are sorted by the numeric priority.
            return Context.VHeDeliveryPriority
                .Select(x => new LookupItemResponse
                {
                    Key = x.AnPriority,
                    Designation = x.AcPriority,
                    Name = x.AcPriority
                })
                .OrderBy(x => x.Key);
        }

        public IQueryable<WoExDocument>? GetLinkMnemoWoEx(int woExQid)
        {
            // The work order's identifier ties the three link sources together. An unknown
            // woExQid, or one whose identifier is null, stops here with an empty in-memory query,
            // so callers can still enumerate it.
            string ident = Context.THfWoexs.Where(x => x.AnQid == woExQid).Select(x => x.AcIdent).FirstOrDefault();

            if (ident == null)
            {
                return Enumerable.Empty<WoExDocument>().AsQueryable();
            }
            // This lookup runs immediately, unlike the queries below. FirstOrDefault on an int
            // gives 0 when no variant has this identifier, and the variant query then filters on
            // 0.
            int prStVariantQId = Context.THfSetPrStVariants.Where(x => x.AcIdent == ident).Select(x => x.AnQid).FirstOrDefault();
            // Documents linked directly to the work order. The navigation checks give empty
            // strings, or a null date, when a link has no work order, document or clerk.
            IQueryable<WoExDocument> queryWoEx = Context.TMnLinkMnemoWoEx.Where(x => x.AnWoExQid == woExQid)
            .Select(x => new WoExDocument
            {
                AcKey = x.AnWoExQ != null ? x.AnWoExQ.AcKey : string.Empty,
                AcKeyView = x.AnWoExQ != null ? x.AnWoExQ.AcKeyView : string.Empty,
                Date = x.AnDocumentQ != null ? x.AnDocumentQ.AdTimeIns : null,
                WoExQid = x.AnWoExQid,
                DocumentQid = x.AnDocumentQid,
                DocumentAcKey = x.AnDocumentQ != null ? x.AnDocumentQ.AcKey : string.Empty,
                DocumentAcKeyView = x.AnDocumentQ != null ? x.AnDocumentQ.AcKeyView : string.Empty,
                User = (x.AnDocumentQ != null && x.AnDocumentQ.AnClerkUser != null) ? x.AnDocumentQ.AnClerkUser.AcTitle : string.Empty
            });

            // Documents linked through the identifier. AcKeyView repeats AcKey, and WoExQid holds
            // the link row's own AnQid rather than a work-order id.
            IQueryable<WoExDocument> queryAny = Context.TMnLinkMnemoAny.Where(x => x.AcKey == ident)
            .Select(x => new WoExDocument
            {
                AcKey = x.AcKey,
                AcKeyView = x.AcKey,
                Date = x.AnDocument != null ? x.AnDocument.AdTimeIns : null,
                WoExQid = x.AnQid,
                DocumentQid = x.AnDocumentQid,
                DocumentAcKey = x.AnDocument != null ? x.AnDocument.AcKey : string.Empty,
                DocumentAcKeyView = x.AnDocument != null ? x.AnDocument.AcKeyView : string.Empty,
                User = (x.AnDocument != null && x.AnDocument.AnClerkUser != null) ? x.AnDocument.AnClerkUser.AcTitle : string.Empty
            });

            // Documents linked to the product variant. The key is the identifier, " - " and the
            // variant number, so identifier X1 with variant 2 gives "X1 - 2". WoExQid again holds
            // the link row's AnQid.
            IQueryable<WoExDocument> queryStVarian = Context.TMnLinkMnemoPrStVariants.Where(x => x.AnPrStVariantQid == prStVariantQId)
            .Select(x => new WoExDocument
            {
                AcKey = x.AnPrStVariantQ.AcIdent + " - " + x.AnPrStVariantQ.AnVariant.ToString(),
                AcKeyView = x.AnPrStVariantQ.AcIdent + " - " + x.AnPrStVariantQ.AnVariant.ToString(),
                Date = x.AnDocumentQ != null ? x.AnDocumentQ.AdTimeIns : null,
                WoExQid = x.AnQid,
                DocumentQid = x.AnDocumentQid,
                DocumentAcKey = x.AnDocumentQ != null ? x.AnDocumentQ.AcKey : string.Empty,
                DocumentAcKeyView = x.AnDocumentQ != null ? x.AnDocumentQ.AcKeyView : string.Empty,
                User = (x.AnDocumentQ != null && x.AnDocumentQ.AnClerkUser != null) ? x.AnDocumentQ.AnClerkUser.AcTitle : string.Empty
            });

            // Concat needs all three projections to have the same shape. EF Core sends the
            // combination as one UNION ALL query when enumerated, which keeps duplicates and
            // applies no ordering.
            return queryWoEx.Concat(queryAny).Concat(queryStVarian);
        }

        public void DeleteLinkMnemoWoEx(int woExQid, int docQid)
        {
            // ExecuteDelete sends one DELETE statement straight away, outside the change tracker
            // and without SaveChanges. Every link row for this pair is removed, a pair with no
            // match removes nothing without error, and entities already tracked are not updated.
            Context.TMnLinkMnemoWoEx.Where(x => x.AnWoExQid == woExQid && x.AnDocumentQid == docQid).ExecuteDelete();
        }

        WoExReceiving IWorkOrdersV2Manager.GetReceiving(string key)
        {
            var dbContext = Context.Database;
            var dbConnection = dbContext.GetDbConnection();
            // The script is fetched for these four semicolon-separated table names, flattened, and
            // run on the context's connection before the procedure call below.
            string script = StockProceduresHelper.GetScript(dbConnection, commandText: "ppa_temp_tables_create_text", tableName: "lHF_WOExtSideProducts;lHF_WOExProd;lHF_WOExMateTemp;lHF_WOExDeptTemp;");
            script = script.Replace(System.Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, script);

            // The procedure gets only the key here. ConfirmReceiving calls the same procedure with
            // @p_bConfirm true and the receipt values.
            var result = SpCall.WithContext(Context)
                .WithParameter("@p_cKey", key)
                .WithSpName("pRW_WOProdPrepWrite")
                .Execute<WoExReceiving>()
                .FirstOrDefault();
            // When the procedure returns no row or a null result, an empty WoExReceiving is
            // returned instead of null.
            return result ?? new WoExReceiving();
        }

        #region Potvrdba prjema

        IEnumerable<SpExecResult> IWorkOrdersV2Manager.ConfirmReceiving(WoExReceivingConfirm data)
        {
            var dbContext = Context.Database;
            var dbConnection = dbContext.GetDbConnection();
            // Same order as GetReceiving, with eight table names in this list before the same
            // procedure is called.
            string script = StockProceduresHelper.GetScript(dbConnection,
                    commandText: "ppa_temp_tables_create_text",
                    tableName: "lhf_WOExProd;lHF_WOExMateTemp;lHF_WOExDeptTemp;lHF_WOExtSideProducts;lHF_WOExMate;lHF_WOExMateS;lHF_WOExError;lWT_WOExItemCustomData");
            script = script.Replace(System.Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, script);

            // Dept and CostDrv fall back to empty strings when null, and every other value,
            // including SideProdDataJson, is passed as given.
            var result = SpCall.WithContext(Context)
               .WithParameter("@p_cKey", data.AcKey)
               .WithParameter("@p_dDate", data.Date)
               .WithParameter("@p_nQty", data.Qty)
               .WithParameter("@p_cWareHouse", data.Warehouse)
               .WithParameter("@p_cProdData", data.SideProdDataJson)
               .WithParameter("@p_cDept", data.Dept ?? string.Empty)
               .WithParameter("@p_cCostDrv", data.CostDrv ?? string.Empty)
               .WithParameter("@p_bConfirm", true)
               .WithParameter("@p_bRcvFinished", data.ReceivingFinished)
               .WithSpName("pRW_WOProdPrepWrite")
               .Execute<SpExecResult>();
            // Every row the procedure returns is passed on, and a null from Execute becomes an
            // empty sequence.
            return result ?? Enumerable.Empty<SpExecResult>();
        }


        IEnumerable<LhfWoExtSideProductTemp> IWorkOrdersV2Manager.GetWOSideProducts(string key, string type)
        {
            var dbContext = Context.Database;
            var dbConnection = dbContext.GetDbConnection();
            // Three table names this time, set up before the side-product procedure is called with
            // the key and the type.
            string script = StockProceduresHelper.GetScript(dbConnection,
                    commandText: "ppa_temp_tables_create_text",
                    tableName: "lHF_WOExDeptTemp;lHF_WOExMateTemp;lHF_WOExtSideProducts");

            script = script.Replace(System.Environment.NewLine, string.Empty).Replace("\t", string.Empty);

            StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, script);

            // A null from Execute becomes an empty sequence rather than null.
            return SpCall
                .WithContext(Context)
                .WithParameter("@p_cKey", key)
                .WithParameter("@p_cType", type)
                .WithSpName("pRW_WOSideProducts")
                .Execute<LhfWoExtSideProductTemp>() ?? Enumerable.Empty<LhfWoExtSideProductTemp>();
        }

        #endregion

        IQueryable<THfWoexItemWork> IWorkOrdersV2Manager.GetWoExItemWork(string key)
        {
            // This is an untracked read, so changes to the returned entities are not saved by this
            // context. Include loads each row's parent item, the filter matches that parent's key,
            // and rows come back in AnSubNo order once the caller enumerates them.
            return Context.THfWoexItemWorks
                      .AsNoTracking()
                .Include(x => x.AcWoExItemNavigation)
                .Where(x => x.AcWoExItemNavigation.AcKey == key)
                .OrderBy(x => x.AnSubNo);
        }

        void IWorkOrdersV2Manager.ServiceOrderCreate(ServiceOrderCreateRequest data)
        {
            var dbContext = Context.Database;
            var dbConnection = dbContext.GetDbConnection();
            // As in the receiving methods, the script for three table names runs on the context's
            // connection before the procedure.
            string script = StockProceduresHelper.GetScript(dbConnection, commandText: "ppa_temp_tables_create_text", tableName: "lHF_WOCreatePrstCheck;lHF_WOProtocol1;lHF_WOCreate");
            script = script.Replace(System.Environment.NewLine, string.Empty).Replace("\t", string.Empty);
            StockProceduresHelper.ExecuteSqlQueryScript(dbConnection, script);

            // All nineteen request values are passed as given, and nothing the procedure returns
            // is read.
            SpCall.WithContext(Context)
                .WithParameter("@p_cService", data.Service)
                .WithParameter("@p_cDocType", data.DocType)
                .WithParameter("@p_cConsignee", data.Consignee)
                .WithParameter("@p_dStart", data.Start)
                .WithParameter("@p_dEnd", data.End)
                .WithParameter("@p_cLnkKey", data.LnkKey)
                .WithParameter("@p_nLnkNo", data.LnkNo)
                .WithParameter("@p_dDate", data.Date)
                .WithParameter("@p_cReceiver", data.Receiver)
                .WithParameter("@p_cDept", data.Dept)
                .WithParameter("@p_cCostDrv", data.CostDrv)
                .WithParameter("@p_nPriority", data.Priority)
                .WithParameter("@p_cNote", data.Note)
                .WithParameter("@p_cBOMType", data.BOMType)
                .WithParameter("@p_cLocation", data.Location)
                .WithParameter("@p_nServItemQId", data.ServItemQId)
                .WithParameter("@p_nServiceItemType", data.ServiceItemType)
                .WithParameter("@p_nMaintQId", data.MaintQId)
                .WithParameter("@p_nMaintNameId", data.MaintNameId)
                .WithSpName("pRW_ServiceOrderCreate")
                .ExecuteCommand();
        }

        IEnumerable<WoExLinkedDocuments> IWorkOrdersV2Manager.GetWoExLinkedDocuments(string key, int? type)
        {

            var dbContext = Context.Database;
            var dbConnection = dbContext.GetDbConnection();

            // Unlike the other procedure calls here, no table script runs first. The type is
            // passed as given and may be null.
            var result = SpCall.WithContext(Context)
                .WithParameter("@p_cKey", key)
                .WithParameter("@p_nType", type)
                .WithSpName("pRW_WOLnkDocPrepMF")
                .Execute<WoExLinkedDocuments>();
            // A null from Execute becomes an empty sequence.
            return result ?? Enumerable.Empty<WoExLinkedDocuments>();
        }
    }
}
