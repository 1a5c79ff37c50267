/*
 * Serves user lookups over a user view. GetUsers and GetAllUsers combine a prefix match with the
 * shared Filter extension on AcWorker and AcSubjectWorker. GetUserById and GetUser find a single
 * user. GetAllUsersWithTasks joins a capped set of active users with open approval tasks from the
 * injected calendar manager. IsDoubleCurr reads a configuration setting through a raw scalar
 * query.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class SysUserManager : BaseManager<VPaSysUsersSelect>, ISysUserManager
    {
        private readonly ITHrCalendarLeaderApprManager _tHrCalendarLeaderApprManager;

        public SysUserManager(PantheonDbContext context, ITHrCalendarLeaderApprManager tHrCalendarLeaderApprManager) : base(context)
        {
            _tHrCalendarLeaderApprManager = tHrCalendarLeaderApprManager;
        }

        /// <summary>
        /// Keeps users whose AcActive is "T". A non-empty search without "%" first narrows the set
        /// to AcWorker or AcSubjectWorker starting with it. A search containing "%" skips that
        /// prefix step and goes only to Filter.
        /// </summary>
        IQueryable<VPaSysUsersSelect> ISysUserManager.GetUsers(string search) =>
            DbEntitySet.Where(u => u.AcActive == "T"
                                && (!string.IsNullOrEmpty(search) && !search.Contains("%")
                                   ? u.AcWorker.StartsWith(search)
                                   || u.AcSubjectWorker.StartsWith(search) : true)).Filter(new List<string> { "AcWorker", "AcSubjectWorker" }, search);

        /// <summary>
        /// Applies the same search rules as GetUsers but keeps inactive users and sorts the result
        /// by AcUserId.
        /// </summary>
        IQueryable<VPaSysUsersSelect> ISysUserManager.GetAllUsers(string search) => DbEntitySet.Where(u => (!string.IsNullOrEmpty(search)
                                      && !search.Contains("%") ? u.AcWorker.StartsWith(search)
                                      || u.AcSubjectWorker.StartsWith(search) : true))
                                    .OrderBy(o => o.AcUserId).Filter(new List<string> { "AcWorker", "AcSubjectWorker" }, search);

        VPaSysUsersSelect ISysUserManager.GetUserById(int id)
        {
            // Returns null when no user has the id and throws if more than one row matches.
            return DbEntitySet.Where(u => u.AnUserId == id).SingleOrDefault();
        }

        public VPaSysUsersSelect GetUser(string userName) => DbEntitySet.Include(i => i.AnUser).SingleOrDefault(u => u.AcUserId == userName);

        public object GetAllUsersWithTasks(string searchTerm = "")
        {
            // Matches worker, surname or "name surname" without regard to case. An empty term
            // matches every active user, and at most 100 rows are loaded.
            var users = Context.VPaSysUsersSelect.Where(x => x.AcActive == "T"&&(string.IsNullOrEmpty(searchTerm) || x.AcWorker.ToLower().Contains(searchTerm.ToLower()) || (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower()) || x.AcSurname.ToLower().Contains(searchTerm.ToLower()))).Take(100).ToList();

            var openTasks = _tHrCalendarLeaderApprManager.GetOpenTasks(users.Select(x => x.AcWorker).ToList());

            // A user with no open task gets text ending in " | " with no date.
            return users.Select(x => new {id = x.AnUserId, text = x.AcWorker + " | "+ openTasks.FirstOrDefault(y => y.acWorker == x.AcWorker)?.adDateEnd?.ToString("dd.MM.yyyy")});
        }

        string ISysUserManager.IsDoubleCurr()
        {
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                string proc = "select dbo.fPA_IniReadString('C', 'Program', '', 'DoubleSignCurr', '0')";
                command.CommandText = proc;
                // Opens the connection only when it is not already open, so an open connection
                // held by the context is reused.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                var result = command.ExecuteScalar();
                if (string.IsNullOrEmpty(result.ToString()))
                {
                    return string.Empty;
                }
                return result.ToString();
            }
        }
    }
}
