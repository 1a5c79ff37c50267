/*
 * Reads, upserts and deletes work-order serial-number rows through the base manager's entity set
 * and shared context. Get and DeleteAllWoExSerialNo filter by key and work-order type, and treat
 * an AcType of "X" as matching any type. WoExUpdateSerialNo updates the quantity of a matching row
 * or inserts the passed entity. Every write method saves at once and turns any exception into
 * false.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

using Microsoft.IdentityModel.Tokens;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfWOExSerialNoManager : BaseManager<THfWoexSerialNo>, ITHfWOExSerialNoManager
    {
        public THfWOExSerialNoManager(PantheonDbContext context) : base(context) { }

        IEnumerable<THfWoexSerialNo> ITHfWOExSerialNoManager.Get(string acKey, string acType, string acSNWOType)
        {
            var query = DbEntitySet
                            .Where(x => x.AcKey == acKey)
                            .Where(x => x.AcType == (acType == "X" ? x.AcType : acType))
                            .Where(x => x.AcSnwotype == acSNWOType);

            // The query is deferred and runs only when the caller enumerates it.
            return query;
        }

        bool ITHfWOExSerialNoManager.WoExUpdateSerialNo(THfWoexSerialNo data, int userId)
        {
            try
            {
                // A null or empty serial returns false before any database access.
                if (string.IsNullOrEmpty(data.AcSerialNo))
                {
                    return false;
                }

                // This lookup matches on key, serial and type but not AcSnwotype.
                var myRow = DbEntitySet
                    .Where(x => x.AcKey == data.AcKey)
                    .Where(x => x.AcSerialNo == data.AcSerialNo)
                    .Where(x => x.AcType == data.AcType)
                    .FirstOrDefault();

                if (myRow != null)
                {
                    myRow.AnQty = data.AnQty;
                    // Only AnQty is copied. Update marks every property modified, then AnQid is
                    // excluded so that column is not written.
                    DbEntitySet.Update(myRow).Property(x => x.AnQid).IsModified = false;
                }
                else
                {
                    // With no match, the whole passed entity is inserted as a new row.
                    DbEntitySet.Add(data);
                }

                // SaveChanges also writes any other pending changes tracked by the same context.
                Context.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        bool ITHfWOExSerialNoManager.DeleteWoExSerialNo(THfWoexSerialNo data, int userId)
        {
            try
            {
                var myRow = Context.THfWoexSerialNos
                    .Where(x => x.AcKey == data.AcKey)
                    .Where(x => x.AcType == data.AcType)
                    .Where(x => x.AcSnwotype == data.AcSnwotype)
                    .Where(x => x.AcSerialNo == data.AcSerialNo)
                    .FirstOrDefault();

                // If no row matched, myRow is null, Remove throws, and the catch returns false.
                Context.THfWoexSerialNos.Remove(myRow);

                Context.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        bool ITHfWOExSerialNoManager.DeleteAllWoExSerialNo(THfWoexSerialNo data, int userId)
        {
            try
            {
                var rows = DbEntitySet
                    .Where(x => x.AcKey == data.AcKey)
                    .Where(x => x.AcType == (data.AcType == "X" ? x.AcType : data.AcType))
                    .Where(x => x.AcSnwotype == data.AcSnwotype);

                // RemoveRange enumerates the query, which loads every matching row before marking
                // it deleted.
                DbEntitySet.RemoveRange(rows);

                Context.SaveChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
