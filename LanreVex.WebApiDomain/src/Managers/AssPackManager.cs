/*
 * Stores packaging rows for set items and builds two packaging summaries over a date range. Get
 * loads stock-move items dated in the range whose set item has AcPacking "T", along with each set
 * item's packaging rows, and folds them into one row per fixed label through GetPackagingData.
 * GetArsoReport first runs five table-creation scripts fetched through StockProceduresHelper, then
 * calls the stored procedure pHE_PackgARSOReport with a filter built from document types and
 * set-item types, and reads its decimal columns into a PaArsoPackaging; failures come back in
 * Error rather than as exceptions. GetArso turns that result into six material rows plus a sum
 * row, and throws when the report failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// The interface members are implemented explicitly, so GetById, Update, Create, Remove, Get
    /// and GetArso are reachable only through an IAssPackManager reference, while GetArsoReport is
    /// public on the class itself.
    /// </summary>
    public class AssPackManager : BaseManager<THeSetAssPack>, IAssPackManager
    {
        private readonly PantheonDbContext _context;
        private readonly IDocumentTypeManager _documentTypeManager;
        private readonly ISetItemTypeManager _setItemTypeManager;

        public AssPackManager(PantheonDbContext context,
            IDocumentTypeManager documentTypeManager,
            ISetItemTypeManager setItemTypeManager) : base(context)
        {
            // This is the same instance the base class exposes as Context; Get queries through
            // this field, the other members through Context or DbEntitySet.
            _context = context;
            _documentTypeManager = documentTypeManager;
            _setItemTypeManager = setItemTypeManager;
        }

        /// <summary>
        /// Returns a composable query, not results. It can match more than one row, since Remove
        /// tells rows apart by AcIdent together with AcPacking.
        /// </summary>
        IQueryable<THeSetAssPack> IAssPackManager.GetById(string id)
        {
            return DbEntitySet.Where(x => x.AcIdent == id);
        }

        THeSetAssPack IAssPackManager.Update(THeSetAssPack model, int userId)
        {
            // Change time is stamped in UTC and the user recorded before attaching. The entity is
            // only marked for update here; this method does not save it.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            // Update marks every property as modified, and AnQid is then excluded, so its stored
            // value is kept whatever the model holds.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;
            return model;
        }

        THeSetAssPack IAssPackManager.Create(THeSetAssPack model)
        {
            // The returned Entity is the instance that was passed in, now tracked as Added.
            THeSetAssPack thd = DbEntitySet.Add(model).Entity;
            return thd;
        }


        void IAssPackManager.Remove(string id, string packaging)
        {
            // Matching is exact on both values, while GetPackagingData compares a trimmed
            // AcPacking.
            var record = DbEntitySet.FirstOrDefault(x => x.AcIdent == id && x.AcPacking == packaging);
            DbEntitySet.Remove(record);
        }

        IEnumerable<PaPackaging> IAssPackManager.Get(AssPackPagedRequest data)
        {
            // AdDate is filtered inclusively at both ends. The Include chain loads each item's set
            // item and its packaging rows, so GetPackagingData can read them in memory after this
            // single ToList; all six labels reuse the same list.
            List<THeMoveItem> models = _context.THeMove.Where(m => m.AdDate >= data.DateFrom && m.AdDate <= data.DateTo).SelectMany(s => s.THeMoveItem).Where(x => x.TheSetItemNavigation.AcPacking == "T")
                .Include(i => i.TheSetItemNavigation).ThenInclude(t => t.THeSetAssPack)
                .ToList();

            // Drops items whose set item was not loaded, so the navigation reads in
            // GetPackagingData never start from null.
            models.RemoveAll(x => x.TheSetItemNavigation == null);

            // The output always has these six rows in this order, including rows whose values are
            // zero; each call scans the whole list.
            var result = new List<PaPackaging>()
            {
                 GetPackagingData("Karton", models),
                 GetPackagingData("Metal", models),
                 GetPackagingData("Steklo", models),
                 GetPackagingData("Les", models),
                 GetPackagingData("Plastika", models),
                 GetPackagingData("Drugo", models),
            };

            return result;
        }

        /// <summary>
        /// An item counts toward a label when its set item has a packaging row whose trimmed
        /// AcPacking equals the label. Quantity sums the item AnQty, and TotalWeight sums item
        /// AnQty times that packaging row's AnQty. For example, an item with AnQty 10 and a
        /// "Karton" row with AnQty 0.5 adds 10 to Quantity and 5 to TotalWeight. If two rows trim
        /// to the same label, SingleOrDefault throws.
        /// </summary>
        private PaPackaging GetPackagingData(string packaging, List<THeMoveItem> products)
        {
            var data = new PaPackaging()
            {
                Packaging = packaging,
                Quantity = products.Sum(x => x.TheSetItemNavigation.THeSetAssPack.Any(s => s.AcPacking.Trim() == packaging) ? x.AnQty : 0),
                TotalWeight = products.Sum(x => x.TheSetItemNavigation.THeSetAssPack.Any(s => s.AcPacking.Trim() == packaging) ? x.AnQty * x.TheSetItemNavigation.THeSetAssPack.SingleOrDefault(s => s.AcPacking.Trim() == packaging).AnQty : 0)
            };
            return data;
        }

        public ArsoReportResponse GetArsoReport(ArsoReportRequest data)
        {
            var arso = new ArsoReportResponse();
            // Any exception is caught and its message returned in Error with Success left false,
            // so callers must check Success rather than expect an exception.
            try
            {
                // The creation scripts and then the stored procedure all run through this one
                // connection, in that order.
                var conn = Context.Database.GetDbConnection();

                var commands = new List<string>() {

                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtInvEmbPl", 0),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtInvEmbRl", 0),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_MovePrtInvEmbRlYU", 0),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_PackgWarnings", 0),
                StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lHE_PackgReportDetail", 0)
                };

                // Scripts run one at a time in list order, with newlines and tabs removed before
                // execution.
                commands.ForEach(cmd =>
                {
                    var script = cmd.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
                    StockProceduresHelper.ExecuteSqlQueryScript(conn, script);
                });

                // Builds a quoted, comma-separated list; types A and B give 'A','B'. TrimEnd
                // removes the trailing comma.
                var docTypes = "";
                var documentTypes = _documentTypeManager.GetPackagingReportDocumentTypes().ToList();

                if (documentTypes.Count > 0)
                {
                    foreach (var item in documentTypes)
                    {
                        docTypes += "'" + item.AcDocType + "',";
                    }

                    docTypes = docTypes.TrimEnd(',');
                }

                // Set-item types go into a second quoted list, built the same way, for the
                // M.acSetOfItem filter.
                var itemTypes = "";
                var itemTypesList = _setItemTypeManager.Get().ToList();

                if (documentTypes.Count > 0)
                {
                    foreach (var item in itemTypesList)
                    {
                        itemTypes += "'" + item.AcSetOfItem + "',";
                    }

                    itemTypes = itemTypes.TrimEnd(',');
                }

                using (var command = conn.CreateCommand())
                {
                    command.CommandText = "pHE_PackgARSOReport";
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@p_DateFrom", data.DateFrom));
                    command.Parameters.Add(new SqlParameter("@p_DateTo", data.DateTo));
                    // The filter is SQL text beginning with " AND". It limits G.acDocType and
                    // M.acSetOfItem to the two lists, optionally adds supplier and ident
                    // conditions with single quotes doubled, and repeats the date range as
                    // eight-digit yyyyMMdd literals.
                    command.Parameters.Add(new SqlParameter("@p_cFilter", " AND (G.acDocType IN (" + docTypes + ")) AND (M.acSetOfItem IN (" + itemTypes + "))" + (!string.IsNullOrEmpty(data.SupplierId) ? (" AND M.acSupplier IN ('" + data.SupplierId.Replace("'", "''") + "')") : "") +  (!string.IsNullOrEmpty(data.Ident) ? (" AND P.acIdent IN ('" + data.Ident.Replace("'", "''") + "')") : "" )+ " AND (G.adDate >= '" + data.DateFrom.ToString("yyyyMMdd") + "') AND (G.adDate <= '" + data.DateTo.ToString("yyyyMMdd") + "')"));
                    command.Parameters.Add(new SqlParameter("@p_cType", data.Type));
                    command.Parameters.Add(new SqlParameter("@p_cShowDetails", "F"));
                    // Opens the connection only when it is not already open.
                    if (command.Connection.State != System.Data.ConnectionState.Open)
                        command.Connection.Open();

                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // Each row read replaces arso.Packaging, so only the last row's values
                        // remain. With no rows, Packaging stays null, which GetArso reads as an
                        // empty result.
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // NULL columns become 0. Column pairs anFieldN_1 and anFieldN_2
                                // hold the domestic and end-user amounts, for N = 1 to 6 in the
                                // order paper, glass, metal, plastic, wood and other.
                                arso.Packaging = new PaArsoPackaging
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

                conn.Close();

                // Success is set only after every step above has completed.
                arso.Success = true;
                return arso;
            }
            catch (Exception ex)
            {
                arso.Error = ex.Message;
                return arso;
            }
        }

        PagedResult<PaPackaging> IAssPackManager.GetArso(ArsoReportRequest data)
        {
            var report = this.GetArsoReport(data);

            // A null Packaging with Success false rethrows the error message as an Exception. With
            // Success true, meaning the procedure returned no rows, the result is an empty page.
            if (report.Packaging == null)
            {
                if (!report.Success)
                    throw new Exception(report.Error);

                return new PagedResult<PaPackaging>
                {
                    TotalItems = 0,
                    Items = new List<PaPackaging>()
                };
            }

            // Sums the six materials for the final sum row, separately for domestic and end-user
            // amounts.
            var sumDomestic = report.Packaging.PaperDomestic +
               report.Packaging.MetalDomestic +
               report.Packaging.GlassDomestic +
               report.Packaging.WoodDomestic +
               report.Packaging.PlasticDomestic +
               report.Packaging.OtherDomestic;

            var sumEndUser = report.Packaging.PaperPackagingEndUser +
               report.Packaging.MetalPackagingEndUser +
               report.Packaging.GlassPackagingEndUser +
               report.Packaging.WoodPackagingEndUser +
               report.Packaging.PlasticPackagingEndUser +
               report.Packaging.OtherPackagingEndUser;
            
            
            var rows = new List<PaPackaging>();

            // Each material row's TotalWeight is domestic plus end-user. For example,
            // PaperDomestic 12 and PaperPackagingEndUser 3 give a Karton row with Quantity 12,
            // EndUserQuantity 3 and TotalWeight 15.
            rows.Add(this.GetArsoItemPackagingData("Karton", report.Packaging.PaperDomestic, report.Packaging.PaperPackagingEndUser, report.Packaging.PaperDomestic + report.Packaging.PaperPackagingEndUser));
            rows.Add(this.GetArsoItemPackagingData("Metal", report.Packaging.MetalDomestic, report.Packaging.MetalPackagingEndUser, report.Packaging.MetalDomestic + report.Packaging.MetalPackagingEndUser));
            rows.Add(this.GetArsoItemPackagingData("Steklo", report.Packaging.GlassDomestic, report.Packaging.GlassPackagingEndUser, report.Packaging.GlassDomestic + report.Packaging.GlassPackagingEndUser));
            rows.Add(this.GetArsoItemPackagingData("Les", report.Packaging.WoodDomestic, report.Packaging.WoodPackagingEndUser, report.Packaging.WoodDomestic + report.Packaging.WoodPackagingEndUser));
            rows.Add(this.GetArsoItemPackagingData("Plastika", report.Packaging.PlasticDomestic, report.Packaging.PlasticPackagingEndUser, report.Packaging.PlasticDomestic + report.Packaging.PlasticPackagingEndUser));
            rows.Add(this.GetArsoItemPackagingData("Drugo", report.Packaging.OtherDomestic, report.Packaging.OtherPackagingEndUser, report.Packaging.OtherDomestic + report.Packaging.OtherPackagingEndUser));
            // Skupaj holds the sums, so its TotalWeight equals the sum of the six rows above it.
            rows.Add(this.GetArsoItemPackagingData("Skupaj", sumDomestic, sumEndUser, sumDomestic + sumEndUser));
            
            // No paging is applied, and TotalItems is 7 whenever this point is reached.
            var result = new PagedResult<PaPackaging>
            {
                TotalItems = rows.Count(),
                Items = rows
            };

            return result;
        }


        /// <summary>
        /// Here Quantity holds the domestic amount, whereas in GetPackagingData it holds summed
        /// item quantities.
        /// </summary>
        private PaPackaging GetArsoItemPackagingData(string packaging, decimal domesticQuantity, decimal endUserQuantity, decimal totalQuantity)
        {
            var data = new PaPackaging()
            {
                Packaging = packaging,
                Quantity = domesticQuantity,
                EndUserQuantity = endUserQuantity,
                TotalWeight = totalQuantity
            };
            return data;
        }
    }
}
