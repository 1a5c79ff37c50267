/*
 * Maintains communication configuration rows through the inherited entity set: add, update,
 * delete, and lookups by name or by name, document type and optional text value. Add, update and
 * delete only change what the context tracks, so they take effect when the context saves.
 * GetIdentNo instead runs a scalar database function directly on the context's connection.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;
    using Microsoft.EntityFrameworkCore;
    using LanreVex.WebApi.Contracts;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System;

    public class SettingsComConfigurationManager : BaseManager<Models.TRwComConfiguration>, ISettingsComConfigurationManager
    {
        public SettingsComConfigurationManager(PantheonDbContext context) : base(context)
        {
        }

        public async Task<TRwComConfiguration> AddAsync(TRwComConfiguration setting)
        {
            await DbEntitySet.AddAsync(setting);

            return setting;
        }
        
        public TRwComConfiguration UpdateAsync(TRwComConfiguration setting)
        {
            // Marks the entity modified but keeps anConfiguration_id out of the update, so the key
            // column is not rewritten. It runs synchronously and returns the same instance.
            DbEntitySet.Update(setting).Property(a => a.anConfiguration_id).IsModified = false;
            return setting;
        }

        public async Task<TRwComConfiguration> DeleteAsync(string name)
        {
            // SingleAsync throws when no row or more than one row has this name, so the removal
            // only goes ahead for exactly one match.
            TRwComConfiguration setting = await DbEntitySet.SingleAsync(d => d.acName == name);
            DbEntitySet.Remove(setting);

            return setting;
        }

        public async Task<IEnumerable<Models.TRwComConfiguration>> FindByNameAsync(string name)
        {
            // A null name returns null rather than an empty list, so callers have to handle both
            // results.
            if (name != null)
            {
                return await DbEntitySet
                   .Where(c => c.acName == name).ToListAsync();
            }
            return null;
        }

        public async Task<TRwComConfiguration> FindByNameAndDocTypeAsync(string name, string docType, string textValue)
        {
            // A null or whitespace textValue drops the text condition. Then two rows that share a
            // name and document type make SingleOrDefaultAsync throw, while no match gives null.
            return await DbEntitySet
                .SingleOrDefaultAsync(a => a.acName == name && a.acDocType == docType && 
                (!string.IsNullOrWhiteSpace(textValue) ? a.acText_value == textValue : true));
        }

        public string GetIdentNo(GetIdentNo data)
        {
            using (var cmd = Context.Database.GetDbConnection().CreateCommand())
            {
                // Null table, constant or field values are sent as empty strings. The connection
                // is opened only if it is closed, and the scalar result is returned through
                // ToString.
                cmd.CommandText = "select dbo.fHE_GetIdentNo(@table, @constIn, @tableField)";
                cmd.Parameters.Add(new SqlParameter("@table", data.Table ?? System.String.Empty));
                cmd.Parameters.Add(new SqlParameter("@constIn", data.ConstIn != null ? data.ConstIn : System.String.Empty));
                cmd.Parameters.Add(new SqlParameter("@tableField", data.TableField != null ? data.TableField : System.String.Empty));
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                return cmd.ExecuteScalar().ToString();
            }
        }
    }
}
