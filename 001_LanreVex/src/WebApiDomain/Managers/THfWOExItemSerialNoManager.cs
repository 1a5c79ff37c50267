/*
 * Queries, adds and deletes serial numbers for a work-order item, identified by key, number and
 * type. Every write saves at once and turns any exception into a false result instead of throwing.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWOExItemSerialNoManager : BaseManager<THfWoexItemSerialNo>, ITHfWOExItemSerialNoManager
    {
        public THfWOExItemSerialNoManager(PantheonDbContext context) : base(context)
        {
        }

        IEnumerable<THfWoexItemSerialNo> ITHfWOExItemSerialNoManager.Get(string acKey, int anNo, string acType, string acSNWOType)
        {
            return DbEntitySet.Where(x => x.AcKey == acKey)
                              .Where(x => x.AnNo == anNo)
                              .Where(x => x.AcType == (acType == "X" ? x.AcType : acType))
                              .Where(x => x.AcSnwotype == acSNWOType);
        }

        bool ITHfWOExItemSerialNoManager.AddWoExItemSerialNo(THfWoexItemSerialNo data, int userId)
        {
            try
            {
                DbEntitySet.Add(data);

                // Saving here commits the add immediately, along with any other pending changes in
                // the shared context.
                this.Context.SaveChanges();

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
                // Only the first match is removed, and a missing row still returns true, so true
                // means "not present afterward".
                var item = DbEntitySet.FirstOrDefault(x => x.AcKey == acKey && x.AnNo == anNo && x.AcType == acType && x.AcSerialNo == serialNo);

                if(item != null)
                {
                    DbEntitySet.Remove(item);

                    this.Context.SaveChanges();
                }                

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
                // Here acType is compared literally, with no "X" wildcard; zero matches still
                // saves and returns true.
                var rangeOfSerialNumbersToRemove = DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo && x.AcType == acType);

                this.DbEntitySet.RemoveRange(rangeOfSerialNumbersToRemove);

                this.Context.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
