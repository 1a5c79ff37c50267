/*
 * Reads, upserts and deletes serial-number rows tied to work-order extension items, found through
 * the related item's AcKey and AnNo. Get returns an unexecuted query. AddWoExItemSerialNo either
 * overwrites the quantity of a matching row or inserts the new entity, then saves. Both delete
 * methods run a bulk SQL DELETE at once, without loading rows. Each write method catches every
 * exception and reports failure as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWOExItemSerialNoManager : BaseManager<THfWoexItemSerialNo>, ITHfWOExItemSerialNoManager
    {
        public THfWOExItemSerialNoManager(PantheonDbContext context)
            : base(context)
        {
        }

        IEnumerable<THfWoexItemSerialNo> ITHfWOExItemSerialNoManager.Get(string acKey, int anNo, string acType, string acSNWOType)
        {
            // Only rows whose AcSnwotype is one of these two codes are returned.
            var SNWoType = new HashSet<string> { "II", "IP" };

            // An acType of "X" turns the type condition into a self-comparison, so rows of every
            // type for the item are returned; any other value must match exactly.
            return DbEntitySet.Where(x => x.AcWoexItem.AcKey == acKey).Where(x => x.AcWoexItem.AnNo == anNo).Where(x => x.AcType == (acType == "X" ? x.AcType : acType)).Where(x => SNWoType.Contains(x.AcSnwotype));
        }

        bool ITHfWOExItemSerialNoManager.AddWoExItemSerialNo(THfWoexItemSerialNo data, int userId)
        {
            try
            {
                // A null or empty serial number is rejected before the database is touched.
                if (data.AcSerialNo.IsNullOrEmpty())
                {
                    return false;
                }

                // Item id, serial number and type together identify the existing row to overwrite.
                var record = DbEntitySet.Where(x => x.AnWoexItemQid == data.AnWoexItemQid && x.AcSerialNo == data.AcSerialNo && x.AcType == data.AcType).FirstOrDefault();

                if (record != null)
                {
                    record.AnQty = data.AnQty;
                    // Only the quantity is copied onto the stored row, and AnQid is kept out of
                    // the UPDATE so the key column is not written.
                    DbEntitySet.Update(record).Property(x => x.AnQid).IsModified = false;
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
                // ExecuteDelete runs immediately and its affected-row count is ignored, so true is
                // returned even when no row matched.
                DbEntitySet.Where(x => x.AcWoexItem.AcKey == acKey && x.AcWoexItem.AnNo == anNo && x.AcType == acType && x.AcSerialNo == serialNo).ExecuteDelete();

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
                DbEntitySet.Where(x => x.AcWoexItem.AcKey == acKey && x.AcWoexItem.AnNo == anNo && x.AcType == acType).ExecuteDelete();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
