/*
 * Maintains configuration rows looked up by name and document type. It also fetches generated
 * identifier numbers from a database scalar function through a raw command on the context's own
 * connection. Add, update and delete only stage changes in the change tracker, and nothing here
 * calls SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers
{
    public class SettingsComConfigurationManager : BaseManager<TRwComConfiguration>, ISettingsComConfigurationManager
    {
        public SettingsComConfigurationManager(PantheonDbContext context) : base(context)
        { }

        public async Task<TRwComConfiguration> AddAsync(TRwComConfiguration setting)
        {
            await DbEntitySet.AddAsync(setting);
            return setting;
        }

        public TRwComConfiguration UpdateAsync(TRwComConfiguration setting)
        {
            // Runs synchronously despite its name; every property is marked modified except
            // anConfiguration_id, which is left out of the update.
            DbEntitySet.Update(setting).Property(a => a.anConfiguration_id).IsModified = false;
            return setting;
        }

        public async Task<TRwComConfiguration> DeleteAsync(string name)
        {
            // SingleAsync throws when no row, or more than one row, has this name.
            var data = await DbEntitySet.SingleAsync(d => d.acName == name);
            DbEntitySet.Remove(data);
            return data;
        }

        public async Task<IEnumerable<TRwComConfiguration>> FindByNameAsync(string name)
        {
            if (name != null)
            {
                return await DbEntitySet
                    .Where(c => c.acName == name)
                    .ToListAsync();
            }
            else
            {
                // A null name yields null rather than an empty list, so callers must check for
                // null.
                return null;
            }
        }

        public async Task<TRwComConfiguration> FindByNameAndDocTypeAsync(string name, string docType, string textValue)
        {
            return await DbEntitySet
                .SingleOrDefaultAsync(a => a.acName == name && a.acDocType == docType && (!string.IsNullOrWhiteSpace(textValue) ? a.acText_value == textValue : true));
        }


        public string GetIdentNo(GetIdentNo data)
        {            
            using (var cmd = Context.Database.GetDbConnection().CreateCommand())
            {
                cmd.CommandText = "select dbo.fHE_GetIdentNo(@table, @constIn, @tableField)";
                // Null inputs become empty strings, so each of the three parameters always carries
                // a value.
                AddParameter(cmd, "@table", data.Table ?? string.Empty);
                AddParameter(cmd, "@constIn", data.ConstIn != null ? data.ConstIn : string.Empty);
                AddParameter(cmd, "@tableField", data.TableField != null ? data.TableField : string.Empty);

                // The connection belongs to the context, so it is opened only when needed. The
                // using block disposes just the command and leaves the connection open.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                var identNo = cmd.ExecuteScalar();

                // ExecuteScalar gives the first column of the first row; a SQL NULL arrives as
                // DBNull, whose string form is empty.
                return identNo.ToString();
            }
        }

        private static void AddParameter(DbCommand cmd, string name, string value)
        {
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }
    }
}
