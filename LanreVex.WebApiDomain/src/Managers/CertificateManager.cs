/*
 * Reads and edits certificate rows through the base manager's entity set. It finds the newest
 * certificate in group 100 that has not expired, builds keyword, paged and typeahead queries, and
 * moves the "T" default flag from one certificate to another. Edits and removals only change
 * tracked entities and reach the database when the context is saved.
 */
using System;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers;

/// <summary>
///   Manages related entity
/// </summary>
public class CertificateManager : BaseManager<TPaCertificates>, ICertificateManager
{
    private readonly PantheonDbContext _context;

    /// <summary>
    ///     Instantiate CertificateManager
    /// </summary>
    public CertificateManager(PantheonDbContext context) : base(context)
    {
        _context = context;
    }

    public TPaCertificates GetLastCertificateData(bool checkDefault = false)
    {
        if (checkDefault)
        {
            // Ordering by AnQid ascending and taking the last match gives the highest AnQid. If
            // valid default certificates 3 and 7 exist, this returns 7; if none qualifies, it
            // returns null.
            return DbEntitySet.OrderBy(x => x.AnQid).LastOrDefault(x => x.AcIsDefault == "T" && x.AdDateValidTo >= DateTime.Now && x.AnGroup == 100);
        }

        // Same pick without the default flag, so any certificate in group 100 that has not expired
        // qualifies.
        return DbEntitySet.OrderBy(x => x.AnQid).LastOrDefault(x => x.AdDateValidTo >= DateTime.Now && x.AnGroup == 100);
    }

    public IQueryable<TPaCertificates> GetCertificates(PagedRequest data)
    {
        // A null or empty Keywords leaves the predicate true. Otherwise the issuer name or the
        // serial number must start with it before the request's Filter and Sort are applied.
        var pagedResult = Get(out _, out _,
                x => !string.IsNullOrEmpty(data.Keywords) ? x.AcIssuerName.StartsWith(data.Keywords) || x.AcSerialNumber.StartsWith(data.Keywords) : true,
                null, null, null, null, null)
            .Filter(data)
            .Sort(data);

        return pagedResult;
    }

    public IQueryable<TPaCertificates> GetFilteredCertificated(string search)
    {
        // Serial numbers sort in descending order, so the typeahead cap keeps the highest ones.
        return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcSerialNumber.StartsWith(search) || x.AcIssuerName.StartsWith(search))
            .OrderByDescending(o => o.AcSerialNumber).Take(Helpers.TypeaheadHelper.MaxFilterTake);
    }

    public bool SetDefaultCertificate(int qId)
    {
        var entity = DbEntitySet.FirstOrDefault(x => x.AnQid == qId);
        // A qId of 0 is accepted without a matching row: every default is cleared and true is
        // returned. Any other unknown qId returns false and changes nothing.
        if (qId != 0 && entity == null)
        {
            return false;
        }

        // Other rows flagged "T" are reset to "F", so the chosen certificate ends up as the single
        // default.
        foreach (var item in DbEntitySet.Where(x => x.AnQid != qId && x.AcIsDefault == "T"))
        {
            item.AcIsDefault = "F";
        }

        if (entity != null)
        {
            entity.AcIsDefault = "T";
        }

        return true;
    }

    /// <summary>
    ///     Deletes a certificate
    /// </summary>
    /// <param name="qId"></param>
    /// <returns></returns>
    public bool Delete(int qId)
    {
        var entity = DbEntitySet.FirstOrDefault(x => x.AnQid == qId);
        if (entity == null)
        {
            return false;
        }

        DbEntitySet.Remove(entity);
        return true;
    }

    /// <summary>
    ///     Gets all certificates
    /// </summary>
    /// <returns></returns>
    public IQueryable<TPaCertificates> Get()
    {
        return DbEntitySet;
    }

    /// <summary>
    ///     Update certificate
    /// </summary>
    /// <param name="model"></param>
    /// <param name="userId"></param>
    public void Update(TPaCertificates model, int userId)
    {
        model.AdTimeChg = DateTime.UtcNow;
        model.AnUserChg = userId;

        DbEntitySet.Update(model);
    }
}
