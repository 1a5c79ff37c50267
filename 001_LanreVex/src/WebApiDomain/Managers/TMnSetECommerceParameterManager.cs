/*
 * Reads and writes e-commerce parameter rows keyed by subject, document type and type, and
 * supplies three lookup lists used when editing them. The lookups load SQL text from embedded
 * resources by key, run it through SpCall on the shared context and map each row to a key and text
 * pair. The Get methods query the entity set and project through ToResponseQuery. Save and Delete
 * only change what the context tracks, so they take effect once the context is saved.
 */
using Microsoft.EntityFrameworkCore.Internal;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TMnSetECommerceParameterManager : BaseManager<TMnSetECommerceParameters>, ITMnSetECommerceParameterManager
    {
        public TMnSetECommerceParameterManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Each result row's AcKey becomes the lookup key and its AcKeyView the display text.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetPoslDog()
        {
            var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetPoslDog");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                    .Execute<AcKeyViewResult>()
                    .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
               
        }


        /// <summary>
        /// Rows with an empty name are dropped first; a null or empty searchTerm keeps every other
        /// row, otherwise the name must contain searchTerm, ignoring case through ToLower. For
        /// example, searchTerm "inv" keeps a row named "Invoices" with subject S1 and yields key
        /// AnQid and value "Invoices | S1".
        /// </summary>
        public IEnumerable<object> GetMnMailBox(string searchTerm)
        {
            var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetMnMailBox");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                    .Execute<AnQidResult>()
                    .Where(x =>
                        !string.IsNullOrEmpty(x.AcName) &&
                        (
                        string.IsNullOrEmpty(searchTerm)
                        || x.AcName.ToLower().Contains(searchTerm.ToLower())
                        )
                    )
                    .Select(q => new { key = q.AnQid, value = q.AcName + " | " + q.AcSubject });

        }

        /// <summary>
        /// Uses the same mapping as GetPoslDog over a different resource query.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetPAStoredProc()
        {
            var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetPAStoredProc");

            return SpCall.WithContext(Context)
                .WithSql(sql)
                    .Execute<AcKeyViewResult>()
                    .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
        }

        /// <summary>
        /// Returns every parameter row for the subject as an already materialized list.
        /// </summary>
        public IEnumerable<ECommerceParam> Get(string subjectId)
        {
            return DbEntitySet
                .Where(q => q.AcSubject == subjectId)
                .ToResponseQuery()
                .ToList();
        }

        /// <summary>
        /// Returns null when no row matches all three fields, and the first row the database
        /// returns when several match.
        /// </summary>
        public ECommerceParam Get(string subjectId, string docType, string type)
        {
            return DbEntitySet
                .Where(q => q.AcSubject == subjectId && q.AcDocType == docType && q.AcType == type)
                .ToResponseQuery()
                .FirstOrDefault();
        }

        /// <summary>
        /// Upserts by AnQid, so insert user and time are set only when no row with that id is
        /// found.
        /// </summary>
        public TMnSetECommerceParameters Save(ECommerceParam param, int userId)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == param.AnQid);

            if (entity == null)
            {
                entity = new TMnSetECommerceParameters
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now               
                };
            }

            entity.AcSubject = param.SubjectId;
            entity.AnMailboxQid = param.MailboxQid;
            entity.AcDocType = param.DocType;
            entity.AcType = param.Type;
            entity.AcData = param.Data;

            entity.AnUserChg = userId;
            entity.AdTimeChg = DateTime.Now;

            // A new entity still has the default AnQid and is added, while a loaded one is marked
            // as updated. A non-zero param.AnQid with no matching row therefore inserts, and
            // param.AnQid is not copied to it.
            if (entity.AnQid != default)
            {
                DbEntitySet.Update(entity);
            }
            else
            {
                DbEntitySet.Add(entity);
            }

            return entity;
        }

        /// <summary>
        /// A missing id is ignored rather than raising an error, and the removal is only staged in
        /// the context.
        /// </summary>
        public void Delete(int anQid)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            if (entity == null)
            {
                return;
            }

            DbEntitySet.Remove(entity);
        }

    }
}
