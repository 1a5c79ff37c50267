/*
 * Reads and maintains packaging rows (THeSetAssPack) keyed by item ident and packaging label, and
 * builds per-material packaging totals in two ways. Get loads stock moves in a date range and sums
 * quantities and weights in memory. GetArsoReport first creates temp tables on the context's
 * connection, then calls the pHE_PackgARSOReport stored procedure with a filter string built from
 * document types, item sets and the request. GetArso turns that procedure's result into six
 * material rows plus a total row. Update, Create and Remove only change tracked entities on the
 * shared context, and none of them saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class AssPackManager : BaseManager<THeSetAssPack>, IAssPackManager
    {
        /// <summary>
        /// Same context as the base class; used directly for the move query and for the raw
        /// connection in GetArsoReport.
        /// </summary>
        private readonly PantheonDbContext _context;
        /// <summary>
        /// Supplies the document types that become the acDocType IN list of the report filter.
        /// </summary>
        private readonly IDocumentTypeManager _documentTypeManager;
        /// <summary>
        /// Supplies the item sets that become the acSetOfItem IN list of the report filter.
        /// </summary>
        private readonly ISetItemTypeManager _setItemTypeManager;

        public AssPackManager(PantheonDbContext context, IDocumentTypeManager documentTypeManager, ISetItemTypeManager setItemTypeManager) : base(context)
        {
            _context = context;
            _documentTypeManager = documentTypeManager;
            _setItemTypeManager = setItemTypeManager;
        }


        /// <summary>
        /// Filters by ident only, so one ident can yield several rows, one per packaging label.
        /// </summary>
        IQueryable<THeSetAssPack> IAssPackManager.GetById(string id)
        {
            return DbEntitySet.Where(x => x.AcIdent == id);
        }

        THeSetAssPack IAssPackManager.Update(THeSetAssPack model, int userId)
        {
            // Change time is stamped in UTC and the change user is taken from the caller.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            // Attaches the whole entity as modified, then excludes AnQid so that column is never
            // written by this update.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

            return model;
        }

        THeSetAssPack IAssPackManager.Create(THeSetAssPack model)
        {
            // Returns the tracked entity; values generated by the database appear on it only after
            // the context is saved.
            return DbEntitySet.Add(model).Entity;
        }

        void IAssPackManager.Remove(string id, string packaging)
        {
            // Matches on both ident and packaging label, so only one packaging row of an item is
            // removed.
            DbEntitySet.Remove(DbEntitySet.FirstOrDefault(x => x.AcIdent == id && x.AcPacking == packaging));
        }
        
        PagedResult<PaPackaging> IAssPackManager.Get(AssPackPagedRequest data)
        {
            // Keeps moves whose AdDate lies inclusively between DateFrom and DateTo, flattens them
            // to their items and keeps only items whose set item has AcPacking "T". The Include
            // chain loads each item's packaging rows so the sums below can run in memory after
            // ToList.
            var products = _context.THeMove.Where(m=>m.AdDate>=data.DateFrom && m.AdDate <= data.DateTo)
                .SelectMany(s => s.THeMoveItem)
                .Include(i => i.TheSetItemNavigation)
                .ThenInclude(t => t.THeSetAssPack)
                .Where(x=>x.TheSetItemNavigation.AcPacking== "T")
                .ToList();

            // Drops items with no loaded set item so the sums below can dereference
            // TheSetItemNavigation.
            products.RemoveAll(x => x.TheSetItemNavigation == null);

            // Labels are fixed and in a fixed order, so the result always has exactly six rows,
            // whatever the data.
            var packagingData = new List<PaPackaging>();
            packagingData.Add(GetPackagingData("Karton", products));
            packagingData.Add(GetPackagingData("Metal", products));
            packagingData.Add(GetPackagingData("Steklo", products));
            packagingData.Add(GetPackagingData("Les", products));
            packagingData.Add(GetPackagingData("Plastika", products));
            packagingData.Add(GetPackagingData("Drugo", products));

            // TotalItems is the row count, always six; the request's date range is the only
            // filtering and nothing is paged.
            return new PagedResult<PaPackaging>
            {
                TotalItems = packagingData.Count(),
                Items = packagingData
            };
        }

        /// <summary>
        /// Quantity sums AnQty of items that have a packaging row whose trimmed AcPacking equals
        /// the label, and TotalWeight sums item AnQty times that row's AnQty. For example, an item
        /// moved 10 times with a "Karton" row of 0.5 adds 10 to Quantity and 5 to TotalWeight.
        /// SingleOrDefault throws if one item has two rows matching the same label after trimming.
        /// </summary>
        private PaPackaging GetPackagingData(string packaging, List<THeMoveItem> products)
        {
            return new PaPackaging()
            {
                Packaging = packaging,
                Quantity = products.Sum(x => x.TheSetItemNavigation.THeSetAssPack.Any(s => s.AcPacking.Trim() == packaging) == false ? 0 : x.AnQty),
                TotalWeight = products.Sum(x => x.TheSetItemNavigation.THeSetAssPack.Any(s => s.AcPacking.Trim() == packaging) == false ? 0 : x.AnQty * x.TheSetItemNavigation.THeSetAssPack.SingleOrDefault(s => s.AcPacking.Trim() == packaging).AnQty)
            };
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, so O'Neil becomes
        /// O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs the report and fills response.Packaging from it. Any exception is caught and its
        /// message put in Error, in which case Success is never set to true.
        /// </summary>
        public ArsoReportResponse GetArsoReport(ArsoReportRequest data)
        {
            var response = new ArsoReportResponse();
            try
            {
                var conn = _context.Database.GetDbConnection();
                
                // Each script is fetched by name from the database through the helper and run on
                // this same connection before the procedure call. That way the temp tables exist
                // in the connection's session when pHE_PackgARSOReport runs.
                var scriptStatements = new List<string>
                {
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtInvEmbPl"), 
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtInvEmbRl"), 
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtInvEmbRlYU"), 
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_PackgWarnings"),
                    StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_PackgReportDetail")
                };
                scriptStatements.ForEach(x =>
                {
                    // Newlines and tabs are removed from each script before it is executed.
                    var script = x.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
                });


                // Builds a quoted, comma-separated list: types A and B give 'A','B'. The trailing
                // comma is trimmed and each value is escaped first.
                string docTypeStr = "";
                List<VPaSetDocType> packagingReportDocumentTypes =
                    _documentTypeManager.GetPackagingReportDocumentTypes().ToList();
                if (packagingReportDocumentTypes.Count > 0)
                {                    
                    foreach (var docType in packagingReportDocumentTypes)
                        docTypeStr += ("'" + EscapeSqlLiteral(docType.AcDocType) + "',");

                    docTypeStr = docTypeStr.TrimEnd(',');
                }

                string typeOfItemStr = "";
                // Builds the item-set list the same way as the document types, as quoted, escaped
                // values.
                List<THeSetItemType> packagingItemTypes = _setItemTypeManager.Get().ToList();
                if (packagingReportDocumentTypes.Count > 0)
                {
                    foreach (var item in packagingItemTypes)
                        typeOfItemStr += ("'" + EscapeSqlLiteral(item.AcSetOfItem) + "',");

                    typeOfItemStr = typeOfItemStr.TrimEnd(',');
                }

                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandText = "pHE_PackgARSOReport";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add(new SqlParameter("@p_DateFrom", data.DateFrom));
                    command.Parameters.Add(new SqlParameter("@p_DateTo", data.DateTo));
                    // The filter is one SQL fragment passed as a parameter. Document types and
                    // item sets are always included, supplier and ident only when non-empty, and
                    // both dates are written as yyyyMMdd literals on G.adDate.
                    command.Parameters.Add(new SqlParameter("@p_cFilter", " AND (G.acDocType IN (" + docTypeStr + ")) AND (M.acSetOfItem IN (" + typeOfItemStr + "))" + 
                        (!string.IsNullOrEmpty(data.SupplierId) ? " AND M.acSupplier IN ('" + EscapeSqlLiteral(data.SupplierId) + "')" :"") +                        
                        (!string.IsNullOrEmpty(data.Ident) ? " AND P.acIdent IN ('" + EscapeSqlLiteral(data.Ident) + "')" : "") +
                        " AND (G.adDate >= '" + data.DateFrom.ToString("yyyyMMdd") + "') " +
                        "AND (G.adDate <= '" + data.DateTo.ToString("yyyyMMdd") + "')"));
                    command.Parameters.Add(new SqlParameter("@p_cType", data.Type));
                    // "F" is always sent, so the procedure is asked for the non-detailed form.
                    command.Parameters.Add(new SqlParameter("@p_cShowDetails", "F"));

                    // The connection may already be open from the temp-table scripts; it is only
                    // opened when it is not.
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            // Every row read replaces response.Packaging, so if several rows come
                            // back only the last one is kept. Columns anFieldN_1 go to the
                            // domestic fields and anFieldN_2 to the end-user fields for N = 1
                            // paper, 2 glass, 3 metal, 4 plastic, 5 wood and 6 other. A NULL
                            // column becomes 0.
                            while (reader.Read())
                            {
                                response.Packaging = new PaArsoPackaging
                                {
                                    PaperDomestic = !reader.IsDBNull(reader.GetOrdinal("anField1_1")) ? reader.GetDecimal(reader.GetOrdinal("anField1_1")) : 0,
                                    PaperPackagingEndUser = !reader.IsDBNull(reader.GetOrdinal("anField1_2")) ? reader.GetDecimal(reader.GetOrdinal("anField1_2")) : 0,

                                    GlassDomestic = !reader.IsDBNull(reader.GetOrdinal("anField2_1")) ? reader.GetDecimal(reader.GetOrdinal("anField2_1")) : 0,
                                    GlassPackagingEndUser = !reader.IsDBNull(reader.GetOrdinal("anField2_2")) ? reader.GetDecimal(reader.GetOrdinal("anField2_2")) : 0,

                                    MetalDomestic = !reader.IsDBNull(reader.GetOrdinal("anField3_1")) ? reader.GetDecimal(reader.GetOrdinal("anField3_1")) : 0,
                                    MetalPackagingEndUser = !reader.IsDBNull(reader.GetOrdinal("anField3_2")) ? reader.GetDecimal(reader.GetOrdinal("anField3_2")) : 0,

                                    PlasticDomestic = !reader.IsDBNull(reader.GetOrdinal("anField4_1")) ? reader.GetDecimal(reader.GetOrdinal("anField4_1")) : 0,
                                    PlasticPackagingEndUser = !reader.IsDBNull(reader.GetOrdinal("anField4_2")) ? reader.GetDecimal(reader.GetOrdinal("anField4_2")) : 0,

                                    WoodDomestic = !reader.IsDBNull(reader.GetOrdinal("anField5_1")) ? reader.GetDecimal(reader.GetOrdinal("anField5_1")) : 0,
                                    WoodPackagingEndUser = !reader.IsDBNull(reader.GetOrdinal("anField5_2")) ? reader.GetDecimal(reader.GetOrdinal("anField5_2")) : 0,

                                    OtherDomestic = !reader.IsDBNull(reader.GetOrdinal("anField6_1")) ? reader.GetDecimal(reader.GetOrdinal("anField6_1")) : 0,
                                    OtherPackagingEndUser = !reader.IsDBNull(reader.GetOrdinal("anField6_2")) ? reader.GetDecimal(reader.GetOrdinal("anField6_2")) : 0

                                };
                            }
                        }
                    }

                }
                
                // Reached only when no exception is thrown.
                conn.Close();

                response.Success = true;

                return response;
            }
            catch (Exception ex)
            {
                response.Error = ex.Message;

                return response;
            }

        }

        /// <summary>
        /// Builds six material rows plus a "Skupaj" total row from the report. If the report failed,
        /// its error is thrown; if it returned no rows, no rows are returned.
        /// </summary>
        PagedResult<PaPackaging> IAssPackManager.GetArso(ArsoReportRequest data)
        {
            var packagingDetail = GetArsoReport(data);

            if (packagingDetail.Packaging == null)
            {
                if (!packagingDetail.Success)
                    throw new Exception(packagingDetail.Error);

                return new PagedResult<PaPackaging>
                {
                    TotalItems = 0,
                    Items = new List<PaPackaging>()
                };
            }

            // Despite its name, this sums the domestic figure of all six materials: domestic
            // values 1, 2, 3, 4, 5 and 6 give 21.
            var paperTotal = packagingDetail.Packaging.PaperDomestic + packagingDetail.Packaging.MetalDomestic +
                            packagingDetail.Packaging.GlassDomestic + packagingDetail.Packaging.WoodDomestic +
                             packagingDetail.Packaging.PlasticDomestic + packagingDetail.Packaging.OtherDomestic;

            // Sums the end-user figure of all six materials, the same way as the domestic total.
            var paperForEndUserTotal = packagingDetail.Packaging.PaperPackagingEndUser + packagingDetail.Packaging.MetalPackagingEndUser +
                             packagingDetail.Packaging.GlassPackagingEndUser + packagingDetail.Packaging.WoodPackagingEndUser +
                              packagingDetail.Packaging.PlasticPackagingEndUser + packagingDetail.Packaging.OtherPackagingEndUser;

            var packagingData = new List<PaPackaging>();
            
            // Rows come in the order Karton, Metal, Steklo, Les, Plastika, Drugo, and then Skupaj.
            // Each row's TotalWeight is its domestic plus end-user figure.
            packagingData.Add(GetArsoItemPackagingData("Karton",
                 packagingDetail.Packaging.PaperDomestic,
                 packagingDetail.Packaging.PaperPackagingEndUser,
                 packagingDetail.Packaging.PaperDomestic + packagingDetail.Packaging.PaperPackagingEndUser));

            packagingData.Add(GetArsoItemPackagingData("Metal",
                 packagingDetail.Packaging.MetalDomestic,
                 packagingDetail.Packaging.MetalPackagingEndUser,
                 packagingDetail.Packaging.MetalDomestic + packagingDetail.Packaging.MetalPackagingEndUser));

            packagingData.Add(GetArsoItemPackagingData("Steklo",
                                   packagingDetail.Packaging.GlassDomestic,
                 packagingDetail.Packaging.GlassPackagingEndUser,
                 packagingDetail.Packaging.GlassDomestic + packagingDetail.Packaging.GlassPackagingEndUser));

            packagingData.Add(GetArsoItemPackagingData("Les",
                 packagingDetail.Packaging.WoodDomestic,
                 packagingDetail.Packaging.WoodPackagingEndUser,
                 packagingDetail.Packaging.WoodDomestic + packagingDetail.Packaging.WoodPackagingEndUser));

            packagingData.Add(GetArsoItemPackagingData("Plastika",
                 packagingDetail.Packaging.PlasticDomestic,
                 packagingDetail.Packaging.PlasticPackagingEndUser,
                 packagingDetail.Packaging.PlasticDomestic + packagingDetail.Packaging.PlasticPackagingEndUser));

            packagingData.Add(GetArsoItemPackagingData("Drugo",
                 packagingDetail.Packaging.OtherDomestic,
                 packagingDetail.Packaging.OtherPackagingEndUser,
                 packagingDetail.Packaging.OtherDomestic + packagingDetail.Packaging.OtherPackagingEndUser));

            // The total row's TotalWeight is the grand total: domestic 21 and end-user 9 give 30.
            packagingData.Add(GetArsoItemPackagingData("Skupaj",
                 paperTotal,
                 paperForEndUserTotal,
                 paperTotal + paperForEndUserTotal));

            return new PagedResult<PaPackaging>
            {
                TotalItems = packagingData.Count(),
                Items = packagingData
            };
        }

        /// <summary>
        /// Copies the three figures into a PaPackaging; TotalWeight takes the sum passed in by the
        /// caller and nothing is computed here.
        /// </summary>
        private PaPackaging GetArsoItemPackagingData(string packaging, decimal domesticQuantity, decimal endUserQuantity, decimal totalPackagingType)
        {
            return new PaPackaging()
            {
                Packaging = packaging,
                Quantity = domesticQuantity,
                EndUserQuantity = endUserQuantity,
                TotalWeight = totalPackagingType

            };
        }
    }
}
