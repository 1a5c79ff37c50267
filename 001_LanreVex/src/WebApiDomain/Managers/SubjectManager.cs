/*
 * Reads subject records from the VHeSetSubj view for paged grids, typeahead lookups, single-record
 * fetches and duplicate checks. It also calls stored procedures and a table function on the
 * context's own connection. Most query methods build an Expression filter, hand it to the
 * inherited Get, and then chain the Filter extension with the raw search text, so the search is
 * applied in two places. Typeahead methods return unexecuted IQueryables capped by
 * TypeaheadHelper.MaxFilterTake or 100. The procedure methods open the shared DbConnection only
 * when it is not already open and close it after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using System.Data.Common;
using System.Data.SqlClient;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Repository for VHeSetSubj built on GDPRManager, which supplies DbEntitySet, Context and the
    /// multi-parameter Get used throughout.
    /// </summary>
    public class SubjectManager : GDPRManager<VHeSetSubj>, ISubjectManager
    {
        public SubjectManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns the whole entity set with no filter, ordering or includes, leaving the caller to
        /// compose the query.
        /// </summary>
        public IQueryable<VHeSetSubj> Get()
        {
            return DbEntitySet;
        }

        /// <summary>
        /// searchValue keeps the caller's original text including any '%', while Keywords on the
        /// request is stripped of '%' before the filter and Filter(data) read it.
        /// </summary>
        public PagedResult<VHeSetSubj> Get(PagedRequest data)
        {
            var searchValue = data.Keywords;
            data.Keywords = data.Keywords?.Replace("%", string.Empty);

            // When the original keywords contain '%', the keyword clause here is true for every
            // row, so only the later Filter call with searchValue sees that search. Type picks the
            // role: "A" matches all, "B" buyer-only, "S" supplier-only, "BS" both, and empty means
            // neither. For example, Type "B" excludes a subject with AcBuyer "T" and AcSupplier
            // "T", and any other Type value matches no row.
            Expression<Func<VHeSetSubj, bool>> filter = s =>
                (string.IsNullOrEmpty(data.Keywords) || searchValue.Contains("%") || s.AcSubject.Contains(data.Keywords) || s.AcName2.Contains(data.Keywords) ||
                 s.AcAddress.Contains(data.Keywords) || s.AcCode.Contains(data.Keywords)) &&
                (string.IsNullOrEmpty(data.Status) || s.AcActive == data.Status) &&
                (data.Type == "A" ||
                 (s.AcBuyer == "T" && s.AcSupplier == "F" && data.Type == "B") ||
                 (s.AcSupplier == "T" && s.AcBuyer == "F" && data.Type == "S") ||
                 (s.AcSupplier == "T" && s.AcBuyer == "T" && data.Type == "BS") ||
                 (s.AcSupplier == "F" && s.AcBuyer == "F" && string.IsNullOrEmpty(data.Type)));

            var collection = Get(out int _, out int _, filter: filter).Filter(data).Filter(new List<string> {
                    "AcSubject",
                    "AcName2",
                    "AcAddress",
                    "AcCode"
                }, searchValue);

            // TotalItems is counted on the filtered query before Sort and Paginate, so it reports
            // every match rather than the size of the current page.
            var result = new PagedResult<VHeSetSubj>
            {
                TotalItems = collection.Count(),
                Items = collection.Sort(data).Paginate(data)
            };

            return result;
        }

        /// <summary>
        /// With an empty search or one containing '%', the filter stays null and no Contains clause
        /// is added; the raw search still goes to Filter on AcSubject.
        /// </summary>
        public IQueryable<VHeSetSubj> GetFiltered(string search)
        {
            Expression<Func<VHeSetSubj, bool>> filter = null;
            if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
            {
                filter = s => s.AcSubject.Contains(search);
            }

            return Get(out int _, out int _, filter: filter,
                 orderBy: o => o.OrderBy(s => s.AcSubject),
                includeProperties: new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPayMethodNavigation, i => i.THeSetSubjBank, i=> i.AnClerkNavigation })
                .Filter(new List<string> { "AcSubject" }, search)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Prefix match across subject, address, postcode and second name, but Filter afterwards
        /// receives only AcSubject and AcName2. Unlike the other typeahead methods, no
        /// MaxFilterTake cap is added here.
        /// </summary>
        public IQueryable<VHeSetSubj> GetDistanceSubjectFiltered(string search)
        {
            Expression<Func<VHeSetSubj, bool>> filter = null;
            if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
            {
                filter = s => s.AcSubject.StartsWith(search) || s.AcAddress.StartsWith(search) || s.AcPost.StartsWith(search) || s.AcName2.StartsWith(search);
            }

            return Get(out int _, out int _, filter,
                 null,
                 o => o.OrderBy(s => s.AcSubject),
                new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPayMethodNavigation }, null, 100).Filter(
                    new List<string> { "AcSubject", "AcName2" }, search);
        }

        /// <summary>
        /// Case-insensitive Contains by lowering both sides, also searching country and postcode. A
        /// null or empty term returns the first 100 subjects by AcSubject, and '%' is not removed
        /// from the term.
        /// </summary>
        public IQueryable<VHeSetSubj> SearchSubjectsLookupItems(string searchTerm, string filterBy)
        {
            return DbEntitySet.Include(i => i.AcPayMethodNavigation).Where(x => (string.IsNullOrEmpty(searchTerm) || (x.AcSubject.ToLower().Contains(searchTerm.ToLower()) ||
            x.AcCountry.ToLower().Contains(searchTerm.ToLower()) || x.AcPost.ToLower().Contains(searchTerm.ToLower()) ||
            x.AcName2.ToLower().Contains(searchTerm.ToLower())))).OrderBy(o => o.AcSubject)
                .Take(100);
        }

        /// <summary>
        /// Always limited to active buyers. A usable search (non-empty, no '%') adds a match on
        /// AcSubject or AcName2, ignoring case, or on AcCode, compared as given.
        /// </summary>
        public IQueryable<VHeSetSubj> GetFilteredBuyers(string search, string limitToSubjectId = null)
        {
            Expression<Func<VHeSetSubj, bool>> filter = s => s.AcBuyer == "T" && s.AcActive == "T";
            if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
            {
                filter = s => s.AcBuyer == "T" && s.AcActive == "T" &&
                (string.IsNullOrEmpty(search) || s.AcSubject.ToLower().Contains(search.ToLower()) || s.AcName2.ToLower().Contains(search.ToLower()) ||
                s.AcCode.Contains(search));
            }

            // result stays an unexecuted query so the consignee restriction below can still be
            // appended. For example, AcConsignee "B1;B2" keeps only buyers B1 and B2. An unknown
            // limitToSubjectId or an empty AcConsignee leaves the list unrestricted, while
            // SingleOrDefault throws if more than one THeSetSubj row has that key.
            var result =  Get(out int _, out int _, filter : filter,
                orderBy: o => o.OrderBy(s => s.AcSubject),
                includeProperties: new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPayMethodNavigation, i => i.THeSetSubjBank, i=> i.AnClerkNavigation })
                .Filter(new List<string> { "AcSubject", "AcName2" }, search);

            // Extra operation for limiting buyers on given subject 
            if (!string.IsNullOrEmpty(limitToSubjectId))
            {
                // Get unique subject
                var subject = Context.THeSetSubj.SingleOrDefault(x => x.AcSubject == limitToSubjectId);

                // If found then we limit to specified buyers range
                if(subject != null)
                {
                    // Divide buyers by semicolon
                    string[] limiters = string.IsNullOrEmpty(subject.AcConsignee) ? null : subject.AcConsignee.Split(";");

                    // Apply limis to query
                    if (limiters != null && limiters.Any())
                    {
                        // The limiter list is captured client-side and translated into an IN-style
                        // match, applied before Take, so the typeahead cap counts only allowed buyers.
                        result = result.Where(x => limiters.Any(limiter => limiter == x.AcSubject));
                    }
                }
            }

            return result.Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Same shape as the buyer lookup, but requires an active supplier that also has a
        /// non-empty AcSuppSaleMet; subjects without one never appear, whatever the search.
        /// </summary>
        public IQueryable<VHeSetSubj> GetFilteredSuppliers(string search)
		{
			Expression<Func<VHeSetSubj, bool>> filter = s => s.AcActive == "T" && s.AcSupplier == "T" && !string.IsNullOrEmpty(s.AcSuppSaleMet);
			if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
			{
				filter = s => s.AcSupplier == "T" && s.AcActive == "T" && !string.IsNullOrEmpty(s.AcSuppSaleMet) &&
				(string.IsNullOrEmpty(search) || s.AcSubject.ToLower().Contains(search.ToLower()) || s.AcName2.ToLower().Contains(search.ToLower()) ||
				s.AcCode.Contains(search));
			}

			return Get(out int _, out int _, filter: filter,
				 orderBy: o => o.OrderBy(s => s.AcSubject),
				includeProperties: new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPayMethodNavigation, i => i.THeSetSubjBank, i=> i.AnClerkNavigation })
				.Filter(new List<string> { "AcSubject", "AcName2" }, search)
				.Take(TypeaheadHelper.MaxFilterTake);
		}

        /// <summary>
        /// The Where tests the original search for emptiness but matches on searchValue with '%'
        /// removed. So "ab%" is matched as "ab" here, while Filter still receives "ab%".
        /// </summary>
        public IQueryable<VHeSetSubj> GetFilteredMunicipalities(string search)
        {
            var searchValue = search?.Replace("%", string.Empty);
            return DbEntitySet.Include(i => i.AcPayMethodNavigation).Where(x => x.AcActive == "T" && x.AcMunicipality == "T" &&
            (string.IsNullOrEmpty(search) || x.AcSubject.ToLower().Contains(searchValue.ToLower()) || x.AcName2.ToLower().Contains(searchValue.ToLower()) ||
            x.AcCode.Contains(searchValue)))
                .OrderBy(o => o.AcSubject).Filter(new List<string> { "AcSubject", "AcName2" }, search)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Prefix matching, unlike the Contains used for municipalities. Lowering applies to
        /// AcSubject and AcName2 only, and AcCode is passed to Filter as a third field.
        /// </summary>
        public IQueryable<VHeSetSubj> GetFilteredBanks(string search)
        {
            var searchValue = search?.Replace("%", string.Empty);
            return DbEntitySet.Where(x => x.AcActive == "T" && x.AcBank == "T" && (string.IsNullOrEmpty(search) || x.AcSubject.ToLower().StartsWith(searchValue.ToLower()) ||
            x.AcName2.ToLower().StartsWith(searchValue.ToLower()) || x.AcCode.StartsWith(searchValue)))
                .OrderBy(o => o.AcSubject).Filter(new List<string> { "AcSubject", "AcName2", "AcCode" }, search)
                .Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// Exact key match with post and bank navigations loaded; returns null when no subject has
        /// that AcSubject.
        /// </summary>
        public VHeSetSubj GetById(string id)
        {
			return Get(out int _, out int _, s => s.AcSubject == id, null, o => o.OrderBy(s => s.AcSubject),
					new Expression<Func<VHeSetSubj, object>>[] { i => i.AcPostNavigation, i=> i.THeSetSubjBank}, null, 1).FirstOrDefault();
        }

        /// <summary>
        /// Loads every subject key into memory and finds the neighbour by list position, so the
        /// order is whatever the view returns, with no explicit OrderBy. An unknown key gives index
        /// -1: the previous index -2 returns null, while the next index 0 returns the first
        /// subject.
        /// </summary>
        public string GetNeighbour(string acKey, bool isPrevious)
        {
            var subjectsList = Context.VHeSetSubj.Select(q => q.AcSubject).ToList();
            var index = subjectsList.IndexOf(acKey);
            var neighbourIndex = isPrevious ? index - 1 : index + 1;

            //Check boundaries
            if (neighbourIndex < 0 || neighbourIndex >= subjectsList.Count)
            {
                return null;
            }

            return subjectsList[neighbourIndex];
        }

		/// <summary>
		/// Reports whether another subject already uses this AcCode. Passing subjectToIgnore
		/// excludes the subject being edited, so its own stored code does not count as a duplicate.
		/// </summary>
		public bool CheckIfVATExists(string VATToCheck, string subjectToIgnore)
		{
			if (subjectToIgnore != null)
			{
				var subjectWithVAT = DbEntitySet.Where(s => s.AcCode == VATToCheck && s.AcSubject != subjectToIgnore).Any();
				return subjectWithVAT;
			}
			else
			{
				var subjectWithVAT = DbEntitySet.Where(s => s.AcCode == VATToCheck).Any();
				return subjectWithVAT;
			}
		}

        /// <summary>
        /// Same rule as CheckIfVATExists but returns the clashing subject itself. With no ordering,
        /// any one of several matches may be returned, or null if none match.
        /// </summary>
        public VHeSetSubj GetSubjectWithVAT(string VATToCheck, string subjectToIgnore)
        {
            if (subjectToIgnore != null)
            {
                var subjectWithVAT = DbEntitySet.FirstOrDefault(s => s.AcCode == VATToCheck && s.AcSubject != subjectToIgnore);
                return subjectWithVAT;
            }
            else
            {
                var subjectWithVAT = DbEntitySet.FirstOrDefault(s => s.AcCode == VATToCheck);
                return subjectWithVAT;
            }
        }


		public IQueryable<VHeSetSubj> GetWarehouses(bool stockManageOnly)
		{
			// stockManageOnly true keeps only AcStockManage "R"; false also admits "0". Active
			// warehouses with any other value are excluded either way.
			return DbEntitySet.Where(x => x.AcActive == "T" && x.AcWarehouse == "T" && (stockManageOnly == true ? x.AcStockManage == "R" : x.AcStockManage == "R" || x.AcStockManage == "0"));
		}

		public IQueryable<VHeSetSubj> GetDepartments()
		{
			return DbEntitySet.Where(x => x.AcActive == "T" && x.AcDept == "T");
		}

        public VHeSetSubj GetBankByCode(string code)
        {
            // Returns the first bank with this bank code, including inactive ones, or null.
            return DbEntitySet.Where(x => x.AcBankCode == code && x.AcBank == "T").FirstOrDefault();
        }

        public IQueryable<VHeSetSubj> GetBanks()
        {
            return DbEntitySet.Where(x => x.AcActive == "T" && x.AcBank == "T");
        }

		public PaCheckSubjectUsage CheckSubjectUsage(PaCheckSubjectUsage subject)
		{
			// Uses the context's underlying connection, so the setup script and the procedure run
			// in the same session.
			var connection = Context.Database.GetDbConnection();
			var scriptCheckSubjectTestResult = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lPA_Result");
			// Newlines and tabs are removed from the fetched script text before it is executed.
			scriptCheckSubjectTestResult = scriptCheckSubjectTestResult.Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);

			// Must run before the procedure call below, so that what the script sets up exists on
			// the connection when pPA_SetSubjTestUsage executes.
			StockProceduresHelper.ExecuteSqlQueryScript(connection, scriptCheckSubjectTestResult);

			using (var command = connection.CreateCommand())
			{
				command.CommandText = "pPA_SetSubjTestUsage";
				command.CommandType = CommandType.StoredProcedure;

				command.Parameters.Add(new SqlParameter("@cSubject", subject.SubjectId));
				command.Parameters.Add(new SqlParameter("@cField", subject.Type));
				command.Parameters.Add(new SqlParameter("@cCorrect", DBNull.Value));
				// One-character output flag; it is seeded with an empty string before execution.
				command.Parameters.Add(new SqlParameter("@cResult", SqlDbType.VarChar, 1) { Direction = ParameterDirection.Output });

				command.Parameters["@cResult"].Value = "";

				if (command.Connection.State != ConnectionState.Open)
				{
					command.Connection.Open();
				}

				command.ExecuteNonQuery();

				// Only "T" counts as used. A DBNull result converts to an empty string and so
				// yields false.
				subject.IsUsed = command.Parameters["@cResult"].Value.ToString() == "T";
			}

			// Closed explicitly because the method may have opened the shared connection itself.
			connection.Close();

			return subject;
		}

        /// <summary>
        /// Calls pPA_GetCustomerAddress and returns its text output, also storing it on the passed
        /// object.
        /// </summary>
        public string GetSubjectPdfInfo(SubjectPdfInfo subject)
        {
            var connection = Context.Database.GetDbConnection();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "pPA_GetCustomerAddress";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_cSubject", subject.Subject));
                command.Parameters.Add(new SqlParameter("@p_cKey", subject.AcKey));
                command.Parameters.Add(new SqlParameter("@p_cPostSpace", "7"));
                // Size -1 makes the output an unbounded NVARCHAR(MAX), so long results are not
                // truncated.
                command.Parameters.Add(new SqlParameter("@p_cResult", SqlDbType.NVarChar, -1) { Direction = ParameterDirection.Output });

                command.Parameters["@p_cResult"].Value = "";

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                subject.Result = command.Parameters["@p_cResult"].Value.ToString();
            }

            connection.Close();

            return subject.Result;
        }

        /// <summary>
        /// Returns the procedure's contract-number output, at most 30 characters as declared, or an
        /// empty string when it comes back as DBNull.
        /// </summary>
        public string FillSubjLumpField(string subject)
        {
            string result = string.Empty;

            var connection = Context.Database.GetDbConnection();

            using (var command = connection.CreateCommand())
            {
                command.CommandText = "pHE_FillSubjLumpField";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_cSubject", subject));
                command.Parameters.Add(new SqlParameter("@p_cContractNo", SqlDbType.NVarChar, 30) { Direction = ParameterDirection.Output });

                command.Parameters["@p_cContractNo"].Value = "";

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                result = command.Parameters["@p_cContractNo"].Value.ToString();
            }

            connection.Close();
            return result;
        }

        /// <summary>
        /// Passes the subject, number and date range, then returns the procedure's 250-character
        /// error output unchanged for the caller to interpret.
        /// </summary>
        public string CheckSubjLumpPeriods(CheckSubjLumpPeriodsRequest subject)
        {
            string result = string.Empty;

            var connection = Context.Database.GetDbConnection();

            using (var command = connection.CreateCommand())
            {
                command.CommandText = "pHE_CheckSubjLumpPeriods";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@p_cSubject", subject.Subject));
                command.Parameters.Add(new SqlParameter("@p_nNo", subject.AnNo));
                command.Parameters.Add(new SqlParameter("@p_dDateFrom", subject.DateFrom));
                command.Parameters.Add(new SqlParameter("@p_dDateTo", subject.DateTo));
                command.Parameters.Add(new SqlParameter("@p_cError", SqlDbType.NVarChar, 250) { Direction = ParameterDirection.Output });

                command.Parameters["@p_cError"].Value = "";

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                result = command.Parameters["@p_cError"].Value.ToString();
            }

            connection.Close();
            return result;
        }

        /// <summary>
        /// Reads the first column of the first row from the table function, and only "T" means
        /// retail sale. A null subject is sent as an empty string. Unlike the procedure methods,
        /// this one leaves the connection open after the call.
        /// </summary>
        public bool IsRetailSale(string subj)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            using (var command = connection.CreateCommand())
            {
                command.CommandText = "select * from fHE_SetSubjGetRetailSale_ITF(@p_cSubject)";
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new SqlParameter("@p_cSubject", subj ?? string.Empty));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                return command.ExecuteScalar().ToString() == "T";
            }
        }
    }
}
