/*
 * Manages stock items through the shared EF Core context. Listing, lookup and typeahead queries
 * are built as LINQ over DbEntitySet. Create and Update only stage changes, while Delete saves at
 * once. The stock, stock-card and recalculation reports work on the context's own DbConnection in
 * a fixed order: fetch and run temp-table creation scripts, run a stored procedure that fills
 * those session tables, select from them, then close the connection. Price lookups call stored
 * procedures on the same connection and read their output parameters back into decimals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;
using System.Data.SqlTypes;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using static SELTATIX.Contracts.Enums.Localization;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Context and DbEntitySet come from BaseManager, so every query, staged change and raw command
    /// here goes through one context and its single connection.
    /// </summary>
    public class SetItemManager : BaseManager<THeSetItem>, ISetItemManager
    {
        /// <summary>
        /// Supplies the default list of set-of-item codes when a stock request names none.
        /// </summary>
        private readonly ISetItemTypeManager _setItemTypeManager;
        /// <summary>
        /// Supplies the default stock document types for the stock card when the request gives no
        /// DocType.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;

        /// <summary>
        /// Both managers are used only by the stock report builders, to fill in defaults for empty
        /// request filters.
        /// </summary>
        public SetItemManager(PantheonDbContext context, ISetItemTypeManager setItemTypeManager, IDocumentTypeManager documentTypeManager)
            : base(context)
        {
            _setItemTypeManager = setItemTypeManager;
            _documentTypeManager = documentTypeManager;
        }

        /// <summary>
        /// Called once per cost driver code by GetSetItemCostDrvSecurity; the shared context is
        /// handed to the helper on each call.
        /// </summary>
        CostDrvSecurity GetSetItemDostDrvSecurity(string costDrv)
        {
            return CostDrvSecurityHelper.GetCostDrvSecurity(Context, costDrv);
        }

        /// <summary>
        /// AsEnumerable switches to in-memory evaluation, so the codes are loaded first and the
        /// helper runs while the result is enumerated. AsQueryable only wraps that in-memory
        /// sequence, so any further LINQ also runs in memory.
        /// </summary>
        IQueryable<CostDrvSecurity> ISetItemManager.GetSetItemCostDrvSecurity()
        {
            // The security of every cost driver, one row each.
            return Context.THeCostDrv.Select(x => x.AcCostDrv).AsEnumerable()
                .Select(GetSetItemDostDrvSecurity).AsQueryable();
        }

        /// <summary>
        /// The query is deferred and runs only when the caller enumerates it. Matching on
        /// AcSetOfItem is exact.
        /// </summary>
        public IQueryable<THeSetItem> GetBySetOfItem(string setOfItem)
        {
            return DbEntitySet.Where(x => x.AcSetOfItem == setOfItem);
        }

        /// <summary>
        /// The "U" and "T" literals are compared exactly, so other casing does not match.
        /// </summary>
        public IQueryable<THeSetItem> GetServiceItems()
        {
            // Active items of the service set ("U").
            return DbEntitySet.Where(x => x.AcSetOfItem == "U" && x.AcActive == "T").OrderBy(x => x.AcName);
        }

        /// <summary>
        /// With AsNoTracking the returned item is detached, so edits to it are not saved unless it
        /// is attached again, for example through Update. The result is null when no item has the
        /// ident.
        /// </summary>
        public Task<THeSetItem> GetSetItemByIdentAsync(string ident)
        {
            return DbEntitySet.AsNoTracking().FirstOrDefaultAsync(x => x.AcIdent == ident);
        }

        /// <summary>
        /// If several rows share the ident, FirstOrDefault returns whichever the database yields
        /// first, because no order is given.
        /// </summary>
        public int GetItemQIdByIdent(string ident)
        {
            // 0 when no item has the ident.
            return DbEntitySet.Where(x => x.AcIdent == ident).Select(x => x.AnQid).FirstOrDefault();
        }

        public THeSetItem GetByIdentOrCode(string searchTerm, string warehouse)
        {
            // The ident wins over the code; the stock is that of the warehouse when one is given.
            var item = DbEntitySet.Include(i => i.TypeNavigation).Include(i => i.VHeSetItemStock)
                .Where(x => x.AcIdent == searchTerm || x.AcCode == searchTerm)
                .OrderByDescending(x => x.AcIdent == searchTerm).FirstOrDefault();
            // Without a warehouse, the item keeps the stock rows for all warehouses that the
            // Include loaded.
            if (item != null && !string.IsNullOrEmpty(warehouse))
            {
                // The filter runs in memory over the loaded rows and overwrites the collection. An
                // item with no rows in that warehouse ends up with an empty list, not null.
                item.VHeSetItemStock = item.VHeSetItemStock.Where(w => w.AcWarehouse == warehouse).ToList();
            }
            return item;
        }

        /// <summary>
        /// AcFree is derived as stock minus reserved, so stock 10 with 3 reserved gives 7. ToList
        /// runs the query at call time rather than deferring it.
        /// </summary>
        public IEnumerable<IdentStock> GetIdentStock(string ident)
        {
            // One row per warehouse that holds the item.
            return Context.VHeSetItemStock.AsNoTracking().Where(x => x.AcIdent == ident)
                .Select(x => new IdentStock { AcWarehouse = x.AcWarehouse, AcIdent = x.AcIdent, AnStock = x.AnStock, AnReserved = x.AnReserved, AcFree = x.AnStock - x.AnReserved, AnValue = x.AnValue })
                .ToList();
        }

        /// <summary>
        /// An item matches when either its issuing or its receiving VAT code equals the value. An
        /// item with both equal still appears once.
        /// </summary>
        public IQueryable<THeSetItem> GetByVatCode(string vatCode)
        {
            return DbEntitySet.Where(x => x.AcVatcode == vatCode || x.AcVatcodeReceive == vatCode);
        }

        /// <summary>
        /// The request object is changed in place, so after this call the caller's data.Keywords no
        /// longer holds any %.
        /// </summary>
        IQueryable<THeSetItem> ISetItemManager.Get(PaSetItemListRequest data)
        {
            // The raw keywords, % included, are kept for the generic Filter, which treats % as a
            // wildcard. The plain Contains search only applies when no % was given.
            var searchValue = data.Keywords;
            // For example, "lam%p" becomes "lamp", while searchValue keeps "lam%p" for the generic
            // Filter.
            data.Keywords = data.Keywords?.Replace("%", string.Empty);

            // Items whose TypeNavigation is null are always excluded. With keywords "lamp" the
            // Contains test covers ident, name, code and supplier. With "lam%", the Contains test
            // is skipped and only the wildcard Filter narrows the rows. Empty keywords make the
            // second condition true.
            var query = DbEntitySet
                .Include(i => i.TypeNavigation)
                .Include(i => i.CategoryNavigation)
                .Include(i => i.SecondaryCategoryNavigation)
                .Include(i => i.VHeSetItemStock)
                .Include(i => i.VatCodeNavigation)
                .Filter(data)
                .Filter(new List<string>() { nameof(THeSetItem.AcIdent), nameof(THeSetItem.AcName), nameof(THeSetItem.AcSupplier), nameof(THeSetItem.AcCode), nameof(THeSetItem.AcUm), nameof(THeSetItem.AcSetOfItem), nameof(THeSetItem.AcClassif) }, searchValue)
                .Where(x => x.TypeNavigation != null &&
                    (!string.IsNullOrEmpty(data.Keywords) && !searchValue.Contains("%") ? x.AcIdent.Contains(data.Keywords) || x.AcName.Contains(data.Keywords) || x.AcCode.Contains(data.Keywords) || x.AcSupplier.Contains(data.Keywords) : true));

            // Each optional filter is added only when its field is non-empty, and all added
            // filters combine with AND.
            if (!string.IsNullOrEmpty(data.Type))
            {
                query = query.Where(x => x.AcSetOfItem == data.Type);
            }

            if (!string.IsNullOrEmpty(data.Category))
            {
                query = query.Where(x => x.AcClassif == data.Category);
            }

            if (!string.IsNullOrEmpty(data.MeasurementUnit))
            {
                query = query.Where(x => x.AcUm == data.MeasurementUnit);
            }

            if (!string.IsNullOrEmpty(data.SupplierId))
            {
                query = query.Where(x => x.AcSupplier == data.SupplierId);
            }

            // Status 1 means all items, 2 means only active ("T"), and any other value means only
            // inactive ("F").
            if (data.Status != 1)
            {
                query = query.Where(x => data.Status == 2 ? (x.AcActive == "T") : (x.AcActive == "F"));
            }

            // Paging is left to the caller, which counts all matches first.
            return query.Sort(data);
        }

        /// <summary>
        /// Typeahead lookup. Only active items are returned, capped at
        /// TypeaheadHelper.MaxFilterTake. Matches on AcIdent rank first: identical idents, then
        /// those that start with the search text.
        /// </summary>
        IQueryable<THeSetItem> ISetItemManager.GetFiltered(string search, string warehouse, Code localization, bool isAdvPayFisc, string limitToSubjectId, string specPayment, string getByCode)
        {
            // searchValue has % removed for Contains. Null search is not guarded, so the ToLower
            // calls below expect a non-null search.
            var searchValue = search?.Replace("%", string.Empty);

            // Null means no restriction. It stays null when no subject id is given, when no
            // subject matches, or when the subject's ident list is empty.
            string[] limiters = null;
            if (!string.IsNullOrEmpty(limitToSubjectId))
            {
                // SingleOrDefault throws when more than one subject row has the same AcSubject.
                var subject = Context.THeSetSubj.SingleOrDefault(x => x.AcSubject == limitToSubjectId);

                if (subject != null)
                {
                    // A subject with an ident list limits results to those idents; the list is
                    // separated by ";".
                    limiters = string.IsNullOrEmpty(subject.AcIdentList) ? null : subject.AcIdentList.Split(";");
                }
            }

            // With a warehouse, rows are loaded into memory so that each item's stock holds only
            // that warehouse's rows.
            if (!string.IsNullOrEmpty(warehouse))
            {
                // With specPayment "V", only the four listed voucher idents pass. With
                // isAdvPayFisc true, only the four listed advance idents pass. When both are set,
                // an ident must be in both lists, and none is, so nothing matches. The raw search,
                // % included, then goes to the generic Filter on ident and name.
                var query = DbEntitySet
                    .Include(i => i.VHeSetItemStock)
                    .Include(i => i.TypeNavigation)
                    .Where(x => (!string.IsNullOrEmpty(specPayment) && specPayment == "V" ? 
                                    (x.AcIdent == "20:JEDN. VAUČER" || 
                                     x.AcIdent == "21:JEDN. VAUČER" || 
                                     x.AcIdent == "22:JEDN. VAUČER" ||
                                     x.AcIdent == "23:JEDN. VAUČER") : true) &&
                                (isAdvPayFisc == true ? 
                                    (x.AcIdent == "10:Avans" || 
                                     x.AcIdent == "11:Avans" ||
                                     x.AcIdent == "12:Avans" ||
                                     x.AcIdent == "13:Avans") : true) && 
                                x.AcActive == "T" &&
                                x.TypeNavigation != null &&
                                (x.AcIdent.Contains(searchValue) || 
                                 x.AcName.Contains(searchValue) || 
                                 x.AcCode.Contains(searchValue)) &&
                                (limiters != null ? limiters.Any(limiter => limiter == x.AcIdent) : true))
                        .Filter(new List<string>() { nameof(THeSetItem.AcIdent), nameof(THeSetItem.AcName) }, search);

                // ToList runs the query, so all matches are loaded before ranking and Take. The
                // second OrderByDescending re-sorts the whole list. LINQ to Objects sorting is
                // stable, so starts-with decides first and exact matches stay ahead among ties.
                // For search "ab", the idents "xab", "abc" and "ab" come out as "ab", "abc",
                // "xab".
                var result = query.Select(i => new
                {
                    Ident = i,
                    Stock = i.VHeSetItemStock.Where(w => w.AcWarehouse == warehouse)
                })
                .ToList()
                .OrderByDescending(o => o.Ident.AcIdent.ToLower().Equals(searchValue.ToLower()))
                .OrderByDescending(t => t.Ident.AcIdent.ToLower().StartsWith(searchValue.ToLower())).Take(TypeaheadHelper.MaxFilterTake);

                // The items here are the same instances loaded above, so changing VHeSetItemStock
                // changes what the caller receives.
                foreach (var e in result)
                {
                    // Replaces the loaded stock collection with only this warehouse's rows.
                    e.Ident.VHeSetItemStock = e.Stock.ToList();
                }

                // AsQueryable wraps the in-memory list, so any operators the caller adds run in
                // memory, not in SQL.
                return result.Select(s => s.Ident).AsQueryable();
            }
            else
            {
                // This is the same filter as the warehouse branch, but the query stays in the
                // database until the caller enumerates it.
                var query = DbEntitySet
                    .Include(i => i.VHeSetItemStock)
                    .Include(i => i.TypeNavigation)
                    .Where(x => (!string.IsNullOrEmpty(specPayment) && specPayment == "V" ?
                                    (x.AcIdent == "20:JEDN. VAUČERI" || 
                                     x.AcIdent == "21:JEDN. VAUČERI" || 
                                     x.AcIdent == "22:JEDN. VAUČERI" || 
                                     x.AcIdent == "23:JEDN. VAUČERI") : true) && 
                                (isAdvPayFisc == true ? 
                                    (x.AcIdent == "10:Avans" || 
                                     x.AcIdent == "11:Avans" || 
                                     x.AcIdent == "12:Avans" || 
                                     x.AcIdent == "13:Avans") : true) && 
                                x.AcActive == "T" &&
                                x.TypeNavigation != null &&
                                (x.AcIdent.Contains(searchValue) || 
                                 x.AcName.Contains(searchValue) || 
                                 x.AcCode.Contains(searchValue)) &&
                                (limiters != null ? limiters.Any(limiter => limiter == x.AcIdent) : true))
                        .Filter(new List<string>() { nameof(THeSetItem.AcIdent), nameof(THeSetItem.AcName) }, search);

                // Take is applied in the query itself. Each item carries stock rows for every
                // warehouse, because no per-warehouse trimming happens here.
                return query.OrderByDescending(o => o.AcIdent.ToLower().Equals(searchValue.ToLower()))
                    .OrderByDescending(t => t.AcIdent.ToLower().StartsWith(searchValue.ToLower()))
                        .Take(TypeaheadHelper.MaxFilterTake);
            }
        }

        /// <summary>
        /// SingleOrDefault throws if more than one item has the ident; with no match it returns
        /// null.
        /// </summary>
        THeSetItem GetById(string id)
        {
            // The type, category, VAT code, pack and stock rows are loaded in the same query, so
            // callers can read them without further round trips.
            return DbEntitySet
                        .Include(i => i.TypeNavigation)
                        .Include(i => i.CategoryNavigation)
                        .Include(i => i.VatCodeNavigation)
                        .Include(i => i.THeSetAssPack)
                        .Include(i => i.VHeSetItemStock)
                        .SingleOrDefault(x => x.AcIdent == id);
        }

        /// <summary>
        /// Throws if the PLU code is shared by more than one item.
        /// </summary>
        THeSetItem ISetItemManager.GetByPluCode(Int32 pluCode)
        {
            // Only AnPlucode is searched. SetIdentData always clears AnPlucode2, so that second
            // code never holds a value to match.
            return DbEntitySet
                .Include(i => i.TypeNavigation)
                .Include(i => i.CategoryNavigation)
                .Include(i => i.VatCodeNavigation)
                .Include(i => i.THeSetAssPack)
                .Include(i => i.VHeSetItemStock)
                .SingleOrDefault(x => x.AnPlucode == pluCode);
        }

        THeSetItem ISetItemManager.Update(THeSetItem model, int userId)
        {
            // The change time is stored in UTC, not local time.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // The change time and user are stamped before SetIdentData, and that method does not
            // touch them.
            var setItem = SetIdentData(model);

            // Attaches the whole entity as modified but leaves AnQid out of the update, so its
            // stored value is kept. Nothing is saved here; the caller must call SaveChanges.
            DbEntitySet
               .Update(setItem)
               .Property(x => x.AnQid).IsModified = false;

            // The returned object is the same instance that was passed in, now carrying the
            // derived fields.
            return setItem;
        }

        /// <summary>
        /// No change time or user is stamped here, unlike Update. The item is only marked as Added
        /// and is written when the caller saves the context.
        /// </summary>
        THeSetItem ISetItemManager.Create(THeSetItem model)
        {
            var setItem = SetIdentData(model);

            // The Entity of the returned entry is the same object that was passed to Add.
            var savedEntity = DbEntitySet.Add(setItem);
            return savedEntity.Entity;
        }

        /// <summary>
        /// Saves immediately, unlike Create and Update. It returns true even when no item has that
        /// ident.
        /// </summary>
        public new bool Delete(string id)
        {
            // When several rows share the ident, only the first one found is removed.
            var data = DbEntitySet.FirstOrDefault(s => s.AcIdent == id);
            if (data != null)
            {
                DbEntitySet.Remove(data);
                // SaveChanges writes every pending change in the context, including any earlier
                // Create or Update that the caller has not yet saved.
                Context.SaveChanges();
            }

            return true;
        }

        /// <summary>
        /// Fills derived and default fields on both create and update, overwriting what the client
        /// sent. It assumes the system parameter and THfSetParam rows exist, because their fields
        /// are read with no null check.
        /// </summary>
        private THeSetItem SetIdentData(THeSetItem model)
        {
            // FirstOrDefault reads the single row of system settings; an empty table would throw
            // on the next lines.
            var systemParameters = Context.VpaSysParam.FirstOrDefault();
            // THfSetParam supplies the scheduling deadlines copied further down. Like VpaSysParam,
            // it is read as a single settings row.
            var systemSetParamSbl = Context.THfSetParam.FirstOrDefault();

            // The item currency and the purchase currency both take the primary currency, whatever
            // the client sent.
            model.AcCurrency = systemParameters.AcPrimCurrency;
            // Both buy price and sale price are copied from the supplier price, so values the
            // client sent in AnBuyPrice or AnPrice are replaced.
            model.AnBuyPrice = model.AnPriceSupp;
            // This copies AcVatcode as sent, before its "NN" default is applied below. An empty
            // AcVatcode therefore leaves AcVatcodeLow empty while AcVatcode becomes "NN".
            model.AcVatcodeLow = model.AcVatcode;
            model.AnPrice = model.AnPriceSupp;
            // -100 is stored as the percentage for wholesale and production prices that have no
            // markup.
            model.AnWsprice2P = -100;
            model.AnWspriceP = -100;
            model.AnPrStPriceP = -100;
            // Retail markup as a percentage of the buy price; buy price 80 and retail 100 give 25.
            // When the supplier price is 0 it is set to -100, which also avoids dividing by zero.
            model.AnRtpriceP = model.AnPriceSupp != 0 ? 100 * (model.AnRtprice - model.AnBuyPrice) / model.AnBuyPrice : -100;
            model.AcDocTypeProd = systemParameters.AcWodocType;
            model.AcPurchCurr = systemParameters.AcPrimCurrency;
            model.AnPrStOptimalQty = decimal.Zero;
            model.AnPrStDailyQty = decimal.Zero;
            // A missing deadline in the settings row falls back to 0.
            model.AnUnionDeadline = systemSetParamSbl.AnSchdUnionTime4Mate.HasValue ? systemSetParamSbl.AnSchdUnionTime4Mate.Value : 0;
            model.AnDeliveryDeadline = systemSetParamSbl.AnSchdDeliveryTime.HasValue ? systemSetParamSbl.AnSchdDeliveryTime.Value : 0;
            // These text, PLU and pack-weight fields are cleared on every create and update, so
            // any values the client sent are dropped.
            model.AcTechProcedure = null;
            model.AcDescr = null;
            model.AnPlucode2 = null;
            model.AcDescrRtf = null;
            model.AcTechProcedureRtf = null;
            model.AnPackWeight = null;
            model.AnPackWasteWeight = null;
            // Blank VAT codes default to "NN" so the VAT code columns always hold a value.
            model.AcVatcodeReceive = !string.IsNullOrEmpty(model.AcVatcodeReceive) ? model.AcVatcodeReceive : "NN";
            // -1 is the value written for allowed shortage and for min, max and optimal stock.
            model.AnAllowedInvShort = decimal.MinusOne;
            model.AcVatcode = !string.IsNullOrEmpty(model.AcVatcode) ? model.AcVatcode : "NN";
            // A null tariff becomes an empty string, so the column gets "" rather than NULL.
            model.AcCustTariff = !string.IsNullOrEmpty(model.AcCustTariff) ? model.AcCustTariff : string.Empty;
            model.AnMinStock = decimal.MinusOne;
            model.AnMaxStock = decimal.MinusOne;
            model.AnOptStock = decimal.MinusOne;

            return model;
        }

        public IEnumerable<MovePrtActStockPrt> GetStockItems(StockRequest data, int userId)
        {
            // Uses the context's own connection, so the temp tables live in its session.
            var conn = Context.Database.GetDbConnection();

            // Each creation script is fetched from the database by calling
            // "ppa_temp_tables_create_text" with the temp table name. The final SELECT reads only
            // the first of these tables.
            var operations = new List<string>() {
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt1"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt2"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt3"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt4"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt5"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_SetSubjWarehouseSecurity")
            };

            // Temp tables are created on this connection before the procedure runs, because the
            // procedure writes into them. Newlines and tabs are removed from each script before it
            // is executed.
            operations.ForEach(x =>
            {
                // Only the platform's own newline sequence is stripped. A script that uses a
                // different line ending keeps those characters.
                var sqlQuery = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, sqlQuery);
            });

            // The command is created on the same connection, so it runs in the session where the
            // temp tables were just created.
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pHE_CurrentStock";
                command.CommandType = CommandType.StoredProcedure;

                // An empty string is sent for @p_cWarehouses when no warehouse is requested.
                var filterWarehouse = "";

                if (!string.IsNullOrEmpty(data.Warehouse))
                {
                    // Comma-separated codes are turned into a quoted list such as "'A','B'" for
                    // @p_cWarehouses.
                    var warehouseArray = data.Warehouse.Split(",");

                    // Split does not trim, so "A, B" yields "'A',' B'" with the space kept inside
                    // the second quoted code.
                    foreach (var e in warehouseArray)
                        filterWarehouse += "'" + EscapeSql(e) + "',";

                    // Removes the comma left after the last quoted code.
                    filterWarehouse = filterWarehouse.TrimEnd(',');
                }

                List<string> setOfItems = new List<string>();
                string setOfItemsString = "";
                // With no item set requested, all item types that have a set code are used.
                if (string.IsNullOrEmpty(data.SetOfItem))
                {
                    // The codes come from the item type table, and types with an empty set code
                    // are skipped.
                    setOfItems = _setItemTypeManager.Get().Where(x => !string.IsNullOrEmpty(x.AcSetOfItem)).Select(s => s.AcSetOfItem).ToList();
                }
                else
                {
                    // Codes are taken as given. Surrounding spaces are not trimmed, and empty
                    // entries from doubled commas are kept.
                    setOfItems = data.SetOfItem.Split(',').ToList();
                }

                // setOfItems is never null at this point, so only the count decides whether the
                // list is built.
                if (setOfItems != null && setOfItems.Count() > 0)
                {
                    foreach (var e in setOfItems)
                        setOfItemsString += "'" + EscapeSql(e) + "',";

                    setOfItemsString = setOfItemsString.TrimEnd(',');
                }

                // The filter is raw SQL text run by the procedure. If no item sets are found,
                // setOfItemsString stays empty and the clause becomes "IN ()". Every user value
                // must pass EscapeSql before it is concatenated.
                command.Parameters.Add(new SqlParameter("@p_Filter", " AND (M.acSetOfItem IN (" + setOfItemsString + "))" + (!string.IsNullOrEmpty(data.Ident) ? " AND M.acIdent = '" + EscapeSql(data.Ident) + "'" : "") + (!string.IsNullOrEmpty(data.Subject) ? " AND M.acSupplier IN ('" + EscapeSql(data.Subject) + "')" : "")));
                // These procedure parameters get fixed values. The flags and the "19000101" date
                // are sent as plain strings.
                command.Parameters.Add(new SqlParameter("@p_FilterP", ""));
                command.Parameters.Add(new SqlParameter("@p_FilterI", ""));
                command.Parameters.Add(new SqlParameter("@p_Table", ""));
                command.Parameters.Add(new SqlParameter("@p_NabaCena", "T"));
                command.Parameters.Add(new SqlParameter("@p_DatumTecaja", "19000101"));
                command.Parameters.Add(new SqlParameter("@p_Skladisce", ""));
                command.Parameters.Add(new SqlParameter("@p_NekZal", "F"));
                command.Parameters.Add(new SqlParameter("@p_DeleteNekZal", ""));
                // The ident is passed twice: spliced into @p_Filter above and as its own parameter
                // here, where a missing ident is sent as an empty string.
                command.Parameters.Add(new SqlParameter("@p_Ident", string.IsNullOrEmpty(data.Ident) ? string.Empty : data.Ident));
                command.Parameters.Add(new SqlParameter("@p_PreracunVNasoValuto", "F"));
                // The user id is forwarded to the procedure as is.
                command.Parameters.Add(new SqlParameter("@p_nUserId", userId));
                command.Parameters.Add(new SqlParameter("@p_cWarehouses", filterWarehouse));

                // Opening an already open DbConnection throws, so it is opened only when closed.
                // This also keeps the same session and its temp tables.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                // The procedure returns no rows here; its output stays in the temp tables that the
                // SELECT below reads.
                command.ExecuteNonQuery();
            }

            // DatumZal is a fixed literal date, not the stock date.
            var result = StockProceduresHelper.GetStockItemsWithSelect(conn, @"
SELECT M.*, M1.acUM2, M1.anDimWeight, M1.anDimWeightBrutto, M1.anUMToUM2, M1.acUMDim1, M1.acUMDim2, Cast(N'20200710' as DATETIME) as DatumZal, M1.acName, M1.acVATCode, 
M1.acCode, M1.anSalePrice, M1.anPrStPrice, M1.anWSPrice2, M1.anWSPrice, M1.anRTPrice, M1.acSupplier, M1.acUM, M1.acSetOfItem, M1.acClassif, M1.acClassif2, K.acName as NazivKlasif, K2.acName as NazivKlasif2, 
W.anSalePrice as anSalePriceW, W.anRTPrice as anRTPriceW, W.anWSPrice as anWSPriceW, W.anWSPrice2 as anWSPrice2W, 
SW.acName2 as acWrhName2, SS.acName2 as acSupplierName2, SD.acName2 as acDeptName2, [dbo].[fHR_GetSubjectName2](M.acWarehouse, 255) as acWrhName, [dbo].[fHR_GetSubjectName2](M1.acSupplier, 255) as acSupplierName, [dbo].[fHR_GetSubjectName2](M.acDept, 255) as acDeptName
FROM #lHE_MovePrtActStockPrt1 M 
JOIN tHE_SetItem M1 on M.acIdent = M1.acIdent 
LEFT JOIN tHE_SetItemCateg K on M1.acClassif = K.acClassif 
LEFT JOIN tHE_SetItemCateg K2 on M1.acClassif2 = K2.acClassif 
LEFT JOIN THE_SetItemPriceForWrh W on W.acIdent = M.acIdent AND W.acWarehouse = M.acWarehouse
LEFT JOIN tHE_SetSubj SW on M.acWarehouse = SW.acSubject
LEFT JOIN tHE_SetSubj SS on M1.acSupplier = SS.acSubject
LEFT JOIN tHE_SetSubj SD on M.acDept = SD.acSubject
ORDER BY M.acWarehouse, M.acIdent");

            // The result has been read from the session temp table, so closing here drops that
            // table. Later calls must create it again.
            conn.Close();

            // The list holds the rows read from the temp table, ordered by warehouse and then
            // ident.
            return result;
        }

        public IEnumerable<MovePrtActStockPrt> GetStockOnChoosenDayItems(StockRequest data, int userId)
        {
            // The context's connection is used so that the temp tables, the procedure and the
            // SELECT all share one session.
            var conn = Context.Database.GetDbConnection();

            var operations = new List<string>() {
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt1"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt2"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt3"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt4"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtActStockPrt5")
            };

            // The same newline and tab stripping as in GetStockItems is applied before each script
            // runs.
            operations.ForEach(x =>
            {
                var sqlQuery = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, sqlQuery);
            });

            using (var command = conn.CreateCommand())
            {
                // Called by Stock, so every current-stock page request runs this procedure again.
                command.CommandText = "pHE_StockOnChoosenDay";
                command.CommandType = CommandType.StoredProcedure;

                var filterWarehouse = "";

                if (!string.IsNullOrEmpty(data.Warehouse))
                {
                    // No trimming is done, so spaces around commas stay inside the quoted codes.
                    var warehouseArray = data.Warehouse.Split(",");

                    foreach (var e in warehouseArray)
                        filterWarehouse += "'" + EscapeSql(e) + "',";

                    filterWarehouse = filterWarehouse.TrimEnd(',');
                }

                List<string> setOfItems = new List<string>();
                string setOfItemsString = "";
                // With no set given, every item type with a set code is included, as in
                // GetStockItems.
                if (string.IsNullOrEmpty(data.SetOfItem))
                {
                    setOfItems = _setItemTypeManager.Get().Where(x => !string.IsNullOrEmpty(x.AcSetOfItem)).Select(s => s.AcSetOfItem).ToList();
                }
                else
                {
                    setOfItems = data.SetOfItem.Split(',').ToList();
                }

                if (setOfItems != null && setOfItems.Count() > 0)
                {
                    foreach (var e in setOfItems)
                        setOfItemsString += "'" + EscapeSql(e) + "',";

                    setOfItemsString = setOfItemsString.TrimEnd(',');
                }

                // Same filter as in GetStockItems, plus a cutoff on document date when DateFrom is
                // set; the date is written as yyyyMMdd, so 5 March 2024 gives "20240305".
                command.Parameters.Add(new SqlParameter("@p_Filter", " AND (M.acSetOfItem IN (" + setOfItemsString + "))" + (!string.IsNullOrEmpty(data.Ident) ? " AND M.acIdent = '" + EscapeSql(data.Ident) + "'" : "") + (data.DateFrom != null ? " AND (G.adDate <= N'" + data.DateFrom.Value.ToString("yyyyMMdd") + "')" : "") + (!string.IsNullOrEmpty(data.Subject) ? " AND M.acSupplier IN ('" + EscapeSql(data.Subject) + "')" : "")));
                // These parameters match those sent to pHE_CurrentStock, apart from the two flags
                // and the date added below.
                command.Parameters.Add(new SqlParameter("@p_FilterP", ""));
                command.Parameters.Add(new SqlParameter("@p_FilterI", ""));
                command.Parameters.Add(new SqlParameter("@p_Table", ""));
                command.Parameters.Add(new SqlParameter("@p_NabaCena", "T"));
                command.Parameters.Add(new SqlParameter("@p_DatumTecaja", "19000101"));
                command.Parameters.Add(new SqlParameter("@p_Skladisce", ""));
                command.Parameters.Add(new SqlParameter("@p_NekZal", "F"));
                command.Parameters.Add(new SqlParameter("@p_DeleteNekZal", ""));
                command.Parameters.Add(new SqlParameter("@p_Ident", string.IsNullOrEmpty(data.Ident) ? string.Empty : data.Ident));
                command.Parameters.Add(new SqlParameter("@p_PreracunVNasoValuto", "F"));
                // These two flags are sent only to this procedure, as fixed "F" strings.
                command.Parameters.Add(new SqlParameter("@p_InfZalBlagPak", "F"));
                command.Parameters.Add(new SqlParameter("@p_cZeroStock", "F"));
                command.Parameters.Add(new SqlParameter("@p_cWarehouses", filterWarehouse));
                // A null DateFrom is passed as a parameter with a null value rather than as
                // DBNull.
                command.Parameters.Add(new SqlParameter("@p_dDateStock", data.DateFrom));

                // The connection is opened only when closed, for the same reason as in
                // GetStockItems.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                // The procedure fills #lHE_MovePrtActStockPrt1, which the SELECT below reads.
                command.ExecuteNonQuery();
            }

            // Here the price and value come from ANLASTPRICE, and the stock value is that price
            // times the quantity.
            var result = StockProceduresHelper.GetStockItemsWithSelect(conn, @"
SELECT M.*, M1.acUM2, M1.anDimWeight, M1.anDimWeightBrutto, M1.anUMToUM2, M1.acUMDim1, M1.acUMDim2, Cast('20240116' as DATETIME) as DatumZal, M1.acName, M1.acVATCode, 
M1.acCode, M1.anSalePrice, M1.anPrStPrice, M1.anWSPrice2, M1.anWSPrice, M1.anRTPrice, M1.acSupplier, M1.acUM, M1.acSetOfItem, M1.acClassif, M1.acClassif2, K.acName as NazivKlasif, K2.acName as NazivKlasif2, 
W.anSalePrice as anSalePriceW, W.anRTPrice as anRTPriceW, W.anWSPrice as anWSPriceW, W.anWSPrice2 as anWSPrice2W, 
SW.acName2 as acWrhName2, SS.acName2 as acSupplierName2, SD.acName2 as acDeptName2, SW.acName2 as acWrhName, SS.acName2 as acSupplierName, SD.acName2 as acDeptName, M.ANLASTPRICE as anTableViewPrice, M.ANLASTPRICE * M.ANSTOCKQTY as anTableViewValue
FROM #lHE_MovePrtActStockPrt1 M 
JOIN tHE_SetItem M1 on M.acIdent = M1.acIdent 
LEFT JOIN tHE_SetItemCateg K on M1.acClassif = K.acClassif 
LEFT JOIN tHE_SetItemCateg K2 on M1.acClassif2 = K2.acClassif 
LEFT JOIN THE_SetItemPriceForWrh W on W.acIdent = M.acIdent AND W.acWarehouse = M.acWarehouse
LEFT JOIN tHE_SetSubj SW on M.acWarehouse = SW.acSubject
LEFT JOIN tHE_SetSubj SS on M1.acSupplier = SS.acSubject
LEFT JOIN tHE_SetSubj SD on M.acDept = SD.acSubject
ORDER BY M.acWarehouse, M.acIdent");

            // Closing ends the session, so the next stock call must create its temp tables again.
            conn.Close();

            // The rows are ordered by warehouse and then ident, and each value equals its last
            // price times its quantity.
            return result;
        }

        /// <summary>
        /// The whole serial-number stock is loaded and filtered in memory. Warehouse, set and
        /// entry-type filters take comma-separated lists.
        /// </summary>
        public IQueryable<SetItemSerialNumberStock> StockSerialNumbers(StockRequest data)
        {
            // The SQL text is read from an embedded resource by its name and not built here.
            var sqlResource = SqlResourceHelper.GetResourceContent("SetItem.SetItemSerialNumbersStock");

            // The query carries no filter, so the filtering below is done over the returned rows.
            var result = SpCall.WithContext(Context)
                .WithSql(sqlResource)
                .Execute<SetItemSerialNumberStock>();

            // Empty arrays stand in for missing filters. The conditions below test the raw strings
            // first, so an array is consulted only when its filter is set. For example, "W1,W2"
            // gives ["W1","W2"].
            var warehousesList = !string.IsNullOrEmpty(data.Warehouse) ? data.Warehouse.Split(",") : new string[0];
            var setOfItemList = !string.IsNullOrEmpty(data.SetOfItem) ? data.SetOfItem.Split(",") : new string[0];
            var enterSerialNumberList = !string.IsNullOrEmpty(data.EnterSerialNumber) ? data.EnterSerialNumber.Split(",") : new string[0];

            // Warehouse, set and entry type must match one list entry exactly. Ident must match
            // exactly, and serial number matches by prefix.
            var query = result.AsQueryable()
                .Where(x => (string.IsNullOrEmpty(data.Warehouse) || warehousesList.Any(a => a == x.AcWarehouse)) &&
                            (string.IsNullOrEmpty(data.Ident) || data.Ident == x.AcIdent) &&
                            (string.IsNullOrEmpty(data.SetOfItem) || setOfItemList.Any(a => a == x.AcSetOfItem)) &&
                            (string.IsNullOrEmpty(data.SerialNumber) || x.AcSerialNo.StartsWith(data.SerialNumber)) &&
                            (string.IsNullOrEmpty(data.EnterSerialNumber) || enterSerialNumberList.Any(a => a == x.AcType)));
            
            // One row per warehouse and item. Stock is summed and the trimmed serial numbers are
            // joined with ", ". The other fields come from the first row in the group.
            var serialNumberResult = query
                .GroupBy(x => new { x.AcWarehouse, x.AcIdent })
                .Select(s => new SetItemSerialNumberStock
                {
                    AcWarehouse = s.Key.AcWarehouse,
                    AcIdent = s.Key.AcIdent,
                    AcName = s.First().AcName,
                    AcSetOfItem = s.First().AcSetOfItem,
                    AcType = s.First().AcType,
                    AcUM = s.First().AcUM,
                    AnStock = s.Sum(a => a.AnStock),
                    AcSerialNo = String.Join(", ", s.Select(a => a.AcSerialNo.Trim())),
                }).Filter(data).Sort(data);

            // The result is an in-memory query, so paging and counting by the caller also run in
            // memory.
            return serialNumberResult;
        }

        /// <summary>
        /// Current stock is served from the chosen-day procedure and filtered in memory; the caller
        /// pages it.
        /// </summary>
        public IQueryable<MovePrtActStockPrt> Stock(StockRequest data, int userId)
        {
            // GetStockOnChoosenDayItems runs at once, so the procedure executes on every call
            // before Filter and Sort run in memory.
            var query = GetStockOnChoosenDayItems(data, userId)
                .AsQueryable()
                .Filter(data)
                .Sort(data);

            return query;
        }

        /// <summary>
        /// Fills the stock card, or movement journal, through pRW_WrhsCrdGather_All. It uses the
        /// same create-tables, run-procedure, select and close sequence as the stock reports.
        /// </summary>
        public IEnumerable<MoveStorJournalPrt> GetStockCardItems(StockRequest data)
        {
            // All steps use the context's connection, so the three temp tables stay visible to the
            // procedure and to the final SELECT.
            var conn = Context.Database.GetDbConnection();

            var operations = new List<string>() {
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MoveStorJournalPrt"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_WrhCrdGthr_crPromet"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_SetSubjWarehouseSecurity")
            };

            operations.ForEach(x =>
            {
                var sqlQuery = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, sqlQuery);
            });

            using (var command = conn.CreateCommand())
            {
                command.CommandText = "pRW_WrhsCrdGather_All";
                command.CommandType = CommandType.StoredProcedure;
                // The stock card gathering can run long, so the timeout is 100 seconds.
                command.CommandTimeout = 100;

                // These are the document types placed in the IN list of @p_cFilter.
                List<string> docTypes = new List<string>();
                string docTypeString = "";
                if (string.IsNullOrEmpty(data.DocType))
                {
                    // With no DocType in the request, every type the document type manager lists
                    // for stock is used.
                    docTypes = _documentTypeManager.GetStockDocumentTypes().Select(s => s.AcDocType).ToList();
                }
                else
                {
                    docTypes = data.DocType.Split(',').ToList();
                }

                // When the list is empty, docTypeString stays "" and the IN list in the filter is
                // empty.
                if (docTypes != null && docTypes.Count() > 0)
                {
                    foreach (var e in docTypes)
                        docTypeString += "'" + EscapeSql(e) + "',";

                    docTypeString = docTypeString.TrimEnd(',');
                }

                List<string> setOfItems = new List<string>();
                string setOfItemsString = "";
                if (string.IsNullOrEmpty(data.SetOfItem))
                {
                    setOfItems = _setItemTypeManager.Get().Where(x => !string.IsNullOrEmpty(x.AcSetOfItem)).Select(s => s.AcSetOfItem).ToList();
                }
                else
                {
                    setOfItems = data.SetOfItem.Split(',').ToList();
                }

                if (setOfItems != null && setOfItems.Count() > 0)
                {
                    foreach (var e in setOfItems)
                        setOfItemsString += "'" + EscapeSql(e) + "',";

                    setOfItemsString = setOfItemsString.TrimEnd(',');
                }

                // The filter is passed as raw SQL text, so every value spliced into it must go
                // through EscapeSql. An empty docTypeString would yield "IN ()", so the list is
                // expected to hold at least one type.
                command.Parameters.Add(new SqlParameter("@p_cFilter", " AND (G.acDocType IN (" + docTypeString + ")) AND D.acSetOf <> 'C' AND G.acDocType = D.acDocType AND D.acEvidence <> 'T' AND P.acIdent = M.acIdent" +(data.DateTo != null && data.DateTo != DateTime.MinValue ? " AND(G.adDate <= '" + data.DateTo.Value.ToString("yyyy-MM-dd") + "')" : "") + " AND (M.acSetOfItem IN (" + setOfItemsString + "))" + (!string.IsNullOrEmpty(data.Ident) ? " AND M.acIdent = '" + EscapeSql(data.Ident) + "'" : "") + (!string.IsNullOrEmpty(data.Subject) ? " AND (G.acIssuer IN ('" + EscapeSql(data.Subject) + "') OR G.acReceiver IN ('" + EscapeSql(data.Subject) + "'))" : "")));
                // A missing start date is sent as an empty string, not as NULL.
                command.Parameters.Add(new SqlParameter("@p_dDatumOd", data.DateFrom != null ? data.DateFrom.Value.ToString("yyyy-MM-dd") : ""));
                // These two values are SQL fragments, each starting with a comma. They supply the
                // M and D aliases that @p_cFilter refers to.
                command.Parameters.Add(new SqlParameter("@p_cMS", " ,tHE_SetItem M "));
                command.Parameters.Add(new SqlParameter("@p_cPoslDog", " , tPA_SetDocType D "));
                // This is passed as expression text that refers to the D alias, not as a value.
                command.Parameters.Add(new SqlParameter("@p_cMpVred", " D.acIsValueBasedPost "));
                // This text is sent to the procedure as given.
                command.Parameters.Add(new SqlParameter("@p_cReportTextZacetnoStanje", "Začetno stanje"));
                command.Parameters.Add(new SqlParameter("@p_cCurrency", ""));
                command.Parameters.Add(new SqlParameter("@p_cArhiveTables", "F"));
                command.Parameters.Add(new SqlParameter("@p_cCheckDepartSecurity", "F"));
                command.Parameters.Add(new SqlParameter("@p_cCheckCostDrvSecurity", "F"));
                // This is the report name passed to the procedure.
                command.Parameters.Add(new SqlParameter("@p_cReport", "PrometSkladKartonIzpis"));
                command.Parameters.Add(new SqlParameter("@p_cfilterK", ""));
                command.Parameters.Add(new SqlParameter("@p_cFilterP", ""));
                command.Parameters.Add(new SqlParameter("@p_cFilterI", ""));
                // Both flags are sent as fixed "T" strings.
                command.Parameters.Add(new SqlParameter("@p_cCreateTempTables", "T"));
                command.Parameters.Add(new SqlParameter("@p_cTestAvtor", "T"));
                var filterWarehouse = "'";

                if (!string.IsNullOrEmpty(data.Warehouse))
                {
                    var warehouseArray = data.Warehouse.Split(",");

                    // Each warehouse code is escaped twice and wrapped in doubled quotes, with a
                    // leading quote kept from the initial value, so the list survives one more
                    // level of quoting inside the procedure; "A,B" becomes "'''A'',''B''". An
                    // empty warehouse sends "" rather than the lone quote.
                    foreach (var e in warehouseArray)
                        filterWarehouse += "''" + EscapeSql(EscapeSql(e)) + "'',";

                    // Removes the comma after the last code. The leading quote from the initial
                    // value stays in place.
                    filterWarehouse = filterWarehouse.TrimEnd(',');
                }

                // With no warehouse in the request, "" is sent instead of the lone quote that
                // filterWarehouse started with.
                command.Parameters.Add(new SqlParameter("@p_cWarehouses", string.IsNullOrEmpty(data.Warehouse) ? "" : filterWarehouse));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                // The procedure returns no rows; the gathered journal is read from
                // #lHE_MoveStorJournalPrt below.
                command.ExecuteNonQuery();
            }

            // Only warehouses with acStockManage 'R' are included. The inner join on tHE_SetSubj
            // drops any other rows.
            var result = StockProceduresHelper.GetStockCardItemsWithSelect(conn, @"
SELECT T.ACWAREHOUSE, M.ACIDENT, T.ADDATE, T.ADTIMEINS, T.ACSTATUS, T.ACKEY, T.ACUM, T.ANNO, T.ACSUBJECT, T.ACDEPT, T.ACCOSTDRV, T.ACPRSN3, T.ACDOC1, T.ACDOC2, T.ADDATEDOC1, T.ADDATEDOC2, T.ANPACKQTY, 
T.PREVZEM, T.IZDAJA, T.ANSTOCK, T.VREDZALOGA, T.ANDIMWEIGHT, T.ANDIMWEIGHTBRUTTO, T.ANDIMVOLUME, T.ANPRICE, T.ANVALUE, M.acSetOfItem, M.acName, V.acName as VrstaMSNaziv, M.acUM as acIdentUM, M.acUM2, 
M.anUMToUM2, M.acUMDim1, M.acUMDim2, M.acSupplier, M.acSerialNo, S1.acName2, S1.acName3, S1.acSubject as SubjectId, S.acName2 as acWrhName2, S.acName3 as acWrhName3, S.acStockValue, DT.acDocType, DT.acType, 
item_formated.acFormatedKey as acKeyView, T.PREVZEM - T.IZDAJA as acStockEndValue
FROM #lHE_MoveStorJournalPrt T 
join tHE_SetSubj S on T.acWarehouse = S.acSubject 
and S.acStockManage = 'R' 
left join tHE_SetItem M on T.acIdent = M.acIdent 
left join tHE_SetItemType V on M.acSetOfItem = V.acSetOfItem 
left join tHE_Move MM on MM.acKey = T.ACKEY 
left join TPa_SetDocType DT on DT.acDocType = MM.acDocType 
CROSS JOIN tPA_SysParam SP 
CROSS APPLY[dbo].[fPA_FormatKeys](T.acKey, SP.anDocKeyLenYear, SP.anDocKeyLenDocType, SP.anDocKeyLenNumber) item_formated 
left join tHE_SetSubj S1 on T.acSubject = S1.acSubject 
and T.acWarehouse in (select distinct acWarehouse from #lHE_MoveStorJournalPrt where Left(acKey,5)<>'00000') 
WHERE 1 = 1 
ORDER BY T.acWarehouse, M.acIdent, T.adDate, T.acStatus, T.adTimeIns, T.acKey, T.anNo");

            // Closing ends the session, so the journal temp tables do not carry over to the next
            // call.
            conn.Close();

            // The rows are ordered by warehouse, ident, date, status, insert time, key and number,
            // matching the journal order.
            return result;
        }

        /// <summary>
        /// Like Stock, this runs the procedure on every call and then filters and sorts the rows in
        /// memory.
        /// </summary>
        public IQueryable<MoveStorJournalPrt> StockCard(StockRequest data)
        {

            var query = GetStockCardItems(data)
                .AsQueryable()
                .Filter(data)
                .Sort(data);

            return query;
        }

        /// <summary>
        /// "SP" returns the sale price output; any other type returns the retail price. Prices go
        /// in and out as float.
        /// </summary>
        public Decimal GetItemPrice(GetItemPriceRequest data)
        {
            // The price stays 0 only if the command throws before an output is read.
            var decPrice = 0.0m;

            // This command runs on the context's connection, which is closed after the outputs are
            // read.
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_SetItemGetPriceEx";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cIdent", string.IsNullOrEmpty(data.Ident) ? string.Empty : data.Ident));
                command.Parameters.Add(new SqlParameter("@cCustTariff", string.IsNullOrEmpty(data.CustTarif) ? string.Empty : data.CustTarif));
                // The type is passed unchanged and also decides below which output is returned.
                command.Parameters.Add(new SqlParameter("@cType", data.Type));
                // A missing VAT is sent as 0.
                command.Parameters.Add(new SqlParameter("@nVAT", data.VAT ?? 0.0m));

                // The two excise outputs are seeded with 0, and their returned values are ignored
                // by this method.
                var nExcise = new SqlParameter("@nExcise", SqlDbType.Float)
                {
                    Direction = ParameterDirection.InputOutput,
                    Value = 0
                };
                command.Parameters.Add(nExcise);

                var nExciseP = new SqlParameter("@nExciseP", SqlDbType.Float)
                {
                    Direction = ParameterDirection.InputOutput,
                    Value = 0
                };
                command.Parameters.Add(nExciseP);

                // The request's sale and retail prices seed the input-output parameters, and the
                // procedure may overwrite them. The decimal values are sent as float, so digits
                // beyond double precision can change on the way back.
                var nSalePrice = new SqlParameter("@nSalePrice", SqlDbType.Float)
                {
                    Direction = ParameterDirection.InputOutput,
                    Value = data.SalePrice ?? 0.0m
                };
                command.Parameters.Add(nSalePrice);

                var nRTPrice = new SqlParameter("@nRTPrice", SqlDbType.Float)
                {
                    Direction = ParameterDirection.InputOutput,
                    Value = data.RetailPrice ?? 0.0m
                };
                command.Parameters.Add(nRTPrice);

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                // The comparison is exact, so "sp" or " SP" returns the retail price.
                if (data.Type == "SP")
                {
                    decPrice = Convert.ToDecimal(nSalePrice.Value);
                }
                else
                {
                    decPrice = Convert.ToDecimal(nRTPrice.Value);
                }

                command.Connection.Close();
            }

            return decPrice;
        }

        /// <summary>
        /// Neither branch filters on AcActive, so inactive items are included. This differs from
        /// GetFiltered.
        /// </summary>
        IQueryable<THeSetItem> ISetItemManager.GetFilteredInventoryItems(string search, string warehouse)
        {
            // The warehouse branch does not apply the serial-number filter that the other branch
            // uses.
            if (!string.IsNullOrEmpty(warehouse))
            {
                // An empty or null search makes the text condition true, so every typed item
                // matches before ranking.
                var query = DbEntitySet
                    .Where(x => 
                                x.TypeNavigation != null &&
                        (!string.IsNullOrEmpty(search) ? (x.AcIdent.Contains(search) ||
                                 x.AcName.Contains(search) ||
                                 x.AcCode.Contains(search)) : true)
                                       );

                // ToList loads every matching item with its rows for this warehouse. Ranking and
                // the MaxFilterTake cap then run in memory, where the stable sort leaves
                // starts-with first and exact matches ahead among ties.
                var result = query.Select(i => new
                {
                    Ident = i,
                    Stock = i.VHeSetItemStock.Where(w => w.AcWarehouse == warehouse)
                })
                .ToList()
                .OrderByDescending(o => o.Ident.AcIdent.ToLower().Equals(search.ToLower()))
                .OrderByDescending(t => t.Ident.AcIdent.ToLower().StartsWith(search.ToLower())).Take(TypeaheadHelper.MaxFilterTake);

                // Each loaded item's stock collection is replaced by its rows for this warehouse.
                foreach (var e in result)
                {
                    e.Ident.VHeSetItemStock = e.Stock.ToList();
                }

                // AsQueryable wraps the in-memory list, so further operators run in memory.
                return result.Select(s => s.Ident).AsQueryable();
            }
            else
            {
                // Only items whose AcSerialNo is exactly "N" are included in this branch.
                var query = DbEntitySet
                    .Where(x => x.AcSerialNo == "N" &&
                                x.TypeNavigation != null &&
                        (!string.IsNullOrEmpty(search) ? (x.AcIdent.Contains(search) ||
                                 x.AcName.Contains(search) ||
                                 x.AcCode.Contains(search)) : true) 
                        );

                // This branch caps results at 50, not at TypeaheadHelper.MaxFilterTake.
                return query.OrderByDescending(o => o.AcIdent.ToLower().Equals(search.ToLower()))
                    .Include(i => i.VHeSetItemStock)
                    .OrderByDescending(t => t.AcIdent.ToLower().StartsWith(search.ToLower()))
                        .Take(50);
            }
        }

        /// <summary>
        /// The model is both input and output. The same instance is returned with excise, excise
        /// percent, sale price and retail price replaced by the procedure's outputs.
        /// </summary>
        public SetItemPriceEx SetItemGetPriceEx(SetItemPriceEx model)
        {
            // The procedure fills excise, sale price and retail price from the item's tariff.
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_SetItemGetPriceEx";
                command.CommandType = CommandType.StoredProcedure;
                // A null ident or tariff is sent as an empty string.
                command.Parameters.Add(new SqlParameter("@cIdent", model.Ident ?? string.Empty));
                command.Parameters.Add(new SqlParameter("@cCustTariff", model.CustTariff ?? string.Empty));
                command.Parameters.Add(new SqlParameter("@cType", model.Type));
                // VAT is passed unchanged, without the 0 default that GetItemPrice applies.
                command.Parameters.Add(new SqlParameter("@nVAT", model.VAT));
                var nExcise = new SqlParameter("@nExcise", SqlDbType.Float) { Direction = ParameterDirection.InputOutput, Value = model.Excise };
                var nExciseP = new SqlParameter("@nExciseP", SqlDbType.Float) { Direction = ParameterDirection.InputOutput, Value = model.ExciseP };
                var nSalePrice = new SqlParameter("@nSalePrice", SqlDbType.Float) { Direction = ParameterDirection.InputOutput, Value = model.SalePrice };
                var nRTPrice = new SqlParameter("@nRTPrice", SqlDbType.Float) { Direction = ParameterDirection.InputOutput, Value = model.RtPrice };
                // All four prices are input-output, so the model's current values are the
                // procedure's starting values.
                command.Parameters.AddRange(new[] { nExcise, nExciseP, nSalePrice, nRTPrice });

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                // Each output comes back as float and is converted to decimal with
                // Convert.ToDecimal.
                model.Excise = Convert.ToDecimal(nExcise.Value);
                model.ExciseP = Convert.ToDecimal(nExciseP.Value);
                model.SalePrice = Convert.ToDecimal(nSalePrice.Value);
                model.RtPrice = Convert.ToDecimal(nRTPrice.Value);
            }

            return model;
        }

        public SetItemPriceEx GetContrPriceEx(SetItemPriceEx model)
        {
            // The contract price of the item for the tariff's subject today: price and retail
            // price come from the contract price search.
            var price = GetItemContractPrice(new GetItemContractPriceRequest
            {
                Type = model.Type,
                Ident = model.Ident,
                Subject = model.CustTariff,
                Date = DateTime.Today,
                Warehouse = string.Empty
            });
            // Only the sale and retail prices are replaced. Excise and excise percent keep the
            // values the caller sent.
            model.SalePrice = price.Price;
            model.RtPrice = price.MpPrice;
            return model;
        }

        /// <summary>
        /// Calls pHE_SearchContrctPrice with input filters and a set of output parameters, then
        /// maps a subset of the outputs into the response.
        /// </summary>
        public GetItemContractPriceResponse GetItemContractPrice(GetItemContractPriceRequest data)
        {
            GetItemContractPriceResponse response = new GetItemContractPriceResponse();

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pHE_SearchContrctPrice";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cTipCenik", data.Type));
                command.Parameters.Add(new SqlParameter("@cIdent", data.Ident));
                // Missing subject, classification and subject type are sent as empty strings.
                // Ident and warehouse are sent unchanged.
                command.Parameters.Add(new SqlParameter("@cSubjekt", !string.IsNullOrEmpty(data.Subject) ? data.Subject : string.Empty));
                command.Parameters.Add(new SqlParameter("@cKlasif", !string.IsNullOrEmpty(data.Classif) ? data.Classif : string.Empty));
                command.Parameters.Add(new SqlParameter("@cTipPartnerja", !string.IsNullOrEmpty(data.SubjectType) ? data.SubjectType : string.Empty));
                // The date is sent as a DateTime value. GetContrPriceEx passes today's date.
                command.Parameters.Add(new SqlParameter("@dDatum", data.Date));
                command.Parameters.Add(new SqlParameter("@p_cWarehouse", data.Warehouse));
                // Each output parameter is declared with the type and size given here, and the
                // values are read back by name after execution.
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetResult", SqlDbType.Char, 1, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetSubjekt", SqlDbType.NVarChar, 30, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetIdent", SqlDbType.NVarChar, 16, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nRetCena", SqlDbType.Float, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nRetRabat", SqlDbType.Decimal, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nRetRabat2", SqlDbType.Decimal, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nRetRabat3", SqlDbType.Decimal, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@nRetCenaMP", SqlDbType.Float, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetTip", SqlDbType.Char, 1, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetValuta", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetFormula", SqlDbType.NVarChar, 3, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetDobavniRok", SqlDbType.Int, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetRokPlacila", SqlDbType.Int, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@dRetDatumOD", SqlDbType.DateTime, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@dRetDatumDO", SqlDbType.DateTime, null, null, ParameterDirection.Output));
                command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nRetDeliveryDeadline", SqlDbType.Int, null, null, ParameterDirection.Output));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                // Only the result code, price, the three rebates and the retail price are read;
                // the other outputs are ignored.
                response.Result = ProcedureHelper.GetParameterData<string>(command, "@cRetResult").ToString();
                // Float outputs are read as double and converted to decimal. The rebates are read
                // as decimal directly.
                response.Price = Convert.ToDecimal(ProcedureHelper.GetParameterData<double>(command, "@nRetCena"));
                response.Rebat = ProcedureHelper.GetParameterData<decimal>(command, "@nRetRabat");
                response.Rebat2 = ProcedureHelper.GetParameterData<decimal>(command, "@nRetRabat2");
                response.Rebat3 = ProcedureHelper.GetParameterData<decimal>(command, "@nRetRabat3");
                response.MpPrice = Convert.ToDecimal(ProcedureHelper.GetParameterData<double>(command, "@nRetCenaMP"));

                // The context connection is closed once the outputs are copied.
                command.Connection.Close();
            }

            return response;
        }

        /// <summary>
        /// Recalculates stock for an ident and warehouse, optionally recalculating valuation prices
        /// first. It gathers errors from every step into one temp table and returns them joined
        /// with their document type details.
        /// </summary>
        public List<StockRecalcResponse> StockRecalc(StockRecalcRequest data, int userId)
        {
            var result = new List<StockRecalcResponse>();
            var conn = Context.Database.GetDbConnection();
            // The Tmp table is what each price procedure writes its errors into. The All table
            // collects errors across steps and is the one read at the end.
            var operations = new List<string>() {
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lPA_PriceCalcErrorAllTbl"),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lPA_PriceCalcErrorTmpTbl")
            };

            operations.ForEach(x =>
            {
                var sqlQuery = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                StockProceduresHelper.ExecuteSqlQueryScript(conn, sqlQuery);
            });

            // This command is created first but configured only after the optional price steps, so
            // it runs pPA_StockRecalc last among the procedures.
            using (var command = conn.CreateCommand())
            {
                // The valuation price procedures must run before pPA_StockRecalc so that the
                // recalculated stock uses the new prices. All commands share one connection, so
                // the session temp tables created above stay visible to each of them.
                if (data.RecalcValuationPrices)
                {
                    using (var command1 = conn.CreateCommand())
                    {
                        command1.CommandText = "pPA_PriceCalc";
                        command1.CommandType = CommandType.StoredProcedure;
                        command1.Parameters.Add(new SqlParameter("@cfIdent", data.Ident));
                        command1.Parameters.Add(new SqlParameter("@dfDatumOd", data.MoveOpenDate));
                        // No end date is sent; the parameter is SQL NULL.
                        command1.Parameters.Add(new SqlParameter("@dfDatumDo", DBNull.Value));
                        // The procedure receives the temp table's name as text, so that table must
                        // already exist on this connection.
                        command1.Parameters.Add(new SqlParameter("@cfErrorTable", "#lPA_PriceCalcErrorTmpTbl"));

                        if (command1.Connection.State != ConnectionState.Open)
                        {
                            command1.Connection.Open();
                        }
                        command1.ExecuteNonQuery();
                    }

                    // Errors from pPA_PriceCalc are moved into the cumulative table and the temp
                    // table is emptied, so the next procedure writes to an empty table and rows
                    // are not copied twice.
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, "insert into #lPA_PriceCalcErrorAllTbl select * from #lPA_PriceCalcErrorTmpTbl");
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, "TRUNCATE TABLE [#lPA_PriceCalcErrorTmpTbl]");

                    using (var command2 = conn.CreateCommand())
                    {
                        command2.CommandText = "pPA_PriceCalcOwnPrice";
                        command2.CommandType = CommandType.StoredProcedure;
                        command2.Parameters.Add(new SqlParameter("@cfIdent", data.Ident));
                        command2.Parameters.Add(new SqlParameter("@dfDatumOd", data.MoveOpenDate));
                        command2.Parameters.Add(new SqlParameter("@dfDatumDo", DBNull.Value));
                        command2.Parameters.Add(new SqlParameter("@cfErrorTable", "#lPA_PriceCalcErrorTmpTbl"));
                        command2.Parameters.Add(new SqlParameter("@nUserId", userId));

                        if (command2.Connection.State != ConnectionState.Open)
                        {
                            command2.Connection.Open();
                        }
                        command2.ExecuteNonQuery();
                    }

                    // The Tmp table is not emptied after this copy, and the steps that follow
                    // insert straight into the All table.
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, "insert into #lPA_PriceCalcErrorAllTbl select * from #lPA_PriceCalcErrorTmpTbl");
                }

                // This runs whether or not the price steps ran.
                command.CommandText = "pPA_StockRecalc";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cIdent", data.Ident));
                command.Parameters.Add(new SqlParameter("@cSkladisce", data.Warehouse));
                command.Parameters.Add(new SqlParameter("@nUserId", userId));
                // The table and both filters are sent as SQL NULL.
                command.Parameters.Add(new SqlParameter("@cTable", DBNull.Value));
                command.Parameters.Add(new SqlParameter("@cFilterI", DBNull.Value));
                command.Parameters.Add(new SqlParameter("@cFilterP", DBNull.Value));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.ExecuteNonQuery();

                // pPA_StockRecalcRes runs after pPA_StockRecalc, with the same ident, warehouse
                // and user.
                using (var command3 = conn.CreateCommand())
                {
                    command3.CommandText = "pPA_StockRecalcRes";
                    command3.CommandType = CommandType.StoredProcedure;
                    command3.Parameters.Add(new SqlParameter("@cIdent", data.Ident));
                    command3.Parameters.Add(new SqlParameter("@cSkladisce", data.Warehouse));
                    command3.Parameters.Add(new SqlParameter("@nUserId", userId));
                    command3.Parameters.Add(new SqlParameter("@cTable", DBNull.Value));
                    command3.Parameters.Add(new SqlParameter("@cFilter", DBNull.Value));

                    if (command3.Connection.State != ConnectionState.Open)
                    {
                        command3.Connection.Open();
                    }
                    command3.ExecuteNonQuery();
                }

                // Error code '10' marks item and warehouse pairs with negative stock quantity; the
                // Ident and Warehouse filters are spliced in escaped, as N'...' literals.
                StockProceduresHelper.ExecuteSqlQueryScript(conn, "insert into #lPA_PriceCalcErrorAllTbl(acWarehouse, acident, acError) select acWarehouse, acIdent, '10' FROM tHE_Stock WHERE anStock < 0 " + ( !string.IsNullOrEmpty(data.Ident) ? " AND acIdent = N'" + EscapeSql(data.Ident) + "'" : "" ) + ( !string.IsNullOrEmpty(data.Warehouse) ? " AND acWarehouse = N'" + EscapeSql(data.Warehouse) + "'" : "" ));
                // Error code '11' marks pairs whose value, rounded to 4 decimals, is negative, so
                // tiny float residues such as -0.00001 are not reported.
                StockProceduresHelper.ExecuteSqlQueryScript(conn, "insert into #lPA_PriceCalcErrorAllTbl(acWarehouse, acident, acError) select acWarehouse, acIdent, '11' FROM tHE_Stock WHERE Round(anValue, 4) < 0 " + (!string.IsNullOrEmpty(data.Ident) ? " AND acIdent = N'" + EscapeSql(data.Ident) + "'" : "") + (!string.IsNullOrEmpty(data.Warehouse) ? " AND acWarehouse = N'" + EscapeSql(data.Warehouse) + "'" : ""));

                // The LEFT JOINs keep error rows that have no matching move. The '10' and '11'
                // rows, inserted without a key, come back with empty document type columns.
                result.AddRange(StockProceduresHelper.GetStockRecalcResponseWithSelect(conn, @"
SELECT DISTINCT PriceCalcTable.acWarehouse, PriceCalcTable.acKey, PriceCalcTable.acError, PriceCalcTable.acIdent, DT.acSetOf, DT.acType, DT.acTypeOfDoc, DT.acIsDoc, DT.acIsInternalMovmnt
FROM #lPA_PriceCalcErrorAllTbl PriceCalcTable 
LEFT JOIN tHE_Move on tHE_Move.acKey = PriceCalcTable.acKey 
LEFT JOIN tPA_SetDocType DT on DT.acDocType = tHE_Move.acDocType"));

                // Closing the connection drops the session temp tables, so each call starts with
                // new ones.
                command.Connection.Close();

                // The SELECT is already DISTINCT; this second Distinct only removes further
                // duplicates if StockRecalcResponse defines value equality.
                return result.Distinct().ToList();
            }      
        }

        /// <summary>
        /// The check runs as a single Any query, so it stops at the first matching stock row.
        /// </summary>
        public bool SetItemHasStock(string ident)
        {
            // Counts an item as having stock when either the stock quantity or AcFree is nonzero
            // in any warehouse.
            return Context.VHeSetItemStock.Any(x => x.AcIdent == ident && (x.AnStock != 0 || x.AcFree != 0));
        }

        /// <summary>
        /// Runs pPA_SerialNoStatusRecalc for one ident and user, and returns nothing. The
        /// connection is closed after the call.
        /// </summary>
        public void SerialNoStatusRecalc(string ident, int userId)
        {
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pPA_SerialNoStatusRecalc";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cIdent", ident));
                command.Parameters.Add(new SqlParameter("@nUserId", userId));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();
                command.Connection.Close();
            }
        }

        /// <summary>
        /// Neighbours follow the order in which the database returns the idents, with no ORDER BY.
        /// An unknown key gives index -1, so "next" returns the first ident.
        /// </summary>
        public string GetNeighbour(string acKey, bool isPrevious)
        {
            // Every ident is loaded into memory on each call.
            var itemsKeys = Context.THeSetItem.Select(q => q.AcIdent).ToList();

            // IndexOf compares strings exactly. For idents ["A","B","C"], key "B" gives "A" as
            // previous and "C" as next. Key "C" with next gives null, because index 3 is out of
            // range.
            var currentIndex = itemsKeys.IndexOf(acKey);
            
            var neighbourIndex = isPrevious ? currentIndex - 1 : currentIndex + 1;
            if (neighbourIndex < 0 || neighbourIndex >= itemsKeys.Count)
                return null;

            return itemsKeys[neighbourIndex];
        }

        /// <summary>
        /// The set is returned unfiltered and deferred, so callers compose their own query on it.
        /// </summary>
        public IQueryable<THeSetItem> Get()
        {
            return DbEntitySet;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // For example, O'Neil becomes O''Neil, which SQL reads back as O'Neil inside quotes.
            return value?.Replace("'", "''");
        }
    }
}
