/*
 * Maintains THeSetItemExtItemSubj rows, converting the SetItemCode model to the stored form on
 * save and looking rows up by AnQid, by ident plus subject, or by code. Save works as an upsert:
 * it loads the row by Qid or creates one stamped with the inserting user, then copies and
 * normalises the fields. It then adds or updates the row in the context, which writes it on its
 * next save.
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
    public class THeSetItemExtItemSubjManager : BaseManager<THeSetItemExtItemSubj>, ITHeSetItemExtItemSubjManager
    {
        public THeSetItemExtItemSubjManager(PantheonDbContext context) : base(context)
        { }
        public void Save(SetItemCode model, int userId)
        {
            var record = this.DbEntitySet.FirstOrDefault(q => q.AnQid == model.Qid);
            if (record == null)
            {
                record = new THeSetItemExtItemSubj
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }
            record.AcIdent = model.Ident;
            // Null text fields are stored as empty strings, and a null type falls back to "P".
            record.AcSubject = model.Subject ?? string.Empty;
            record.AcCode = model.Code ?? string.Empty;
            record.AcName = model.Name ?? string.Empty;
            record.AcType = model.Type ?? "P";
            // Boolean flags are stored as "T" or "F" text, so IsDefault true becomes "T".
            record.AcDefault = model.IsDefault ? "T" : "F";
            record.AcIsSKU = model.IsSKU ? "T" : "F";
            record.AcIsGTIN = model.IsGTIN ? "T" : "F";
            record.AnUserChg = userId;
            record.AdTimeChg = DateTime.Now;
            // A record created above still has AnQid 0, so it is added. A loaded row is updated.
            if (record.AnQid != 0)
                this.DbEntitySet.Update(record);
            else
                this.DbEntitySet.Add(record);
        }

        public THeSetItemExtItemSubj GetSetItem(string ident, string subject)
        {
            // FirstOrDefault returns one match even if several rows share the ident and subject,
            // and null when none do.
            return this.DbEntitySet.FirstOrDefault(q => q.AcIdent == ident && q.AcSubject == subject);
        }
        public THeSetItemExtItemSubj GetByQid(int qId)
        {
            return this.DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
        }
        public THeSetItemExtItemSubj GetByCode(string code)
        {
            return this.DbEntitySet.FirstOrDefault(q => q.AcCode == code);
        }
        public IQueryable<THeSetItemExtItemSubj> GetByIdent(string ident)
        {
            // All returned rows share the ident, so in effect the ordering is by subject.
            var items = this.DbEntitySet.Where(q => q.AcIdent == ident).OrderBy(o => o.AcIdent).ThenBy(t=>t.AcSubject);
            return items;
        }
        public void Delete(int qId)
        {
            var record = this.DbEntitySet.FirstOrDefault(q => q.AnQid == qId);
            // An unknown AnQid is ignored rather than reported.
            if (record == null) return;
            this.DbEntitySet.Remove(record);
        }
    }
}
