/*
 * Reads and updates certificate rows through the inherited DbEntitySet and Get helpers: it finds
 * the newest still-valid group-100 certificate, runs paged or typeahead searches on issuer name
 * and serial number, and moves the default flag to one row. SetDefaultCertificate only changes the
 * loaded entities and does not save them here.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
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
            // "Last" means the matching row with the highest AnQid. Validity is
            // compared against local DateTime.Now.
            if (checkDefault) return DbEntitySet.OrderByDescending(o => o.AnQid).FirstOrDefault(x => (x.AcIsDefault == "T" && x.AdDateValidTo >= DateTime.Now && x.AnGroup == 100));
            return DbEntitySet.OrderByDescending(o => o.AnQid).FirstOrDefault(x => (x.AdDateValidTo >= DateTime.Now && x.AnGroup == 100));
        }

        public PagedResult<TPaCertificates> GetCertificates(PagedRequest data)
        {
            // An empty or null keyword lets every row through; otherwise a row matches when its
            // issuer name or its serial number starts with the keyword.
            Expression<Func<TPaCertificates, bool>> filter = x =>
                string.IsNullOrEmpty(data.Keywords)
                    ? (true)
                    : (x.AcIssuerName.StartsWith(data.Keywords) || x.AcSerialNumber.StartsWith(data.Keywords));

            var items = Get(out var totalCount, out var totalDisplay, filter)
                .Filter(data)
                .Sort(data);

            return new PagedResult<TPaCertificates>
            {
                TotalItems = items.Count(),
                Items = items.Paginate(data, data.TakeAll)
            };
        }

        public IQueryable<TPaCertificates> GetFilteredCertificated(string search)
        {
            // An empty search lists every row, newest serial number first, capped at
            // TypeaheadHelper.MaxFilterTake rows.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(search) || (x.AcSerialNumber.StartsWith(search) || x.AcIssuerName.StartsWith(search)))
                .OrderByDescending(o => o.AcSerialNumber).Take(TypeaheadHelper.MaxFilterTake);
        }

        public bool SetDefaultCertificate(int qId)
        {
            var cert = DbEntitySet.FirstOrDefault(x => x.AnQid == qId);
            // An id of 0 with no matching row still succeeds: every row is set to "F" and no
            // default remains. An unknown nonzero id returns false and changes nothing.
            if (qId != 0 && cert == null) return false;

            // Resetting all other rows to "F" leaves the chosen row as the only "T".
            foreach (var item in DbEntitySet.Where(x => x.AnQid != qId)) item.AcIsDefault = "F";

            if (cert != null) cert.AcIsDefault = "T";
            return true;

        }

    }
}
