/*
 * Reads and deletes job records through the database context inherited from BaseManager. The paged
 * listing combines optional keyword, status and department filters with a required non-empty name,
 * then applies the Sort and Paginate extensions. Neighbour lookup orders jobs by name, so stepping
 * moves alphabetically rather than by id.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using ThrJob = LanreVex.WebApiDomain.Models.ThrJob;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.v2;
public class ThrJobV2Manager : BaseManager<ThrJob>, IThrJobV2Manager
{
    public ThrJobV2Manager(PantheonDbContext context) : base(context)
    {
    }
    public IQueryable<ThrJob> GetAllJobs(JobPagedRequest pagedRequest)
    {
        // Keyword and department matches ignore case because both sides are lowered; an empty
        // Keywords, Status or Department skips that filter.
        return Context.ThrJob
            .Where(q =>
               (string.IsNullOrEmpty(pagedRequest.Keywords) || q.acDeptId.ToLower().Contains((pagedRequest.Keywords.ToLower())) || q.acName.ToLower().Contains((pagedRequest.Keywords.ToLower())) || q.acName2.ToLower().Contains((pagedRequest.Keywords.ToLower())) || q.acNameSuperior.ToLower().Contains((pagedRequest.Keywords.ToLower()))) &&
               (string.IsNullOrEmpty(pagedRequest.Status) || q.acActive == pagedRequest.Status) &&
               !string.IsNullOrEmpty(q.acName) &&
               (string.IsNullOrEmpty(pagedRequest.Department) || (q.acDeptId != null && q.acDeptId.ToLower() == pagedRequest.Department.ToLower()))
            )
            .Sort(pagedRequest)
            .Paginate(pagedRequest);
    }

    /// <summary>
    /// Returns null when id is unknown or no job lies beyond the current name. Jobs sharing the
    /// current name are skipped, since both comparisons are strict.
    /// </summary>
    public int? GetNeighbourJob(int id, bool isPrevious)
    {
        var currentJob = DbEntitySet.FirstOrDefault(j => j.anQId == id);
        if (currentJob == null)
        {
            return null;
        }

        IQueryable<ThrJob> query = DbEntitySet.AsQueryable();

        if (isPrevious)
        {
            query = query
                .Where(j => string.Compare(j.acName, currentJob.acName) < 0)
                .OrderByDescending(j => j.acName);
        }
        else
        {
            query = query
                .Where(j => string.Compare(j.acName, currentJob.acName) > 0)
                .OrderBy(j => j.acName);
        }

        return query.FirstOrDefault()?.anQId;
    }

    public ThrJob GetLastAddedJob()
    {
        // The highest anQId counts as last added; null when the table is empty.
        return DbEntitySet.OrderByDescending(j => j.anQId).FirstOrDefault();
    }

    public ThrJob GetByName(string name)
    {
        return DbEntitySet.FirstOrDefault(q => q.acName == name);
    }

    /// <summary>
    /// Removes only the first job with that name and saves at once; an unknown name does nothing.
    /// </summary>
    public void Delete(string name)
    {
        var job = DbEntitySet.FirstOrDefault(q => q.acName == name);
        if (job != null)
        {
            DbEntitySet.Remove(job);
            Context.SaveChanges();
        }
    }
}
