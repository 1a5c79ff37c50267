/*
 * Reads and stages changes to order item serial number rows through the DbEntitySet inherited from
 * BaseManager, keyed by AcKey, AnNo and, where given, AcSerialNo. Create, Update and the delete
 * methods only mark entities in the context's change tracker, so nothing reaches the database
 * until the context saves, while UpdateOrderSerialNumber runs a SQL command loaded by name through
 * SqlResourceHelper and executed via SpCall. Two further queries read the VHeSerialNoP view, told
 * apart by their AcType filter.
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeOrderItemSerialNoManager : BaseManager<THeOrderItemSerialNo>, ITHeOrderItemSerialNoManager
    {

        public THeOrderItemSerialNoManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns the first row matching all three key values, or null when none matches.
        /// </summary>
        THeOrderItemSerialNo ITHeOrderItemSerialNoManager.Get(string acKey, int anNo, string serialNo)
        {
            var item = DbEntitySet.FirstOrDefault(x =>
                x.AcKey == acKey && x.AnNo == anNo && x.AcSerialNo == serialNo);
            return item;
        }

        THeOrderItemSerialNo ITHeOrderItemSerialNoManager.Create(THeOrderItemSerialNo orderItemSerialNo)
        {
            var item = DbEntitySet.Add(orderItemSerialNo);
            return item.Entity;
        }

        /// <summary>
        /// Stamps the change time in UTC and the changing user before attaching the model as
        /// modified.
        /// </summary>
        THeOrderItemSerialNo ITHeOrderItemSerialNoManager.Update(THeOrderItemSerialNo model, int userId)
        {
            model.AdTimeChg = System.DateTime.UtcNow;
            model.AnUserChg = userId;
            var item = DbEntitySet.Update(model);
            // Update marks every property as modified; excluding AnQid keeps its stored value out
            // of the generated UPDATE.
            item.Property(x => x.AnQid).IsModified = false;
            return item.Entity;
        }

        /// <summary>
        /// Unlike Update, this bypasses the change tracker and executes SQL through SpCall; both
        /// dates are passed as eight-digit yyyyMMdd strings.
        /// </summary>
        public void UpdateOrderSerialNumber(THeOrderItemSerialNo model, int userId, System.DateTime? dateDueNew)
        {
            string sql = SqlResourceHelper.GetResourceContent("SerialNumbers.UpdateOrderSerialNumbers");
            SpCall.WithContext(Context).WithSql(sql)
                .WithParameter("acKey", model.AcKey).WithParameter("anNo", model.AnNo)
                .WithParameter("qty", model.AnQty).WithParameter("packQty", model.AnPackQty)
                .WithParameter("serialNo", model.AcSerialNo)
                .WithParameter("dateDue", model.AdDateDue.ToString("yyyyMMdd"))
                .WithParameter("dateDueNew", dateDueNew.HasValue ? dateDueNew.Value.ToString("yyyyMMdd") : model.AdDateDue.ToString("yyyyMMdd"))
                .WithParameter("userId", userId).ExecuteCommand();
        }

        void ITHeOrderItemSerialNoManager.DeleteUnusedOrderItemSerials(string acKey, int anNo, string type)
        {
            // Only rows with zero quantity are selected; the query is deferred and runs when
            // RemoveRange enumerates it.
            var entity = DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo && x.AcType == type && x.AnQty == 0);
            if (entity != null)
            {
                DbEntitySet.RemoveRange(entity);
            }
        }

        void ITHeOrderItemSerialNoManager.DeleteByAcKeyAndSerialNo(string acKey, int anNo, string serialNo)
        {
            var entity = DbEntitySet.FirstOrDefault(x => x.AcKey == acKey && x.AnNo == anNo && x.AcSerialNo == serialNo);
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
            }
        }

        void ITHeOrderItemSerialNoManager.DeleteAllByAcKeyAndAnNo(string acKey, int anNo)
        {
            var entity = DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo);
            if (entity != null)
            {
                DbEntitySet.RemoveRange(entity);
            }
        }

        /// <summary>
        /// Returns an unexecuted query, so each enumeration queries the database again.
        /// </summary>
        IEnumerable<THeOrderItemSerialNo> ITHeOrderItemSerialNoManager.GetAllByAcKeyAndAnNo(string acKey, int anNo)
        { 
            return DbEntitySet.Where( x => x.AcKey == acKey && x.AnNo == anNo );
        }

        IEnumerable<VHeSerialNoP> ITHeOrderItemSerialNoManager.GetByAcKeyAndIdent(string ackey, int anNo)
        {
            // Uses the same key filter as GetInventoryStateByAcKeyAndIdent but keeps only view
            // rows with AcType "K".
            return Context.VHeSerialNoP.Where(x => x.AcKey == ackey && x.AnNo == anNo && x.AcType == "K");
        }

        IEnumerable<THeOrderItemSerialNo> ITHeOrderItemSerialNoManager.GetAllByAcKeAnNoAndSerial(string acKey, int anNo, string serialNo)
        {
            return DbEntitySet.Where(x => x.AcKey == acKey && x.AnNo == anNo && x.AcSerialNo == serialNo);
        }

        
        IEnumerable<VHeSerialNoP> ITHeOrderItemSerialNoManager.GetInventoryStateByAcKeyAndIdent(string ackey, int anNo)
        {
            // Keeps only view rows with AcType "S", in contrast to GetByAcKeyAndIdent.
            return Context.VHeSerialNoP.Where(x => x.AcKey == ackey && x.AnNo == anNo && x.AcType == "S");
        }
    }
}
