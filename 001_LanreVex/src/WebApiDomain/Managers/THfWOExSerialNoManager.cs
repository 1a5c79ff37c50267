/*
 * Reads, adds and removes THfWoexSerialNo rows through the entity set inherited from BaseManager,
 * and saves each change at once with Context.SaveChanges. Rows are matched on key, type and SN
 * work-order type. Single deletes also match on the serial number. The add and delete methods
 * catch any exception and return false instead of passing it to the caller.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWOExSerialNoManager : BaseManager<THfWoexSerialNo>, ITHfWOExSerialNoManager
    {
        public THfWOExSerialNoManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// If acType is "X", the type filter compares each row's AcType with itself, so rows of
        /// every type pass. For example, Get("K1", "X", "S") yields all K1/S rows. The query is
        /// deferred and runs only when it is enumerated.
        /// </summary>
        IEnumerable<THfWoexSerialNo> ITHfWOExSerialNoManager.Get(string acKey, string acType, string acSNWOType) => 
            DbEntitySet.Where(x => x.AcKey == acKey)
                    .Where(x => x.AcType == (acType == "X" ? x.AcType : acType))
                    .Where(x => x.AcSnwotype == acSNWOType);

        bool ITHfWOExSerialNoManager.AddWoExSerialNo(THfWoexSerialNo data, int userId)
        {
            try
            {
                DbEntitySet.Add(data);
                Context.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        bool ITHfWOExSerialNoManager.DeleteWoExSerialNo(THfWoexSerialNo data, int userId)
        {
            try
            {
                // Only the first row matching all four fields is removed, so other rows with the
                // same values stay in place.
                var e = DbEntitySet.Where(x => x.AcKey == data.AcKey)
                       .Where(x => x.AcType == data.AcType)
                       .Where(x => x.AcSnwotype == data.AcSnwotype)
                       .Where(x => x.AcSerialNo == data.AcSerialNo).FirstOrDefault();
                DbEntitySet.Remove(e);
                Context.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        bool ITHfWOExSerialNoManager.DeleteAllWoExSerialNo(THfWoexSerialNo data, int userId)
        {
            try
            {
                // Every row sharing key, type and SN work-order type is removed, whatever its
                // serial number. Unlike in Get, "X" is matched here as a literal type.
                var e = DbEntitySet.Where(x => x.AcKey == data.AcKey)
                       .Where(x => x.AcType == data.AcType)
                       .Where(x => x.AcSnwotype == data.AcSnwotype);
                DbEntitySet.RemoveRange(e);
                Context.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
