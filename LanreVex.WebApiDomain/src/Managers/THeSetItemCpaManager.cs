/*
 * Lists THeSetItemCpa rows and inserts, updates or deletes them by AnQid on behalf of a user. Save
 * works as an upsert: it loads the row with the model's AnQid, or starts a new one stamped with
 * the inserting user and local time. It then copies the editable fields onto the row and stamps
 * the change. Nothing is written until the context saves.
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
    public class THeSetItemCpaManager : BaseManager<THeSetItemCpa>, ITHeSetItemCpaManager
    {
        public THeSetItemCpaManager(PantheonDbContext context) : base(context)
        { }

        IQueryable<THeSetItemCpa> ITHeSetItemCpaManager.Get()
        {
            var items = DbEntitySet;
            return items;
        }
        public void Save(THeSetItemCpa model, int userId)
        {
            var record = this.DbEntitySet.FirstOrDefault(q => q.AnQid == model.AnQid);
            if (record == null)
            {
                record = new THeSetItemCpa
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }
            record.AnItemQid = model.AnItemQid;
            record.AcClassProdByAct = model.AcClassProdByAct;
            // A null document type is stored as an empty string.
            record.AcDocType = model.AcDocType ?? string.Empty;
            record.AnUserChg = userId;
            record.AdTimeChg = DateTime.Now;
            // A record created above keeps AnQid 0, so it is added rather than updated.
            if (record.AnQid != 0)
                this.DbEntitySet.Update(record);
            else
                this.DbEntitySet.Add(record);
        }
        public void Delete(int qId)
        {
            var record = this.DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
            // Deleting an AnQid that does not exist does nothing.
            if (record == null) return;
            this.DbEntitySet.Remove(record);
        }
    }
}
