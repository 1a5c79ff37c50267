/*
 * Manages THeSetCustTariffSaleEx rows, which are grouped by AcCustTariff and carry a tax-set
 * navigation. Reads load that navigation eagerly. Adds, updates and removals are staged in the
 * context for a later save.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetCustTariffSaleExManager : BaseManager<THeSetCustTariffSaleEx>, ITHeSetCustTariffSaleExManager
    {
        public THeSetCustTariffSaleExManager(PantheonDbContext context)
            : base(context)
        {
        }

        IQueryable<THeSetCustTariffSaleEx> ITHeSetCustTariffSaleExManager.GetById(string id)
        {
            // Returns all rows for one tariff, not a single row, each with AcSetOfTaxNavigation
            // loaded.
            return DbEntitySet.Where(x => x.AcCustTariff == id).Include(i => i.AcSetOfTaxNavigation);
        }

        THeSetCustTariffSaleEx ITHeSetCustTariffSaleExManager.Create(THeSetCustTariffSaleEx model)
        {
            return DbEntitySet.Add(model).Entity;
        }

        THeSetCustTariffSaleEx ITHeSetCustTariffSaleExManager.Update(THeSetCustTariffSaleEx model, int userId)
        {
            model.AdTimeChg = System.DateTime.UtcNow;
            model.AnUserChg = userId;

            // Change stamps use UTC, and AnQid is kept out of the UPDATE.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

            return model;
        }

        THeSetCustTariffSaleEx ITHeSetCustTariffSaleExManager.GetByQid(int qid)
        {
            return DbEntitySet.Include(i => i.AcSetOfTaxNavigation).SingleOrDefault(x => x.AnQid == qid);
        }

        void ITHeSetCustTariffSaleExManager.RemoveByQid(int qid)
        {
            // Remove takes an entity, so the row is loaded by AnQid first.
            var head = DbEntitySet.SingleOrDefault(x => x.AnQid == qid);
            DbEntitySet.Remove(head);
        }
    }
}
