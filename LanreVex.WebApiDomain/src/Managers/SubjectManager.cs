/*
 * Reads and checks subject records, mostly returning deferred IQueryable results that the caller
 * enumerates later. The search methods build a predicate, pass it to the base class Get or apply
 * it to DbEntitySet with includes and ordering, then hand the raw search text to the Filter
 * extension and cap the rows. In several of them, a search containing a percent sign skips the
 * built predicate and leaves the matching to Filter. The later methods use the context's own
 * database connection to run stored procedures or a scalar function and read their output
 * parameters. Four of them close that connection afterwards.
 */
namespace LanreVex.WebApiDomain.Managers;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using WebApi.Contracts;
using Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Data.SqlClient;
using Microsoft.IdentityModel.Tokens;
using Models;
using Extensions;
using Helpers;

/// <summary>
/// The base class supplies DbEntitySet, Context and the multi-argument Get. The same context serves
/// both the LINQ queries and the raw ADO.NET commands below.
/// </summary>
public class SubjectManager : GDPRManager<VHeSetSubj>, ISubjectManager
{
    public SubjectManager(PantheonDbContext context)
        : base(context)
    {
    }

    /// <summary>
    /// Returns the whole set with no predicate, includes or ordering, still unexecuted.
    /// </summary>
    public IQueryable<VHeSetSubj> Get()
    {
        return DbEntitySet;
    }

    public PagedResult<VHeSetSubj> Get(PagedRequest data)
    {
        // searchValue keeps the caller's text with its percent signs, while data.Keywords is
        // stripped of them on the caller's own request object. For "ab%", Keywords becomes "ab"
        // but searchValue.Contains("%") makes the keyword clause true for every row, so the final
        // Filter over four columns does the matching with "ab%".
        var searchValue = data.Keywords;
        data.Keywords = data.Keywords?.Replace("%", string.Empty);

        // Type picks the buyer/supplier flags. "A" allows any row, "B" buyers only, "S" suppliers
        // only, "BS" both, and null or empty only rows that are neither. Any other value matches
        // no row. An empty Status allows every AcActive value.
        var filter = Get(out _, out _, s => (string.IsNullOrEmpty(data.Keywords) || searchValue.Contains("%") ||
                s.AcSubject.Contains(data.Keywords) ||
                s.AcName2.Contains(data.Keywords)||
                s.AcAddress.Contains(data.Keywords)||
                s.AcCode.Contains(data.Keywords)) &&
                (string.IsNullOrEmpty(data.Status) || s.AcActive == data.Status) &&
                ((data.Type == "A") ||
                (s.AcBuyer == "T" && s.AcSupplier == "F" && data.Type == "B") ||
                (s.AcSupplier == "T" && s.AcBuyer == "F" && data.Type == "S") ||
                (s.AcSupplier == "T" && s.AcBuyer == "T" && data.Type == "BS") ||
                (s.AcSupplier == "F" && s.AcBuyer == "F" && string.IsNullOrEmpty(data.Type))),
                null, null, null, null, null)
            .Filter(data)
            .Filter(new List<string>
            {
                nameof(VHeSetSubj.AcSubject),
                nameof(VHeSetSubj.AcName2),
                nameof(VHeSetSubj.AcAddress),
                nameof(VHeSetSubj.AcCode),
            }, searchValue);

        // TotalItems counts the filtered query before Sort and Paginate, so it is the full match
        // count, and the count and the page run as separate queries.
        return new PagedResult<VHeSetSubj>
        {
            TotalItems = filter.Count(),
            Items = filter
                .Sort(data)
                .Paginate(data),
        };
    }

    public IQueryable<VHeSetSubj> GetFiltered(string search)
    {
        Expression<Func<VHeSetSubj, bool>> condition = null;

        // With no usable search the condition stays null, so this method gives Get no predicate of
        // its own, and Filter still receives the original search.
        if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
        {
            condition = s => s.AcSubject.Contains(search);
        }

        // Ordered by AcSubject with pay method, bank and clerk included. The result is capped at
        // TypeaheadHelper.MaxFilterTake, and AsNoTracking keeps the returned entities out of the
        // context's change tracker.
        return Get(out _, out _, condition, null, o => o.OrderBy(s => s.AcSubject), new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPayMethodNavigation, i => i.THeSetSubjBank, i => i.AnClerkNavigation }, null, null).Filter(new List<string> { nameof(VHeSetSubj.AcSubject) }, search).Take(TypeaheadHelper.MaxFilterTake).AsNoTracking();
    }

    public IQueryable<VHeSetSubj> GetDistanceSubjectFiltered(string search)
    {
        Expression<Func<VHeSetSubj, bool>> condition = null;

        if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
        {
            // Prefix match on four columns, while the later Filter looks at only AcSubject and
            // AcName2.
            condition = s => s.AcSubject.StartsWith(search) || s.AcAddress.StartsWith(search) || s.AcPost.StartsWith(search) || s.AcName2.StartsWith(search);
        }

        return Get(out _, out _, condition, null, o => o.OrderBy(s => s.AcSubject), new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPayMethodNavigation }, null, 100).Filter(new List<string> { nameof(VHeSetSubj.AcSubject), nameof(VHeSetSubj.AcName2) }, search);
    }

    public IQueryable<VHeSetSubj> SearchSubjectsLookupItems(string searchTerm, string filterBy)
    {
        // Lower-cases both sides for a case-insensitive match on subject, country, post and name.
        // No Filter is applied, and the result is ordered and capped at 100 rows.
        var response = DbEntitySet.Include(i => i.AcPayMethodNavigation).Where(
            x => string.IsNullOrEmpty(searchTerm) ||
              (x.AcSubject.ToLower().Contains(searchTerm.ToLower()) ||
              x.AcCountry.ToLower().Contains(searchTerm.ToLower()) ||
              x.AcPost.ToLower().Contains(searchTerm.ToLower()) ||
              x.AcName2.ToLower().Contains(searchTerm.ToLower())))
              .OrderBy(o => o.AcSubject)
              .Take(100);

        return response;
    }

    public IQueryable<VHeSetSubj> GetFilteredBuyers(string search, string limitToSubjectId = null)
    {
        // Without a usable search, every active buyer qualifies. A search without '%' adds a
        // case-insensitive match on subject and name and a plain match on AcCode.
        Expression<Func<VHeSetSubj, bool>> condition = s => s.AcBuyer == "T" && s.AcActive == "T";

        if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
        {
            condition = s => s.AcBuyer == "T" && s.AcActive == "T" && (string.IsNullOrEmpty(search) || s.AcSubject.ToLower().Contains(search.ToLower()) || s.AcName2.ToLower().Contains(search.ToLower()) || s.AcCode.Contains(search));
        }

        var filter = Get(
                out _,
                out _,
                condition,
                null,
                o => o.OrderBy(s => s.AcSubject),
                new Expression<Func<VHeSetSubj, object>>[]
                {
                    i => i.AcPayMethodNavigation,
                    i => i.THeSetSubjBank,
                    i => i.AnClerkNavigation,
                },
                null,
                null)
            .Filter(new List<string> { nameof(VHeSetSubj.AcSubject), nameof(VHeSetSubj.AcName2) }, search);

        // limitToSubjectId narrows the buyers to the consignees listed on that subject. It is
        // looked up in THeSetSubj rather than the view, and SingleOrDefault runs at once and
        // throws if the key occurs more than once.
        if (!string.IsNullOrEmpty(limitToSubjectId))
        {
            var subject = Context.THeSetSubj.SingleOrDefault(x => x.AcSubject == limitToSubjectId);

            if (subject != null)
            {
                // AcConsignee is a semicolon list. "B1;B2" limits results to subjects B1 and B2,
                // while a missing subject or an empty AcConsignee leaves the filter unrestricted.
                var limiters = string.IsNullOrEmpty(subject.AcConsignee) ? null : subject.AcConsignee.Split(";");

                if (limiters != null && limiters.Any())
                {
                    // Applied before Take, so the typeahead cap counts only allowed buyers.
                    filter = filter.Where(x => limiters.Any(limiter => limiter == x.AcSubject));
                }
            }
        }

        return filter.Take(TypeaheadHelper.MaxFilterTake);
    }

    public IQueryable<VHeSetSubj> GetFilteredSuppliers(string search)
    {
        // Suppliers also need a non-empty AcSuppSaleMet, both with and without a search.
        Expression<Func<VHeSetSubj, bool>> condition = s => s.AcActive == "T" && s.AcSupplier == "T" && !string.IsNullOrEmpty(s.AcSuppSaleMet);

        if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
        {
            condition = s => s.AcSupplier == "T" && s.AcActive == "T" && !string.IsNullOrEmpty(s.AcSuppSaleMet) && (string.IsNullOrEmpty(search) || s.AcSubject.ToLower().Contains(search.ToLower()) || s.AcName2.ToLower().Contains(search.ToLower()) || s.AcCode.Contains(search));
        }

        return Get(
                out _,
                out _,
                condition,
                null,
                o => o.OrderBy(s => s.AcSubject),
                new Expression<Func<VHeSetSubj, object>>[]
                {
                    i => i.AcPayMethodNavigation,
                    i => i.THeSetSubjBank,
                    i => i.AnClerkNavigation,
                },
                null,
                null)
            .Filter(new List<string> { nameof(VHeSetSubj.AcSubject), nameof(VHeSetSubj.AcName2) }, search)
            .Take(TypeaheadHelper.MaxFilterTake);
    }

    public IQueryable<VHeSetSubj> GetFilteredMunicipalities(string search)
    {
        // searchValue drops every '%' for the direct comparisons, but the emptiness test and
        // Filter both use the original search. A search of "%" therefore still takes the
        // comparison branch, with an empty searchValue.
        var searchValue = search?.Replace("%", string.Empty);

        var filter = DbEntitySet.Include(i => i.AcPayMethodNavigation)
            .Where(x => x.AcActive == "T" && x.AcMunicipality == "T" && (string.IsNullOrEmpty(search) || x.AcSubject.ToLower().Contains(searchValue.ToLower())
             || x.AcName2.ToLower().Contains(searchValue.ToLower()) || x.AcCode.Contains(searchValue)))
            .OrderBy(o => o.AcSubject)
            .Filter(new List<string> { nameof(VHeSetSubj.AcSubject), nameof(VHeSetSubj.AcName2) }, search)
            .Take(TypeaheadHelper.MaxFilterTake);

        return filter;
    }

    public IQueryable<VHeSetSubj> GetFilteredBanks(string search)
    {
        var searchValue = search?.Replace("%", string.Empty);

        // Banks match by prefix on subject, name or code, and Filter covers all three columns.
        return DbEntitySet.Where(x => x.AcActive == "T" && x.AcBank == "T" && (string.IsNullOrEmpty(search)
                                                                               || x.AcSubject.ToLower().StartsWith(searchValue.ToLower())
                                                                               || x.AcName2.ToLower().StartsWith(searchValue.ToLower()) || x.AcCode.StartsWith(searchValue)))
            .OrderBy(o => o.AcSubject)
            .Filter(new List<string> { nameof(VHeSetSubj.AcSubject), nameof(VHeSetSubj.AcName2), nameof(VHeSetSubj.AcCode) }, search)
            .Take(TypeaheadHelper.MaxFilterTake);
    }

    /// <summary>
    /// Exact key match with post, bank, payer and pay method included. FirstOrDefault gives null
    /// when no subject has that key.
    /// </summary>
    public VHeSetSubj GetById(string id)
    {
        return Get(out _, out _, s => s.AcSubject == id, null, o => o.OrderBy(s => s.AcSubject), new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPostNavigation, i => i.THeSetSubjBank, i => i.AcPayerNavigation, i => i.AcPayMethodNavigation }, null, 1).FirstOrDefault();
    }

    /// <summary>
    /// Only the node is trimmed; stored codes and names are compared as they are. With several
    /// matches and no ordering, whichever row the database returns first wins.
    /// </summary>
    public VHeSetSubj GetForAddress(string node)
    {
        // The subject whose code or name is the node, with its post; null when none is.
        return string.IsNullOrWhiteSpace(node) ? null : DbEntitySet.Include(i => i.AcPostNavigation)
            .FirstOrDefault(s => s.AcSubject == node.Trim() || s.AcName2 == node.Trim());
    }

    /// <summary>
    /// A null or empty id list returns an empty list without querying. Otherwise ToList runs the
    /// query immediately, unlike most methods here.
    /// </summary>
    public IEnumerable<VHeSetSubj> GetByIds(IEnumerable<string> ids)
    {
        if (ids == null || !ids.Any())
        {
            return new List<VHeSetSubj>();
        }

        return DbEntitySet.Include(i => i.AcPostNavigation).Include(i => i.THeSetSubjBank).Include(i => i.AcPayerNavigation)
            .Where(s => ids.Contains(s.AcSubject))
            .ToList();
    }

    public string GetNeighbour(string acKey, bool isPrevious)
    {
        // Loads every subject key into memory in whatever order the database returns them.
        // Neighbours are positions in that list.
        var keys = Context.VHeSetSubj.Select(q => q.AcSubject).ToList();
        var keyIndex = keys.IndexOf(acKey);

        // IndexOf gives -1 for an unknown key, so "previous" becomes -2 and returns null, while
        // "next" becomes 0 and returns the first key.
        var selectedIndex = isPrevious ? keyIndex - 1 : keyIndex + 1;

        if (selectedIndex < 0 || selectedIndex >= keys.Count)
        {
            return null;
        }
        else
        {
            return keys[selectedIndex];
        }
    }

    public bool CheckIfVATExists(string VATToCheck, string subjectToIgnore)
    {
        // A null subjectToIgnore checks every subject. Otherwise that subject's own code is
        // excluded, so editing subject X does not count X's existing VAT code as a clash.
        return subjectToIgnore == null ? DbEntitySet.Where(s => s.AcCode == VATToCheck).Any() :
                                         DbEntitySet.Where(s => s.AcCode == VATToCheck && s.AcSubject != subjectToIgnore).Any();
    }

    public VHeSetSubj GetSubjectWithVAT(string VATToCheck, string subjectToIgnore)
    {
        // Same filter as CheckIfVATExists, but returns the first matching subject, or null when
        // there is none.
        return subjectToIgnore == null ? DbEntitySet.Where(s => s.AcCode == VATToCheck).FirstOrDefault() :
                                         DbEntitySet.Where(s => s.AcCode == VATToCheck && s.AcSubject != subjectToIgnore).FirstOrDefault();
    }

    public IQueryable<VHeSetSubj> GetWarehouses(bool stockManageOnly, string searchTerm = "")
    {
        // stockManageOnly true accepts only AcStockManage "R"; false accepts "R" or "0". A blank
        // or whitespace search matches every active warehouse.
        return DbEntitySet.Where(x => x.AcActive == "T" && x.AcWarehouse == "T" && (stockManageOnly == true ? x.AcStockManage == "R" : x.AcStockManage == "R" || x.AcStockManage == "0") && (string.IsNullOrWhiteSpace(searchTerm) || x.AcName2.ToLower().Contains(searchTerm.ToLower()) || x.AcSubject.ToLower().Contains(searchTerm.ToLower())));
    }

    public IQueryable<VHeSetSubj> GetSeparSalePriceWarehouses()
    {
        // Unlike GetWarehouses, this does not require AcActive to be "T".
        return DbEntitySet.Where(x => x.AcStockManage == "R" && x.AcWarehouse == "T" && x.AcSeparSaleCalc == "T");
    }

    public IQueryable<VHeSetSubj> GetDepartments()
    {
        return DbEntitySet.Where(x => x.AcActive == "T" && x.AcDept == "T");
    }

    public VHeSetSubj GetBankByCode(string code)
    {
        // Returns the first bank with that code, or null if none.
        return DbEntitySet.Where(x => x.AcBankCode == code && x.AcBank == "T").FirstOrDefault();
    }

    public IQueryable<VHeSetSubj> GetBanks()
    {
        return DbEntitySet.Where(x => x.AcActive == "T" && x.AcBank == "T");
    }

    public PaCheckSubjectUsage CheckSubjectUsage(PaCheckSubjectUsage subject)
    {
        var conn = Context.Database.GetDbConnection();

        // The temp-table script is fetched through StockProceduresHelper and run on the same
        // connection object before the procedure is called. Newlines and tabs are removed from it
        // first.
        var sql = StockProceduresHelper.GetScript(conn, "ppa_temp_tables_create_text", "lPA_Result", 0);
        sql = sql.Replace(System.Environment.NewLine, string.Empty).Replace("\t", string.Empty);
        StockProceduresHelper.ExecuteSqlQueryScript(conn, sql);

        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "pPA_SetSubjTestUsage";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter { ParameterName = "@cSubject", Value = subject.SubjectId });
            cmd.Parameters.Add(new SqlParameter { ParameterName = "@cField", Value = subject.Type });
            // DBNull.Value sends an explicit SQL NULL for @cCorrect.
            cmd.Parameters.Add(new SqlParameter { ParameterName = "@cCorrect", Value = DBNull.Value });
            // One-character output. Only "T" sets IsUsed, so any other text, including NULL (whose
            // DBNull text is empty), means not used.
            var param = new SqlParameter("@cResult", SqlDbType.VarChar, 1) { Direction = ParameterDirection.Output };
            cmd.Parameters.Add(param);
            cmd.Parameters["@cResult"].Value = string.Empty;

            // The connection is opened only if needed, but the Close after the using block runs
            // either way, leaving the connection closed.
            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.ExecuteNonQuery();
            subject.IsUsed = cmd.Parameters["@cResult"].Value.ToString() == "T";
        }

        conn.Close();
        return subject;
    }

	/// <summary>
	/// Builds an address text through a procedure. The post spacing is fixed at "7" and a null
	/// contact person is sent as an empty string.
	/// </summary>
	public string GetSubjectPdfInfo(SubjectPdfInfo subject) {
		var conn = Context.Database.GetDbConnection();
		using (var cmd = conn.CreateCommand()) {
			cmd.CommandText = "pPA_GetCustomerAddress";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_cSubject", Value = subject.Subject });
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_cKey", Value = subject.AcKey });
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_cPostSpace", Value = "7" });
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_cContactPrsn", Value = subject.ContactPrsn ?? string.Empty });
			// Size -1 makes the output nvarchar(max), so the address text is not truncated.
			var param = new SqlParameter("@p_cResult", SqlDbType.NVarChar, -1) {
				Direction = ParameterDirection.Output,
			};
			cmd.Parameters.Add(param);
			cmd.Parameters["@p_cResult"].Value = string.Empty;

			if (cmd.Connection.State != ConnectionState.Open) {
				cmd.Connection.Open();
			}

			cmd.ExecuteNonQuery();
			subject.Result = cmd.Parameters["@p_cResult"].Value.ToString();
		}

		conn.Close();
		return subject.Result;
	}

	/// <summary>
	/// Returns the procedure's contract number output, at most 30 characters, as a string.
	/// </summary>
	public string FillSubjLumpField(string subject) {
		var responseValue = string.Empty;
		var conn = Context.Database.GetDbConnection();
		using (var cmd = conn.CreateCommand()) {
			cmd.CommandText = "pHE_FillSubjLumpField";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_cSubject", Value = subject });

			var param = new SqlParameter("@p_cContractNo", SqlDbType.NVarChar, 30) {
				Direction = ParameterDirection.Output,
			};
			cmd.Parameters.Add(param);
			cmd.Parameters["@p_cContractNo"].Value = string.Empty;

			if (cmd.Connection.State != ConnectionState.Open) {
				cmd.Connection.Open();
			}

			cmd.ExecuteNonQuery();
			responseValue = cmd.Parameters["@p_cContractNo"].Value.ToString();
		}

		conn.Close();
		return responseValue;
	}


    /// <summary>
    /// Returns the procedure's error output, at most 250 characters, read as text after the call.
    /// </summary>
    public string CheckSubjLumpPeriods(CheckSubjLumpPeriodsRequest subject) {
		var responseValue = string.Empty;
		var conn = Context.Database.GetDbConnection();
		using (var cmd = conn.CreateCommand()) {
			cmd.CommandText = "pHE_CheckSubjLumpPeriods";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_cSubject", Value = subject.Subject });
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_nNo", Value = subject.AnNo });
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_dDateFrom", Value = subject.DateFrom });
			cmd.Parameters.Add(new SqlParameter { ParameterName = "@p_dDateTo", Value = subject.DateTo });
			var param = new SqlParameter("@p_cError", SqlDbType.NVarChar, 250) {
				Direction = ParameterDirection.Output,
			};
			cmd.Parameters.Add(param);
			cmd.Parameters["@p_cError"].Value = string.Empty;

			if (cmd.Connection.State != ConnectionState.Open) {
				cmd.Connection.Open();
			}

			cmd.ExecuteNonQuery();
			responseValue = cmd.Parameters["@p_cError"].Value.ToString();
		}

		conn.Close();
		return responseValue;
	}

    public bool IsRetailSale(string subj)
    {
        using (var cmd = Context.Database.GetDbConnection().CreateCommand())
        {
            // Runs the table-valued function through text SQL with a parameter. A null subj is
            // sent as an empty string.
            cmd.CommandText = "select * from fHE_SetSubjGetRetailSale_ITF(@subj)";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter { ParameterName = "@subj", Value = subj ?? string.Empty });

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            // Only a first-column value whose text is "T" gives true.
            return cmd.ExecuteScalar().ToString() == "T";
        }
    }

    public IQueryable<VHeSetSubj> FindSuppliers(string search)
    {
        // Uses Context.Set rather than DbEntitySet. An empty search skips the text filter and
        // keeps every supplier.
        IQueryable<VHeSetSubj> query = Context.Set<VHeSetSubj>();

        if (!string.IsNullOrEmpty(search))
        {
            query = query.Where(s => s.AcSubject.ToLower().Contains(search.ToLower()) || s.AcName2.ToLower().Contains(search.ToLower())
                || s.AcCode.ToLower().Contains(search.ToLower()));
        }

        return query.Where(s => s.AcSupplier == "T").OrderBy(s => s.AcSupplier);
    }

    public IQueryable<VHeSetSubj> FindPrimarySuppliers(string search)
    {
        // Distinct non-empty supplier codes from items, left as a query so it composes into the
        // final SQL as a subquery.
        var itemSuppliersSub = Context.Set<VHeSetItem>().Where(item => !string.IsNullOrEmpty(item.Acsupplier))
                                                        .Select(item => item.Acsupplier).Distinct();

        // Keeps only suppliers that are named as the supplier on at least one item.
        return FindSuppliers(search).Where(s => itemSuppliersSub.Contains(s.AcSubject));
    }
}
