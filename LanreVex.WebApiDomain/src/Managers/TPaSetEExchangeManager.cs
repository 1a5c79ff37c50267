/*
 * Reads and writes the electronic exchange settings of a subject. Reads go through the
 * VPaSetEExchange view and are mapped by MapToParam into ECommerceParam. Writes go through Save to
 * the TPaSetEExchange table, after the mailbox is checked and the subject text is resolved to its
 * numeric key. Lookup lists come from SQL resources run through SpCall, or from TPaConvert. Save,
 * Delete and SaveSubjectSettings only change tracked entities and never call SaveChanges, so the
 * caller must save the context.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaSetEExchangeManager : BaseManager<TPaSetEExchange>, Interfaces.ITPaSetEExchangeManager
    {
        public TPaSetEExchangeManager(PantheonDbContext context) : base(context) { }

        /// <summary>
        /// Returns every setting row of the subject as a list. AsEnumerable ends the database
        /// query, so MapToParam, a plain C# method, runs on the loaded rows instead of being
        /// translated to SQL.
        /// </summary>
        public IEnumerable<ECommerceParam> Get(string subjectId)
        {
            return Context.Set<VPaSetEExchange>()
                .Where(q => q.AcSubject == subjectId)
                .AsEnumerable()
                .Select(MapToParam)
                .ToList();
        }

        /// <summary>
        /// A row with a null AcDirection applies to both directions, so it is returned alongside
        /// rows that match. For example, direction "I" returns the "I" rows and the null rows, but
        /// not the "O" rows.
        /// </summary>
        public IEnumerable<ECommerceParam> Get(string subjectId, string direction)
        {
            return Context.Set<VPaSetEExchange>()
                .Where(q => q.AcSubject == subjectId && (q.AcDirection == direction || q.AcDirection == null))
                .AsEnumerable()
                .Select(MapToParam)
                .ToList();
        }

        /// <summary>
        /// Returns the first match or null. There is no ordering, so if several rows share subject,
        /// doc type and mailbox, which one comes back is not fixed.
        /// </summary>
        public ECommerceParam Get(string subjectId, string docType, int mailboxQid)
        {
            return Context.Set<VPaSetEExchange>()
                .Where(q => q.AcSubject == subjectId && q.AcDocType == docType && q.AnMailboxQId == mailboxQid)
                .AsEnumerable()
                .Select(MapToParam)
                .FirstOrDefault();
        }

        /// <summary>
        /// Finds a row of the same subject, other than the one with excludeAnQid, whose e-posting
        /// value is neither null nor empty. Returns null when there is none.
        /// </summary>
        public ECommerceParam GetEPosting(string subjectId, int excludeAnQid)
        {
            return Context.Set<VPaSetEExchange>()
                .Where(q => q.AcSubject == subjectId && q.AnQId != excludeAnQid && q.AcEPosting != null && q.AcEPosting != "")
                .AsEnumerable()
                .Select(MapToParam)
                .FirstOrDefault();
        }

        /// <summary>
        /// Copies the view columns one to one into the contract type.
        /// </summary>
        private static ECommerceParam MapToParam(VPaSetEExchange q) => new ECommerceParam
        {
            AnQid = q.AnQId,
            SubjectId = q.AcSubject,
            DocType = q.AcDocType,
            MailboxQid = q.AnMailboxQId,
            ConvertQid = q.AnConvertQId,
            ConvertId = q.AcConvertId,
            Direction = q.AcDirection,
            IdentSearchType = q.AcIdentSearchType,
            AddressType = q.AcAddressType,
            EDocumentType = q.AcEDocumentType,
            EPosting = q.AcEPosting,
            RefDocType = q.AcRefDocType,
            LinkDocField = q.AcLinkDocField
        };

        /// <summary>
        /// Works as an upsert. The mailbox must be positive and must exist, or an
        /// InvalidOperationException is thrown before anything is tracked. If no row matches
        /// param.AnQid, including 0, a new entity is created with insert audit fields. That entity
        /// is added before its fields are set, so an unknown subject can throw after Add has
        /// already happened.
        /// </summary>
        public TPaSetEExchange Save(ECommerceParam param, int userId)
        {
            if (param.MailboxQid <= 0)
                throw new InvalidOperationException("Mailbox is required.");

            if (!Context.Set<TMnMailbox>().Any(m => m.AnQid == param.MailboxQid))
                throw new InvalidOperationException($"Mailbox {param.MailboxQid} does not exist.");

            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == param.AnQid);

            if (entity == null)
            {
                entity = new TPaSetEExchange
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
                DbEntitySet.Add(entity);
            }

            // The subject is stored by its numeric key, not its text, and an unknown subject
            // throws.
            entity.AnSubjectQId   = ResolveSubjectQId(param.SubjectId);
            // Each string is trimmed and cut to its column width, and null becomes an empty
            // string. For example, DocType " ABCDE " is stored as "ABCD".
            entity.AcDocType      = Truncate(param.DocType, 4);
            entity.AnMailboxQid   = param.MailboxQid;
            entity.AnConvertQId   = param.ConvertQid;
            entity.AcIdentSearchType = Truncate(param.IdentSearchType, 1);
            entity.AcAddressType     = Truncate(param.AddressType, 1);
            entity.AcRefDocType      = Truncate(param.RefDocType, 3);
            entity.AcLinkDocField    = Truncate(param.LinkDocField, 1);
            entity.AcEDocumentType   = Truncate(param.EDocumentType, 3);
            entity.AcEPosting        = Truncate(param.EPosting, 20);
            entity.AcDirection       = Truncate(param.Direction, 1);
            entity.AnUserChg      = userId;
            entity.AdTimeChg      = DateTime.Now;

            return entity;
        }

        /// <summary>
        /// Trims first and then cuts to max characters. For example, ("  hello ", 3) gives "hel".
        /// </summary>
        private static string Truncate(string value, int max)
        {
            var trimmed = (value ?? "").Trim();
            return trimmed.Length <= max ? trimmed : trimmed.Substring(0, max);
        }

        /// <summary>
        /// FirstOrDefault on an int projection yields 0 when no row matches, so 0 is read as not
        /// found. A subject whose key really is 0 would also be rejected.
        /// </summary>
        private int ResolveSubjectQId(string subject)
        {
            var qid = Context.Set<THeSetSubj>()
                .Where(s => s.AcSubject == subject)
                .Select(s => s.AnQid)
                .FirstOrDefault();

            if (qid == 0)
                throw new InvalidOperationException($"Unknown subject '{subject}'.");

            return qid;
        }

        /// <summary>
        /// An id that matches no row is ignored. Otherwise the removal is only staged.
        /// </summary>
        public void Delete(int anQid)
        {
            var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            if (entity == null) return;
            DbEntitySet.Remove(entity);
        }

        public IEnumerable<LookupItemResponse> GetPoslDog()
        {
            var sql = Resources.SqlResourceHelper.GetResourceContent("ECommerce.GetPoslDog");
            return Helpers.SpCall.WithContext(Context).WithSql(sql)
                .Execute<AcKeyViewResult>()
                .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
        }

        /// <summary>
        /// Rows with an empty name are always dropped. Both sides are lowercased, so the match is a
        /// case-insensitive substring match: "post" matches "Main POST box". An empty search term
        /// returns every named row.
        /// </summary>
        public IQueryable<AnQidResult> GetMnMailBox(string searchTerm)
        {
            var sql = Resources.SqlResourceHelper.GetResourceContent("ECommerce.GetMnMailBox");
            var data = Helpers.SpCall.WithContext(Context).WithSql(sql)
                .Execute<AnQidResult>()
                .AsQueryable();

            return data.Where(x =>
                !string.IsNullOrEmpty(x.AcName) &&
                (string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower())));
        }

        public IEnumerable<LookupItemResponse> GetPAStoredProc()
        {
            var sql = Resources.SqlResourceHelper.GetResourceContent("ECommerce.GetPAStoredProc");
            return Helpers.SpCall.WithContext(Context).WithSql(sql)
                .Execute<AcKeyViewResult>()
                .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
        }

        /// <summary>
        /// A null or empty direction returns every converter. Each item pairs the qid with its
        /// execute id, sorted by execute id.
        /// </summary>
        public IEnumerable<LookupItemResponse> GetConvertLookup(string direction)
        {
            return Context.Set<TPaConvert>()
                .Where(c => string.IsNullOrEmpty(direction) || c.AcDirection == direction)
                .OrderBy(c => c.AcExecuteId)
                .AsEnumerable()
                .Select(c => new LookupItemResponse(c.AnQId, c.AcExecuteId))
                .ToList();
        }

        // ---------- THeSetSubj settings
        public THeSetSubj GetSubjectSettings(string subjectId)
            => Context.Set<THeSetSubj>().FirstOrDefault(s => s.AcSubject == subjectId);

        /// <summary>
        /// Throws for an unknown subject. Null arguments are stored as empty strings, and unlike
        /// Save, nothing is trimmed or truncated.
        /// </summary>
        public void SaveSubjectSettings(string subjectId, string ourItemName, string searchItemCode, string lnkDocFill, int userId)
        {
            var subject = Context.Set<THeSetSubj>().FirstOrDefault(s => s.AcSubject == subjectId);
            if (subject == null)
                throw new InvalidOperationException($"Unknown subject '{subjectId}'.");

            subject.AcOurItemName    = ourItemName    ?? string.Empty;
            subject.AcSearchItemCode = searchItemCode ?? string.Empty;
            subject.AcLnkDocFill     = lnkDocFill     ?? string.Empty;
            subject.AnUserChg = userId;
            subject.AdTimeChg = DateTime.Now;
        }
    }
}
