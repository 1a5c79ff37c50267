/*
 * Manages fixed-asset count documents: it creates and updates header rows through the entity set,
 * and runs inventory export, import, fill and transfer operations. For those operations it passes
 * the context's database connection to InventoryFixedAssetsTempTablesHelper and
 * InventoryFixedAssetsCmdHelper. In ExportContent and BasicImport, the temporary-table helper
 * calls run first on that same connection, before the command helper.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeFacountManager : BaseManager<THeFacount>, ITHeFacountManager
    {
        public THeFacountManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeFacount> Get()
        {
            return Context.Set<THeFacount>();
        }

        public IQueryable<THeFacount> GetByQid(int qid)
        {
            return Get().Where(x => x.AnQid == qid);
        }
        
        public THeFacount Create(THeFacount createEntity)
        {
            // The key comes from the base GetNewAcKey, using the document type, the date's day
            // part (a null date becomes the default DateTime) and the table name. It is set before
            // the row is staged.
            createEntity.AcKey = GetNewAcKey(createEntity.AcDocType, createEntity.AdDate.GetValueOrDefault().Date, "tHE_FaCount");

            var entry = DbEntitySet.Add(createEntity);

            return entry.Entity;
        }

        public THeFacount Update(THeFacount updateEntity)
        {
            var response = DbEntitySet.Update(updateEntity).Entity;

            // Update marks every property modified, so these two lines keep the stored creator and
            // AnQid from being overwritten by whatever the incoming entity holds.
            Context.Entry(updateEntity).Property(x => x.AnUserIns).IsModified = false;
            Context.Entry(updateEntity).Property(x => x.AnQid).IsModified = false;

            return response;
        }

        public string ExportContent(THeFacount ifa, bool exportLiquidatedFA)
        {
            // The "#" prefix makes a SQL Server local temporary table, which is visible only to
            // the session that created it, so every step here uses the same connection.
            string tempTableName = "#lDE_FAInventLoc";
            DbConnection connection = Context.Database.GetDbConnection();

            if (InventoryFixedAssetsTempTablesHelper.CreateTempTableFAInventLoc(connection, tempTableName) == false)
            {
                // Returns an empty string if the temp table cannot be created or the export
                // command fails, which is the same result as an export with no rows.
                return "";
            }

            if (InventoryFixedAssetsCmdHelper.FAInventExport(connection, ifa.AcType, exportLiquidatedFA) == false)
            {
                return "";
            }

            List<FAInventLoc> faLocations = Context.Set<FAInventLoc>()
                .FromSqlRaw($"select acInventNum as AcInventNum, acName as AcName, acLocID as AcLocID from {tempTableName} order by acInventNum").ToList();

            var result = "";
            foreach (var location in faLocations)
            {
                // Each row becomes one semicolon-separated line with trimmed values and nulls as
                // empty text, for example "0001;Desk;L1\n".
                result += (location.AcInventNum != null ? location.AcInventNum.Trim() : "") + ";" +
                         (location.AcName != null ? location.AcName.Trim() : "") + ";" +
                         (location.AcLocID != null ? location.AcLocID.Trim() : "") + "\n";
            }

            return result;
        }

        public string BasicImport(THeFacount ifa, List<string> newLocations, List<string> newAssets, List<string> assets)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            // The three lists are loaded first; then the import command runs with the document key
            // and type, and its string result is returned as is.
            InventoryFixedAssetsTempTablesHelper.ImportOldFA(connection, assets);
            InventoryFixedAssetsTempTablesHelper.ImportNewLocations(connection, newLocations);
            InventoryFixedAssetsTempTablesHelper.ImportNewFA(connection, newAssets);

            return InventoryFixedAssetsCmdHelper.FAInventImport(connection, ifa.AcKey, ifa.AcType, false);
        }

        public bool AdvancedImport(THeFacount ifa, List<string> newLocations, List<string> newAssets)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            return true;
        }

        public bool Fill(THeFacount ifa, int userId)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            return InventoryFixedAssetsCmdHelper.FaInventNoFillTyp(connection, ifa.AcKey, true, userId);
        }

        public bool MoveToRegister(THeFacount ifa, string inventNumFirst, string inventNumLast)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            return InventoryFixedAssetsCmdHelper.FaNewFromInv(connection, ifa.AcType, ifa.AcKey, inventNumFirst, inventNumLast);
        }

        public bool FillFAFromInventory(THeFacount ifa)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            // The three fill methods call the same helper and differ only in the two flags:
            // false/false here, true/false in the department cost driver variant, and false/true
            // for deletion.
            return InventoryFixedAssetsCmdHelper.FAMoveFromCountFill(connection, ifa.AcType, ifa.AcKey, false, false);
        }

        public bool FillFAFromInventoryWithDeptCostDrv(THeFacount ifa)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            return InventoryFixedAssetsCmdHelper.FAMoveFromCountFill(connection, ifa.AcType, ifa.AcKey, true, false);
        }

        public bool DeleteInventory(THeFacount ifa)
        {
            DbConnection connection = Context.Database.GetDbConnection();

            return InventoryFixedAssetsCmdHelper.FAMoveFromCountFill(connection, ifa.AcType, ifa.AcKey, false, true);
        }
    }
}
