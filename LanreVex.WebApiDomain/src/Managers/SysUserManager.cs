/*
 * Reads system user rows from the VPaSysUsersSelect view through Entity Framework. It offers
 * searches for active users or for users with a matching VHrPrsnAutho row, lookups by id, login
 * name or worker code, and two raw SQL reads. Search methods return unexecuted IQueryable objects,
 * so the query runs only when the caller enumerates it.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class SysUserManager : BaseManager<VPaSysUsersSelect>, ISysUserManager
    {
        public SysUserManager(PantheonDbContext context)
           : base(context)
        { }

        IQueryable<VPaSysUsersSelect> ISysUserManager.GetUsers(string search)
        {

            // A search without "%" adds a prefix match on AcWorker or AcSubjectWorker, so "AB"
            // matches "AB12". An empty search, or one containing "%", skips that condition and
            // leaves matching to Filter.
            return DbEntitySet.Where(u => u.AcActive == "T" &&
                                                ((!string.IsNullOrEmpty(search) && !search.Contains("%")) ? u.AcWorker.StartsWith(search) || u.AcSubjectWorker.StartsWith(search) : true)).Filter(new List<string>() { "AcWorker", "AcSubjectWorker" }, search); ;
        }

        IQueryable<VPaSysUsersSelect> ISysUserManager.GetAllUsers(string search)
        {
            // The inner join keeps only users with at least one VHrPrsnAutho row for the same
            // AcWorker. A worker with two such rows appears twice. Unlike GetUsers, inactive users
            // are included.
            return

                    DbEntitySet.Where(u => ((!string.IsNullOrEmpty(search) && !search.Contains("%")) ? u.AcWorker.StartsWith(search) || u.AcSubjectWorker.StartsWith(search) : true)).
                    Join(Context.VHrPrsnAutho, s => s.AcWorker, a => a.AcWorker, (s, a) => s).
                    OrderBy(o => o.AcUserId).
                    Filter(new List<string>() { "AcWorker", "AcSubjectWorker" }, search);
        }

        VPaSysUsersSelect ISysUserManager.GetUserById(int id)
        {
            {
                // SingleOrDefault returns null when no id matches and throws when several rows do.
                return DbEntitySet.Where(u => u.AnUserId == id).SingleOrDefault();
            }
        }

        public VPaSysUsersSelect GetUser(string userName)
        {
            // Eagerly loads the contact and user navigations and applies the same single-row rule
            // to the login name.
            return DbEntitySet.Include(c => c.THeSetSubjContactNavigation).Include(i => i.AnUser).Where(u => u.AcUserId == userName).SingleOrDefault();
        }

        public VPaSysUsersSelect GetUserByWorker(string worker)
        {
            return DbEntitySet.Include(c => c.THeSetSubjContactNavigation).Include(i => i.AnUser).Where(u => u.AcWorker == worker).SingleOrDefault();
        }

        public IQueryable<VPaSysUsersSelect> Get()
        {
            return Context.Set<VPaSysUsersSelect>();
        }

        public IQueryable<VPaSysUsersSelect> GetAllUsersWithTasks(string searchTerm = "")
        {
            // Matching ignores case and covers the worker code, "name surname" and the surname
            // alone. For example, "ann sm" matches Ann Smith. Take(100) has no OrderBy, so which
            // 100 rows come back is not fixed.
            return Context
                    .VPaSysUsersSelect
                    .Where(x => x.AcActive == "T" && 
                                (
                                    string.IsNullOrEmpty(searchTerm)
                                    || x.AcWorker.ToLower().Contains(searchTerm.ToLower())
                                    || (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower())
                                    || (x.AcSurname.ToLower()).Contains(searchTerm.ToLower())
                                )
                    )
                    .Take(100);
        }

        string ISysUserManager.IsDoubleCurr()
        {
            using (var dbCommand = Context.Database.GetDbConnection().CreateCommand())
            {
                dbCommand.CommandText = "select dbo.fPA_IniReadString('C', 'Program', '', 'DoubleSignCurr', '0')";
                // Opens the shared context connection only if it is not already open.
                if (dbCommand.Connection.State != System.Data.ConnectionState.Open)
                {
                    dbCommand.Connection.Open();
                }

                var data = dbCommand.ExecuteScalar();
                // An empty scalar result becomes string.Empty; otherwise its text is returned as
                // is.
                if (String.IsNullOrEmpty(data.ToString()))
                {
                    return string.Empty;
                }
                else
                {
                    return data.ToString();
                }
            }
        }

        public DateTime? GetPasswordUpdateDate(string name)
        {
            // The login name is passed as the @name parameter. The method returns null when no
            // login row matches.
            string sql = "select updatedate from master.dbo.syslogins where name = @name";
            return SpCall.WithContext(Context).WithParameter("@name", name).WithSql(sql).Execute<SysLoginUpdateDate>().FirstOrDefault()?.UpdateDate; ;
        }
    }
}
