/*
 * Saves and reads one user's serialized grid layout for a named table, updating the stored row
 * when it exists and adding one otherwise.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts.Tables;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPwGridSettingsManager : BaseManager<TPwGridSettings>, ITPwGridSettingsManager
    {
        public TPwGridSettingsManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Matches on table name and user id. Changes stay in the context until the caller saves,
        /// and the first matching row is the one updated.
        /// </summary>
        public void SaveTable(TableData tableData, string xmlTableData, int userId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AcFormGridName == tableData.TableName && q.AnUserId == userId);
            if (entity != null)
            {
                entity.axSettings = xmlTableData;
                entity.ANUSERCHG = userId;
                // Change time is local server time; on insert both the insert and change audit
                // fields take the same user and time.
                entity.ADTIMECHG = DateTime.Now;
            }
            else
            {
                entity = new TPwGridSettings
                {
                    AcFormGridName = tableData.TableName,
                    axSettings = xmlTableData,
                    AnUserId = userId,
                    ANUSERINS = userId,
                    ADTIMEINS = DateTime.Now,
                    ANUSERCHG = userId,
                    ADTIMECHG = DateTime.Now
                };

                DbEntitySet.Add(entity);
            }
        }

        /// <summary>
        /// Returns null when the user has saved no layout for that table.
        /// </summary>
        public TPwGridSettings GetTable(string tableName, int userId)
            => DbEntitySet.FirstOrDefault(q => q.AcFormGridName == tableName && q.AnUserId == userId);
    }
}
