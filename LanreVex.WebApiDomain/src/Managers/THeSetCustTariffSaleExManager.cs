/*
 * Reads and tracks customer tariff sale records in the EF Core context passed to the constructor,
 * looking them up by tariff code or by AnQid with the AcSetOfTax navigation loaded. Create, Update
 * and RemoveByQid only change what the context tracks, and the rows are written when the context's
 * changes are saved.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq.Dynamic.Core;
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeSetCustTariffSaleExManager : BaseManager<THeSetCustTariffSaleEx>, ITHeSetCustTariffSaleExManager
    {
        public THeSetCustTariffSaleExManager(PantheonDbContext context) : base(context)
        { }


        IQueryable<THeSetCustTariffSaleEx> ITHeSetCustTariffSaleExManager.GetById(string id)
        {
            // The query is deferred. Several rows may share one tariff code, and nothing runs
            // until the caller enumerates it.
            return DbEntitySet.Where(x => x.AcCustTariff == id).Include(i => i.AcSetOfTaxNavigation);
        }
        THeSetCustTariffSaleEx ITHeSetCustTariffSaleExManager.Create(THeSetCustTariffSaleEx model)
        {
            return this.DbEntitySet.Add(model).Entity;
        }
        THeSetCustTariffSaleEx ITHeSetCustTariffSaleExManager.Update(THeSetCustTariffSaleEx model, int userId)
        {
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            // Marks every column as modified except AnQid, so the change stamps above are written
            // but AnQid is left out of the update.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;
            return model;
        }
        THeSetCustTariffSaleEx ITHeSetCustTariffSaleExManager.GetByQid(int qid)
        {
            return this.DbEntitySet.Include(i => i.AcSetOfTaxNavigation).SingleOrDefault(x => x.AnQid == qid);
        }
        void ITHeSetCustTariffSaleExManager.RemoveByQid(int qid)
        {
            var sup = this.DbEntitySet.SingleOrDefault(x => x.AnQid == qid);
            this.DbEntitySet.Remove(sup);
        }
    }
}
