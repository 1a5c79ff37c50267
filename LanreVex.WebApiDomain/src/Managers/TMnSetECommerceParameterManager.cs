/*
 * Serves lookup lists and stored settings for e-commerce parameters. The three lookup methods load
 * a named SQL text from resources and run it on the shared context through SpCall. Two of them map
 * AcKey/AcKeyView rows to LookupItemResponse items, and the mailbox lookup filters AnQidResult
 * rows by name. The remaining methods read, upsert and remove TMnSetECommerceParameters rows. Save
 * and Delete only stage changes in the context, so a SaveChanges on that context must follow for
 * them to reach the database.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{

    public class TMnSetECommerceParameterManager : BaseManager<TMnSetECommerceParameters>, ITMnSetECommerceParameterManager
    {
        public TMnSetECommerceParameterManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Get list of PoslDog lookup items
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LookupItemResponse> GetPoslDog()
        {
            var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetPoslDog");
            // The resource name is the only difference from GetPAStoredProc; both expect result
            // columns that match AcKeyViewResult.
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<AcKeyViewResult>()
                .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
            return result;
        }

        /// <summary>
        /// Get mailboxes filtered by name
        /// </summary>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        public IQueryable<AnQidResult> GetMnMailBox(string searchTerm)
        {
            var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetMnMailBox");
            // Rows with an empty or null AcName are always dropped. With an empty searchTerm every
            // named mailbox is kept; otherwise a case-insensitive substring match applies, so
            // "sales" keeps "Sales Inbox".
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<AnQidResult>().AsQueryable()
                .Where(x => !string.IsNullOrEmpty(x.AcName) &&
                    (string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower())));
            
            return result;
        }

        /// <summary>
        /// Get list of PA stored procedure names
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LookupItemResponse> GetPAStoredProc()
        {
            var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetPAStoredProc");
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<AcKeyViewResult>()
                .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));
            return result;
        }


        /// <summary>
        /// Get parameters
        /// </summary>
        /// <param name="subjectId"></param>
        /// <returns></returns>
        public IEnumerable<ECommerceParam> Get(string subjectId)
        {
            // ToList runs the query here, so the caller gets a finished list of every parameter
            // stored under this subject.
            return DbEntitySet.Where(q => q.AcSubject == subjectId).ToResponseQuery().ToList();
        }

        /// <summary>
        /// Get specific parameter
        /// </summary>
        /// <param name="subjectId"></param>
        /// <param name="docType"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ECommerceParam? Get(string subjectId, string docType, string type)
        {
            // Subject, document type and type together pick one parameter. If none match, null is
            // returned; if several match, only the first row the database returns is used.
            return DbEntitySet.Where(q => q.AcSubject == subjectId && q.AcDocType == docType && q.AcType == type).ToResponseQuery()
                .FirstOrDefault();
        }

        /// <summary>
        /// Save parameters
        /// </summary>
        /// <param name="param"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public TMnSetECommerceParameters Save(ECommerceParam param, int userId)
        {
            // Save works as an upsert keyed on param.AnQid: an existing row is overwritten in
            // place, otherwise a new row gets insert stamps for userId. Insert fields are set only
            // on creation, while the change fields below are refreshed on every save.
            var result = DbEntitySet.FirstOrDefault(q => q.AnQid == param.AnQid);
            if (result == null)
            {
                result = new TMnSetECommerceParameters()
                {
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }

            result.AcSubject = param.SubjectId;
            result.AnMailboxQid = param.MailboxQid;
            result.AcDocType = param.DocType;
            result.AcType = param.Type;
            result.AcData = param.Data;
            result.AnUserChg = userId;
            result.AdTimeChg = DateTime.Now;

            // A freshly created entity still has AnQid 0, so it is added. This also happens when
            // param.AnQid points at a row that does not exist: for example, a missing AnQid 57
            // yields a new row rather than an error.
            if(result.AnQid != 0)
            {
                DbEntitySet.Update(result);
            } else
            {
                DbEntitySet.Add(result);
            }
            
            return result;
        }

        /// <summary>
        /// Delete parameter
        /// </summary>
        /// <param name="anQid"></param>
        public void Delete(int anQid)
        {
           // A missing id is a silent no-op; otherwise the row is only marked for removal in the
           // context.
           var result = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);
            if (result == null)
            {
                return;
            }
            DbEntitySet.Remove(result);
        }
    }
}
