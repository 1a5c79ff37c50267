/*
 * Reads, upserts and deletes serial-number rows of work-order items through EF Core. Lookups and
 * deletes filter on the parent item's AcKey and AnNo through the AcWoexItem navigation. The write
 * methods catch any exception and report the failure as false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWOExItemSerialNoManager : BaseManager<THfWoexItemSerialNo>, ITHfWOExItemSerialNoManager
    {
        public THfWOExItemSerialNoManager(PantheonDbContext context) : base(context)
        {
        }
        IEnumerable<THfWoexItemSerialNo> ITHfWOExItemSerialNoManager.Get(string acKey, int anNo, string acType, string acSNWOType)
        {
            // Only rows whose AcSnwotype is II or IP are returned.
            HashSet<string> SNWoType = new() { "II", "IP" };
            return DbEntitySet.Where(x => x.AcWoexItem.AcKey == acKey)
                .Where(x => x.AcWoexItem.AnNo == anNo)
                .Where(x => x.AcType == (acType == "X" ? x.AcType : acType))
                .Where(x => SNWoType.Contains(x.AcSnwotype));
        }

        bool ITHfWOExItemSerialNoManager.AddWoExItemSerialNo(THfWoexItemSerialNo data, int userId)
        {
            try
            {
                // A row without a serial number is rejected before any database access.
                if (string.IsNullOrEmpty(data.AcSerialNo))
                {
                    return false;
                }
                // Existing rows are matched on item QId, serial number and type. For example,
                // adding the same serial again for the same item and type only overwrites its
                // quantity.
                THfWoexItemSerialNo entity = DbEntitySet.Where(x => x.AnWoexItemQid == data.AnWoexItemQid && x.AcSerialNo == data.AcSerialNo && x.AcType == data.AcType).FirstOrDefault();
                if (entity != null)
                {
                    entity.AnQty = data.AnQty;
                    // AnQid is excluded from the update, so the key column is not written.
                    DbEntitySet.Update(entity).Property(x => x.AnQid).IsModified = false;
                }
                else
                {
                    DbEntitySet.Add(data);
                }
                Context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        bool ITHfWOExItemSerialNoManager.DeleteByAcKeyAndSerialNo(string acKey, int anNo, string acType, string serialNo)
        {
            try
            {
                // ExecuteDelete runs a set-based delete in the database at once, bypassing the
                // change tracker and SaveChanges. True is returned even when no row matched.
                DbEntitySet.Where(x => x.AcWoexItem.AcKey == acKey)
                .Where(x => x.AcWoexItem.AnNo == anNo)
                .Where(x => x.AcType == acType)
                .Where(x => x.AcSerialNo == serialNo).ExecuteDelete();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        bool ITHfWOExItemSerialNoManager.DeleteAllWoExItemSerialNo(string acKey, int anNo, string acType)
        {
            try
            {
                // Same delete as above, but it removes every serial number of the item and type.
                DbEntitySet.Where(x => x.AcWoexItem.AcKey == acKey)
                .Where(x => x.AcWoexItem.AnNo == anNo)
                .Where(x => x.AcType == acType).ExecuteDelete();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
