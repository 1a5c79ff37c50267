/*
 * Reads per-user granule values and the granule definitions, and writes both through stored
 * procedures on the context's own connection. GetUserGranuleSettings joins user rows to the
 * definitions to count values per granule code, builds one settings entry per definition and then
 * overlays a single user's values taken from GetUserGranuleValues. SetGranules and SetUserGranules
 * bypass change tracking and call the procedures directly, opening the connection when it is
 * closed.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class GranulesManager : BaseManager<TPaGranules>, IGranulesManager
    {
        public GranulesManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<TPaGranules> Get()
        {
            return DbEntitySet;
        }

        IQueryable<TPaGranules> IGranulesManager.GetById(int userId)
        {
            // Only rows of the user whose value is not blank are returned; whitespace-only values
            // count as blank.
            return DbEntitySet.Where(x => x.AnUserId == userId && !string.IsNullOrEmpty(x.AcValue) && !string.IsNullOrWhiteSpace( x.AcValue));
        }

        DateTime? IGranulesManager.GetUpdateDate()
        {
            // The oldest change time is returned, as rows are sorted ascending and the first is
            // taken; an empty table gives null.
            var granule = DbEntitySet.OrderBy(x => x.AdTimeChg).FirstOrDefault();
            if (granule == null)
            {
                return null;
            }
            return granule.AdTimeChg;
        }

        public void SetGranules(List<SetGranulesInfo> setGranulesInfoList)
        {
            // A null or empty list sends nothing to the database.
            if (setGranulesInfoList == null || setGranulesInfoList.Count == 0)
            {
                return;
            }            

            var conn = Context.Database.GetDbConnection();
            foreach (var setGranulesInfo in setGranulesInfoList)
            {
                // Each item becomes its own procedure call, and an exception from one call stops
                // the loop, leaving the later items unsent.
                using (var command = conn.CreateCommand())
                {
                    command.CommandText = "pPA_SetGranules";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@p_acGranule", setGranulesInfo.granule));
                    command.Parameters.Add(new SqlParameter("@p_acTitle", setGranulesInfo.title));
                    command.Parameters.Add(new SqlParameter("@p_acDocTypeFilter", setGranulesInfo.docTypeFilter));

                    // The connection is opened on demand and is not closed in this method.
                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        public List<UserGranuleSettings> GetUserGranuleSettings(int? userId = null)
        {
            var getGSList = Context.TPaSetGranules;
            var getUList = Get().Where(x => x.AcValue != null);

            // Counts user rows with a non-null value per granule code, e.g. three rows holding
            // values for granule "X" give X with a count of 3.
            var countsQuery =
              from g in getUList
              join sg in getGSList on g.AnGranuleQid equals sg.AnQid
              select new
              {
                  g,
                  sg.AcGranule
              } into Granules
              group Granules by Granules.AcGranule into x
              select new
              {
                  GranuleId = x.Key,
                  Count = x.Count()
              };

            // Granule codes with no values are absent here and get Count 0 below, since
            // TryGetValue leaves the default.
            var countLookup = countsQuery.ToDictionary(x => x.GranuleId, x => x.Count);
            var granuleSettingsLookup = new Dictionary<string, UserGranuleSettings>();
            var result = getGSList.Where(x => !string.IsNullOrEmpty(x.AcGranule)).Select(x => new UserGranuleSettings()
            {
                GranuleQid = x.AnQid,
                GranuleId = x.AcGranule,
                Title = string.IsNullOrEmpty(x.AcTitle) ? x.AcGranule : x.AcTitle,
                ControlType = string.IsNullOrEmpty(x.AcDocTypeFilter) ? "BOOL" : "LOOKUP"
            }).ToList();
            result.ForEach(x =>
            {
                countLookup.TryGetValue(x.GranuleId, out var granuleCount);
                x.Count = granuleCount;
                // Add throws if two definitions share a granule code.
                granuleSettingsLookup.Add(x.GranuleId, x);
            });            

            // Without a user id the settings carry counts only and no user values.
            if (userId.HasValue)
            {
                GetUserGranuleValues(userId.Value).ToList().ForEach(x =>
                {
                    // A user value whose granule has an empty code is absent from the lookup and
                    // is skipped.
                    if (x.GranuleId != null && granuleSettingsLookup.TryGetValue(x.GranuleId, out UserGranuleSettings ugs))
                    {
                        ugs.UserValue = x.UserValue;
                    }
                });
            }

            return result;
        }

        public IQueryable<UserGranuleValues> GetUserGranuleValues(int userId)
        {
            // Unlike GetById, this keeps the user's null and blank values too.
            var getUList = Get().Where(x => x.AnUserId == userId);
            var getGSList = Context.TPaSetGranules;

            // As an inner join, a user row with no matching definition, or a definition with no
            // user row, yields nothing.
            return getGSList.Join(getUList,
                sg => sg.AnQid, g => g.AnGranuleQid,
                (sg, g) => new UserGranuleValues()
                {
                    GranuleId = sg.AcGranule,
                    UserValue = g.AcValue
                });
        }

        public bool SetUserGranules(int userId, List<UserGranuleValues> granuleValues)
        {
            List<string> granuleTokens = new List<string>(); ;
            // A null list throws here, before the try block.
            granuleValues.ForEach(x =>
            {
                // Each pair becomes "code=value" and the pairs are joined with ";", e.g. codes A
                // and B with values 1 and 2 give "A=1;B=2"; a null value leaves nothing after the
                // "=".
                granuleTokens.Add(x.GranuleId + "=" + x.UserValue);
            });

            var tokensParam = string.Join(";", granuleTokens);

            try
            {
                var conn = Context.Database.GetDbConnection();
                using (var command = conn.CreateCommand())
                {
                    command.CommandText = "pPA_GranulesUserSet";
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add(new SqlParameter("@p_anUserId", userId));
                    command.Parameters.Add(new SqlParameter("@p_GranulesToken", tokensParam));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
