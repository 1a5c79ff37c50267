/*
 * Reads and replaces leader assignments: rows linking a worker to a leader worker for a job id.
 * Queries return a worker's rows, rows for a worker and one job, or only rows for jobs the job
 * manager reports as active. The active filters load leader rows into memory and match them
 * against each job. UpdateLeaders replaces the leaders of the worker's last active job and saves.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers;

public class ThrPrsnWorkerGroupManager(PantheonDbContext context, IThrPrsnJobManager thrPrsnJobManager) : BaseManager<ThrPrsnWorkerGroup>(context), IThrPrsnWorkerGroupManager
{
    private readonly IThrPrsnJobManager _thrPrsnJobManager = thrPrsnJobManager;

    public IQueryable<ThrPrsnWorkerGroup> GetLeadersFromLastActiveJob(string worker)
    {
        // The SQL is read by name from resource content and run with the worker bound as the
        // Worker parameter.
        var sql = SqlResourceHelper.GetResourceContent("TimeAttendance.GetLeadersFromLastActiveJob");
        var leaders = SpCall.WithContext(Context).WithSql(sql).WithParameter("Worker", worker).ExecuteScript<ThrPrsnWorkerGroup>();
        return leaders;
    }

    public List<ThrPrsnWorkerGroup> GetLeaders(string worker)
    {
        var leaders = new List<ThrPrsnWorkerGroup>();
        return DbEntitySet.Where(q => q.acWorker == worker).ToList();
    }

    public List<ThrPrsnWorkerGroup> GetLeadersByWorkerAndJob(string worker, int jobId)
    {
        return DbEntitySet.Where(q => q.acWorker == worker && q.anId == jobId).ToList();
    }
    public List<ThrPrsnWorkerGroup> GetActiveLeaders(string worker)
    {
        var activeLeaders = new List<ThrPrsnWorkerGroup>();
        var leaders = DbEntitySet.Where(q => q.acWorker == worker).ToList();
        // Leader rows are collected once for each active job whose anId matches, so rows for
        // inactive jobs are dropped.
        foreach (var activeJob in _thrPrsnJobManager.GetActiveJobs(worker))
        {
            var activeLeader = leaders.Where(q => q.anId == activeJob.anId).ToList();
            activeLeaders.AddRange(activeLeader);
        }

        return activeLeaders;
    }
    public IEnumerable<ThrPrsnWorkerGroup> GetAllActiveLeaders()
    {
        var allActiveLeaders = new List<ThrPrsnWorkerGroup>();
        var leaders = DbEntitySet.ToList();
        foreach (var activeJob in _thrPrsnJobManager.GetAllActiveJobs())
        {
            // Both job id and worker must match, because this list holds the leader rows of all
            // workers.
            var activeLeaders = leaders.Where(q => q.anId == activeJob.anId && q.acWorker == activeJob.acWorker);
            allActiveLeaders.AddRange(activeLeaders);
        }

        return allActiveLeaders;
    }

    List<ThrPrsnWorkerGroup> IThrPrsnWorkerGroupManager.UpdateLeaders(string worker, List<string> newLeaders, int UserId)
    {
        // Without an active job there is nothing to attach leaders to, so null is returned and
        // nothing changes.
        var lastActiveJob = _thrPrsnJobManager.GetPersonLastActiveJob(worker);
        if (lastActiveJob == null)
            return null;
        var currentLeaders = GetLeadersByWorkerAndJob(worker, lastActiveJob.anId);

        var jobId = lastActiveJob.anId;
        // Usuń stare rekordy
        DbEntitySet.RemoveRange(currentLeaders);

        // Wstaw nowe rekordy dla nowych liderów
        foreach (var newLeader in newLeaders)
        {
            // Each leader becomes one LEADER row for the last active job. Duplicates in newLeaders
            // are not filtered here.
            var group = new ThrPrsnWorkerGroup();
            group.acWorkerDest = newLeader;
            group.acWorker = worker;
            group.acWorkerGroup = "LEADER";
            group.anUserIns = UserId;
            group.anUserChg = UserId;
            group.adTimeIns = System.DateTime.Now;
            group.adTimeChg = System.DateTime.Now;
            group.anId = jobId;

            DbEntitySet.Add(group);
        }
        // The removals and inserts are saved together, and then the rows are read back from the
        // database for the return value.
        _ = Context.SaveChanges();

        return GetLeadersByWorkerAndJob(worker, lastActiveJob.anId);
    }

    public object GetLeadersObject(string worker) => DbEntitySet.Where(q => q.acWorker == worker).Select(x => new { Worker = x.acWorker, LeaderWorker = x.acWorkerDest }).ToList();
}
