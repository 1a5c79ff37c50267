/*
 * Looks up tax sets by code or AnQid, pages and searches them for lists and typeaheads, stamps
 * updates with the user and UTC time, and reads excise amounts from a database table-valued
 * function. GetExcise borrows the context's own database connection. It opens that connection only
 * when it is not open, and closes it afterwards only in that case, so a connection that was
 * already open stays open for the context.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq.Dynamic.Core;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetDutyManager : BaseManager<THeSetDuty>, ITHeSetDutyManager
    {
        public THeSetDutyManager(PantheonDbContext context) : base(context)
        { }
        THeSetDuty ITHeSetDutyManager.GetById(string id)
        {
            // SingleOrDefault returns null when no row has the code and throws when more than one
            // does.
            return DbEntitySet.SingleOrDefault(x => x.AcSetOfTax == id);
        }
        THeSetDuty ITHeSetDutyManager.GetByQId(int Qid)
        {
            return DbEntitySet.SingleOrDefault(x => x.AnQid == Qid);
        }
        void ITHeSetDutyManager.Update(THeSetDuty duty, int userId)
        {
            duty.AdTimeChg = DateTime.UtcNow;
            duty.AnUserChg = userId;
            this.DbEntitySet.Update(duty).Property(x => x.AnQid).IsModified = false;
        }
        IQueryable<THeSetDuty> ITHeSetDutyManager.Get(PagedRequest data)
        {
            // Keyword matching is a prefix test on either the code or the name. With no keywords
            // the condition is true for every row, so only Filter's criteria apply.
            return this.DbEntitySet.Filter(data).Sort(data)
                .Where(x =>
                    !string.IsNullOrEmpty(data.Keywords) ? (x.AcSetOfTax.StartsWith(data.Keywords) || x.AcName.StartsWith(data.Keywords)) : true).Sort(data);
        }
        IQueryable<THeSetDuty> ITHeSetDutyManager.GetFiltered(string search)
        {
            // Serves as a typeahead source: codes starting with the search text, in code order,
            // capped at TypeaheadHelper.MaxFilterTake rows.
            return this.DbEntitySet.Where(x => x.AcSetOfTax.StartsWith(search)).OrderBy(o => o.AcSetOfTax).Take(TypeaheadHelper.MaxFilterTake);
        }
        Excise ITHeSetDutyManager.GetExcise(ItemsExciseRequest model)
        {
            var excise = new Excise();
            var conn = Context.Database.GetDbConnection();
            var openedHere = false;
            using (var command = conn.CreateCommand())
            {
                command.CommandText = "select * from dbo.fHE_GetExciseAll(@cIdent, @p_dDate, @p_cKey)";
                // A null or empty ident or key is sent as an empty string, and a missing date
                // becomes today's local date, so every parameter carries a value.
                command.Parameters.Add(new SqlParameter("@cIdent", string.IsNullOrEmpty(model.Ident) ? string.Empty : model.Ident));
                command.Parameters.Add(new SqlParameter("@p_dDate", model.Date == null ? DateTime.Now.Date : model.Date));
                command.Parameters.Add(new SqlParameter("@p_cKey", string.IsNullOrEmpty(model.AcKey) ? string.Empty : model.AcKey));

                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                    openedHere = true;
                }

                var result = command.ExecuteReader();
                if (result.HasRows)
                {
                    // Each row replaces excise, so with several rows the last one read is
                    // returned. With no rows, the empty Excise created above is returned.
                    while (result.Read())
                    {
                        excise = new Excise
                        {
                            AnIncBase = result.GetDouble(result.GetOrdinal(@"anIncBase")),
                            AnNotIncBase = result.GetDouble(result.GetOrdinal(@"anNotIncBase")),
                            AnIncBaseP = result.GetDouble(result.GetOrdinal(@"anIncBaseP")),
                            AnNotIncBaseP = result.GetDouble(result.GetOrdinal(@"anNotIncBaseP")),
                        };
                    }
                }
                result.Close();
            }

            // Closes the shared connection, if opened here, once the command has been disposed.
            if (openedHere)
            {
                conn.Close();
            }

            return excise;
        }
    }
}
