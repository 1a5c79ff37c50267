/*
 * Queries and edits certificates through the base manager's entity set: picks the newest valid
 * certificate, lists and searches certificates, switches the default flag, deletes and updates.
 * Write methods only change tracked entities and do not save, so the context must be committed
 * elsewhere.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class CertificateManager : BaseManager<TPaCertificates>, ICertificateManager
    {
        private readonly PantheonDbContext _context;
        public CertificateManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        public TPaCertificates GetLastCertificateData(bool checkDefault = false)
        {
            if (checkDefault)
            {
                // Returns the highest-AnQid certificate in group 100 that is still valid now,
                // limited to the default one when checkDefault is set; null if none.
                return DbEntitySet.OrderBy(x => x.AnQid).LastOrDefault(x => x.AcIsDefault == "T" && x.AdDateValidTo >= DateTime.Now && x.AnGroup == 100);
            }
            return DbEntitySet.OrderBy(x => x.AnQid).LastOrDefault(x => x.AdDateValidTo >= DateTime.Now && x.AnGroup == 100);
        }

        public IQueryable<TPaCertificates> GetCertificates(PagedRequest data)
        {
            // Keywords match issuer name or serial number by prefix; with no keywords every row
            // passes before the request's Filter and Sort are applied.
            return
                Get(out _, out _,
                    x =>
                        !string.IsNullOrEmpty(data.Keywords) ?
                        x.AcIssuerName.StartsWith(data.Keywords)
                        || x.AcSerialNumber.StartsWith(data.Keywords)
                        : true)
                .Filter(data)
                .Sort(data);
        }
        public IQueryable<TPaCertificates> GetFilteredCertificated(string search)
        {
            // Typeahead search: prefix match on serial or issuer, ordered by serial text
            // descending, capped at MaxFilterTake rows.
            return
                 DbEntitySet
                 .Where(x => string.IsNullOrEmpty(search) ||
                 (x.AcSerialNumber.StartsWith(search) ||
                 x.AcIssuerName.StartsWith(search)))
                 .OrderByDescending(o => o.AcSerialNumber)
                 .Take(TypeaheadHelper.MaxFilterTake);
        }

        /// <summary>
        /// qId 0 clears every default flag; an unknown nonzero id returns false with no changes;
        /// otherwise only the given certificate ends up flagged "T".
        /// </summary>
        public bool SetDefaultCertificate(int qId)
        {
            var defaultCert = DbEntitySet.FirstOrDefault(x => x.AnQid == qId);

            if (qId != 0 && defaultCert == null)
            {
                return false;
            }

            foreach (var cert in DbEntitySet.Where(x => x.AnQid != qId && x.AcIsDefault == "T"))
            {
                cert.AcIsDefault = "F";
            }

            if (defaultCert != null)
            {
                defaultCert.AcIsDefault = "T";
            }

            return true;
        }

        public bool Delete(int qId)
        {
            var certificate = DbEntitySet.FirstOrDefault(x => x.AnQid == qId);

            if (certificate == null)
            {
                return false;
            }

            DbEntitySet.Remove(certificate);
            return true;
        }

        public IQueryable<TPaCertificates> Get()
        {
            return DbEntitySet;
        }

        public void Update(TPaCertificates model, int userId)
        {
            // Stamps the change time in UTC and the user before marking the whole entity modified.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            DbEntitySet.Update(model);
        }
    }
}
