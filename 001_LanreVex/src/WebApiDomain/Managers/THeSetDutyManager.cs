/*
 * Manages THeSetDuty rows keyed by AcSetOfTax: lookups by code or AnQid, paged and typeahead
 * searches, and updates staged for a later save. GetExcise skips entity tracking. It runs a SQL
 * table-valued function on the context's own connection and reads four numeric columns into an
 * Excise result.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetDutyManager : BaseManager<THeSetDuty>, ITHeSetDutyManager
    {
        public THeSetDutyManager(PantheonDbContext context)
            : base(context)
        {
        }

        THeSetDuty ITHeSetDutyManager.GetById(string id)
        {
            // Returns null when no row has the code; more than one match throws.
            return DbEntitySet.SingleOrDefault(x => x.AcSetOfTax == id);
        }

        THeSetDuty ITHeSetDutyManager.GetByQId(int Qid)
        {
            return DbEntitySet.SingleOrDefault(x => x.AnQid == Qid);
        }

        void ITHeSetDutyManager.Update(THeSetDuty duty, int userId)
        {
            duty.AdTimeChg = System.DateTime.UtcNow;
            duty.AnUserChg = userId;

            // Change stamps are in UTC, and AnQid stays out of the UPDATE. Nothing is written
            // until the context saves.
            DbEntitySet.Update(duty).Property(x => x.AnQid).IsModified = false;
        }

        PagedResult<THeSetDuty> ITHeSetDutyManager.Get(PagedRequest data)
        {
            var query = DbEntitySet
                .Filter(data)
                .Sort(data)
                .Where(x => !string.IsNullOrEmpty(data.Keywords) ? x.AcSetOfTax.StartsWith(data.Keywords) || x.AcName.StartsWith(data.Keywords) : true)
                .Sort(data);

            var result = new PagedResult<THeSetDuty>
            {
                TotalItems = query.Count(),
                Items = query.Paginate(data)
            };

            return result;
        }

        IQueryable<THeSetDuty> ITHeSetDutyManager.GetFiltered(string search)
        {
            // Unlike the paged search, this matches only the code prefix, and it is capped at
            // TypeaheadHelper.MaxFilterTake rows.
            return DbEntitySet.Where(x => x.AcSetOfTax.StartsWith(search)).OrderBy(o => o.AcSetOfTax).Take(TypeaheadHelper.MaxFilterTake);
        }

        Excise ITHeSetDutyManager.GetExcise(ItemsExciseRequest model)
        {
            Excise result = new Excise();
            DbConnection conn = Context.Database.GetDbConnection();

            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "select * from dbo.fHE_GetExciseAll(@cIdent, @p_dDate, @p_cKey)";
                // A missing ident or key becomes an empty string and a missing date becomes
                // today's local date, so the function receives no null parameter.
                cmd.Parameters.Add(new SqlParameter("@cIdent", (string.IsNullOrEmpty(model.Ident)) ? string.Empty : model.Ident));
                cmd.Parameters.Add(new SqlParameter("@p_dDate", (model.Date.HasValue ? model.Date : System.DateTime.Now.Date)));
                cmd.Parameters.Add(new SqlParameter("@p_cKey", (string.IsNullOrEmpty(model.AcKey)) ? string.Empty : model.AcKey));

                // The connection is shared with the context and may already be open; opening an
                // open connection would throw.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                DbDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    // Each row replaces result, so with several rows the last one wins; with no
                    // rows, the default Excise built above is returned.
                    while (reader.Read())
                    {
                        result = new Excise
                        {
                            AnIncBase = reader.GetDouble(reader.GetOrdinal("anIncBase")),
                            AnNotIncBase = reader.GetDouble(reader.GetOrdinal("anNotIncBase")),
                            AnIncBaseP = reader.GetDouble(reader.GetOrdinal("anIncBaseP")),
                            AnNotIncBaseP = reader.GetDouble(reader.GetOrdinal("anNotIncBaseP")),
                        };
                    }
                }
            }
            conn.Close();

            return result;
        }
    }
}
