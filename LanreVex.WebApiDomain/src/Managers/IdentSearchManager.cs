/*
 * Queries item records from the VHeSetItem view, either the whole set or a filtered, sorted one.
 * Search starts from the full set or, when FromLastDocuments is set, from a raw SQL query joined
 * to a session temp table. GetFromLastDocuments creates and fills that table through database
 * scripts and procedures before it returns. Search then stacks its filters onto that source and
 * orders the result by AcIdent. The temp table belongs to the context's connection, so the
 * returned query has to run on that same connection while it is still open.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;
using System.Data;
using Microsoft.Data.SqlClient;
using System;
using System.Data.Common;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers
{
    public class IdentSearchManager : BaseManager<VHeSetItem>, IIdentSearchManager
	{
		public IdentSearchManager(PantheonDbContext context) : base(context)
		{
		}

		/// <summary>
		/// Function to get all Ident Items
		/// </summary>
		/// <returns></returns>
		public IQueryable<VHeSetItem> Get()
		{
			// Returns the set itself, unfiltered and unsorted; nothing runs until the caller
			// enumerates it.
			return DbEntitySet;
		}

        public IQueryable<VHeSetItem> Search(IdentSearchPagedRequest request)
        {
            // Each filter applies only when given; text filters match a part of the value.
            var query = request.FromLastDocuments ? GetFromLastDocuments() : DbEntitySet;
            // SearchIdent matches when any of AcIdent, Acname or Accode contains it, e.g. "12"
            // keeps ident "A120" even if its name and code lack "12".
            if (!string.IsNullOrEmpty(request.SearchIdent))
                query = query.Where(x => x.AcIdent.Contains(request.SearchIdent) || x.Acname.Contains(request.SearchIdent) || x.Accode.Contains(request.SearchIdent));
            // Status, type and both classifications compare by equality. All given filters combine
            // with AND, so Name "bolt" with Code "B1" keeps only rows matching both.
            if (!string.IsNullOrEmpty(request.IdentStatus))
                query = query.Where(x => x.Acactive == request.IdentStatus);
            if (!string.IsNullOrEmpty(request.Name))
                query = query.Where(x => x.Acname.Contains(request.Name));
            if (!string.IsNullOrEmpty(request.Code))
                query = query.Where(x => x.Accode.Contains(request.Code));
            if (!string.IsNullOrEmpty(request.IdentType))
                query = query.Where(x => x.Acsetofitem == request.IdentType);
            if (!string.IsNullOrEmpty(request.Classification))
                query = query.Where(x => x.Acclassif == request.Classification);
            if (!string.IsNullOrEmpty(request.SecondaryClassification))
                query = query.Where(x => x.Acclassif2 == request.SecondaryClassification);
            // The result stays an IQueryable, so the filters and the sort run in SQL only when the
            // caller enumerates it.
            return query.OrderBy(x => x.AcIdent);
        }

        private IQueryable<VHeSetItem> GetFromLastDocuments()
        {
			/*
			 * build temp table for last documents code (#lHE_ItemsLast)
			 */
            var connection = this.Context.Database.GetDbConnection();
            // The creation script is read from the database, and every newline and tab is removed
            // from it before it runs.
            var script = StockProceduresHelper.GetScript(connection, "ppa_temp_tables_create_text", "lHE_ItemsLast", 0).Replace(Environment.NewLine, string.Empty).Replace("\t", string.Empty);
			// create the temp table
            StockProceduresHelper.ExecuteSqlQueryScript(connection, script);

			/*
			 * fill temp table with last documents items (#lHE_ItemsLast)
			 */
            using (var command = connection.CreateCommand())
			{
				command.CommandText = "pPA_LastItems";
				command.CommandType = CommandType.StoredProcedure;
				// The count is fixed at 10, and subject and document type are sent as empty
				// strings rather than left out.
				command.Parameters.Add(new SqlParameter("@p_nCount", 10));
				command.Parameters.Add(new SqlParameter("@p_cSubject", ""));
				command.Parameters.Add(new SqlParameter("@p_cDocType", ""));

				// The connection must stay open after this step, because the temp table lives only
				// as long as the session that created it.
				if (command.Connection.State != System.Data.ConnectionState.Open)
				{
					command.Connection.Open();
				}
				command.ExecuteNonQuery();
			};

			/*
			 * get the items by their code from the temp table
			 */
			string query = "select SI.* from vHE_SetItem SI join #lHE_ItemsLast IL on IL.acIdent = SI.acident";
            // FromSqlRaw only builds the query. It runs later, with Search's filters composed over
            // it, so #lHE_ItemsLast must still exist on this connection at that time.
            return this.Context.Set<VHeSetItem>().FromSqlRaw(query);
        }
	}
}
