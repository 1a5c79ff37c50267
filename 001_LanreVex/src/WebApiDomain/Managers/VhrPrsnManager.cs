/*
 * Reads worker records from the VhrPrsn set of the database context and shapes them into lookup
 * lists, filter dropdown entries and paged results. The lookup methods filter by a
 * case-insensitive text match, sort by the display text and keep the first 100 rows. The
 * leader-scoped variants run the "Employees.GetFromLeader" SQL resource with worker and userId
 * parameters and then filter its rows. GetFilterDropdownData uses its flags to choose between that
 * leader query, a single-worker query and the full list. GetAll combines the request's filters,
 * counts the matches and returns one page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Builds on GDPRManager&lt;VhrPrsn&gt;, which supplies the Context, DbEntitySet and Get
    /// members used below.
    /// </summary>
    public class VhrPrsnManager : GDPRManager<VhrPrsn>, IvhrPrsnManager
    {
        public VhrPrsnManager(PantheonDbContext context)
            : base(context)
        {
        }

        public VhrPrsn GetById(string id)
        {
           // Matches acWorker exactly, discards both out values from Get, and yields null when no
           // record matches.
           return Get(out _, out _, w => w.acWorker == id).FirstOrDefault();
        }


        public object GetWorkersLookupItems(string searchTerm = "", bool getActiveWorkersOnly = false, bool isMobile = false)
        {
            // Both sides are lowercased, so the match ignores case; name and surname are joined as
            // "name surname", so a search such as "ana hor" can match across the two fields. A
            // null or empty searchTerm keeps every row.
            var data = Context.VhrPrsn.Where(x => string.IsNullOrEmpty(searchTerm) || x.acWorker.ToLower().Contains(searchTerm.ToLower()) ||
                                                  (x.acName.ToLower() + " " + x.acSurname.ToLower()).Contains(searchTerm.ToLower()) ||
                                                  x.acJob.ToLower().Contains(searchTerm.ToLower()) || x.acDept.ToLower().Contains(searchTerm.ToLower())).AsQueryable();
            if (getActiveWorkersOnly) 
            {
                // Only rows whose acActive equals "T" remain.
                data = data.Where(x => x.acActive == "T").AsQueryable();
            }

            if (isMobile)
            {
                // Mobile text leaves out the code, e.g. surname Horvat, name Ana, job Clerk, dept
                // Sales gives "Horvat Ana | Clerk | Sales"; empty fields become blanks. Sorting
                // happens before Take(100), so the list holds the first 100 rows in alphabetical
                // order.
                return data.Select(x => new
                {
                    Key = x.acWorker,
                    Value = $"{(string.IsNullOrEmpty(x.acSurname) ? "" : x.acSurname) + " " + (string.IsNullOrEmpty(x.acName) ? "" : x.acName)} | " +
                    $"{(string.IsNullOrEmpty(x.acJob) ? "" : x.acJob)} | {(string.IsNullOrEmpty(x.acDept) ? "" : x.acDept)}"
                }).OrderBy(x => x.Value).Take(100).ToList();
            }

            // The code leads the text, e.g. "W1 | Horvat | Ana | Clerk | Sales", so this ordering
            // is effectively by worker code.
            return data.Select(x => new
            {
                Key = x.acWorker,
                Value = string.Format("{0} | {1} | {2} | {3} | {4}", x.acWorker, string.IsNullOrEmpty(x.acSurname) ? "" : x.acSurname, string.IsNullOrEmpty(x.acName) ? "" : x.acName,
                string.IsNullOrEmpty(x.acJob) ? "" : x.acJob, string.IsNullOrEmpty(x.acDept) ? "" : x.acDept)
            }).OrderBy(x => x.Value).Take(100).ToList();
        }

        public IEnumerable<LookupItemResponse> GetAllWorkers(string searchTerm = "")
        {
            // Unlike the lookup above, name and surname are matched separately, and inactive
            // workers are always excluded; the designation reads "Surname Name".
            return Context.VhrPrsn.Where(x => (string.IsNullOrEmpty(searchTerm) || x.acWorker.ToLower().Contains(searchTerm.ToLower()) ||
                                               x.acName.ToLower().Contains(searchTerm.ToLower()) ||
                                               x.acSurname.ToLower().Contains(searchTerm.ToLower())) && x.acActive == "T")
                                               .Select(x => new LookupItemResponse
                                               {
                                                   Key = x.acWorker,
                                                   Designation = $"{x.acSurname} {x.acName}"
                                               })
                                               .OrderBy(x => x.Designation).Take(100).ToList();
        }

        public object GetLeaderWorkersLookupItems(string worker, int userId, string searchTerm = "")
        {
            var sql = SqlResourceHelper.GetResourceContent("Employees.GetFromLeader");
            // Uses a prefix match (StartsWith) rather than a substring match, and treats a null
            // name or surname as empty before the two are joined.
            var workers = SpCall.WithContext(Context).WithSql(sql).WithParameter("worker", worker).WithParameter("userId", userId).ExecuteScript<VhrPrsn>()
                                .Where(x => string.IsNullOrEmpty(searchTerm) || x.acWorker.ToLower().StartsWith(searchTerm.ToLower()) ||
                                            ((x.acName ?? "").ToLower() + " " + (x.acSurname ?? "").ToLower()).StartsWith(searchTerm.ToLower()));
            return workers.Select(x => new
            {
                Key = x.acWorker,
                Value = string.Format("{0} | {1} | {2} | {3} | {4}", x.acWorker, string.IsNullOrEmpty(x.acSurname) ? "" : x.acSurname, string.IsNullOrEmpty(x.acName) ? "" : x.acName,
                string.IsNullOrEmpty(x.acJob) ? "" : x.acJob, string.IsNullOrEmpty(x.acDept) ? "" : x.acDept)
            }).OrderBy(x => x.Value).Take(100).ToList();
        }

        public List<EmployeeFilterData> GetFilterDropdownData(string worker = null, int? userId = null, bool personOnlyLeader = false, bool hasOwnDataPermission = false, bool setAvatar = false)
        {
            // The leader query runs only when a worker is given and both flags are true; a worker
            // with own-data permission who is not leader-only gets just their own record, and
            // every other case returns all workers.
            if (!string.IsNullOrEmpty(worker) && hasOwnDataPermission && personOnlyLeader)
            {
                // WorkerName falls back to the code when both name parts are empty; picture and
                // avatar are filled only when setAvatar is true, otherwise they are empty strings.
                return SpCall.WithContext(Context).WithSql(SqlResourceHelper.GetResourceContent("Employees.GetFromLeader")).WithParameter("worker", worker).WithParameter("userId", userId)
                        .ExecuteScript<VhrPrsn>().Select(x => new EmployeeFilterData
                        {
                            WorkerName = string.IsNullOrEmpty(x.acName) && string.IsNullOrEmpty(x.acSurname) ? x.acWorker : string.Format("{0} {1}", x.acName, x.acSurname),
                            WorkerCode = x.acWorker,
                            ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.acPicture) : string.Empty,
                            Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.acWorker, x.acName, x.acSurname) : string.Empty,
                            Active = x.acActive
                        }).OrderBy(x => x.WorkerName).ToList();
            }

            if (!string.IsNullOrEmpty(worker) && hasOwnDataPermission)
            {
                return GetFilteredWorkers(worker, setAvatar);
            }

            return GetFilteredWorkers(null, setAvatar);
        }

        public PagedResult<VhrPrsn> GetAll(EmployeePagedRequest data)
        {
            var workersFromStatuses = new List<string>();
            // When a status list is given, only workers with one of those statuses pass; if no
            // worker matches, the list stays empty and the filter below rejects everyone, while a
            // null or empty status list applies no status filter at all.
            if (data.EmploymentStatuses != null && data.EmploymentStatuses.Count() > 0)
                workersFromStatuses = Context.ThrPrsnStatus.Where(x => data.EmploymentStatuses.Contains(x.acStatus))
                                 .Select(x => x.acWorker).ToList();

            // Keywords are matched with Contains and no lowercasing. For places, departments and
            // working statuses, a null list applies no filter, but an empty non-null list rejects
            // every row. TotalItems counts these rows before Filter, Sort and Paginate run.
            var finalResult = DbEntitySet.Where(x =>
             x.acWorker != null && x.acWorker != "" &&
             (string.IsNullOrEmpty(data.Keywords) || x.acWorker.Contains(data.Keywords) || x.acRegNo.Contains(data.Keywords)
             || x.acSurname.Contains(data.Keywords) || x.acName.Contains(data.Keywords) || x.acStreet.Contains(data.Keywords)
             || x.acTaxId.Contains(data.Keywords) || x.acDept.Contains(data.Keywords) || x.acJob.Contains(data.Keywords) || x.acPost.Contains(data.Keywords)) &&
             (data.EmploymentStatuses == null || data.EmploymentStatuses.Count() == 0 || workersFromStatuses.Contains(x.acWorker)) &&
             (data.WorkingPlaces == null || data.WorkingPlaces.Contains(x.acJob)) &&
             (data.Departments == null || data.Departments.Contains(x.acDept)) &&
             (data.WorkingStatuses == null || data.WorkingStatuses.Contains(x.acActive)));
            
            // Get page of results
            var result = new PagedResult<VhrPrsn>
            {
                TotalItems = finalResult.Count(),
                Items = finalResult.Filter(data).Sort(data).Paginate(data)
            };

            return result;
        }

        public IEnumerable<VhrPrsn> GetWorkersForEvaluation()
        {
            // Keeps only rows with a non-empty code and acActive equal to "T"; the query is
            // returned without a ToList call.
            return DbEntitySet.Where(x => x.acWorker != null && x.acWorker != "" && x.acActive == "T");
        }

        public List<VhrPrsn> AbsenceControlForWorkers(List<string> workers)
        {
            // Codes in the list that are missing or inactive are simply absent from the result,
            // and duplicate codes add no extra rows.
            return DbEntitySet.Where(x => workers.Contains(x.acWorker) && x.acActive == "T").ToList();
        }

        private List<EmployeeFilterData> GetFilteredWorkers(string worker, bool setAvatar = false)
        {
            // Compares codes as a case-insensitive exact match; a null or empty worker returns
            // every worker. The projection matches the leader branch of GetFilterDropdownData.
            return Context.VhrPrsn.Where(x => string.IsNullOrEmpty(worker) || x.acWorker.ToLower() == worker.ToLower())
                    .Select(x => new EmployeeFilterData
                    {
                        WorkerName = string.IsNullOrEmpty(x.acName) && string.IsNullOrEmpty(x.acSurname) ? x.acWorker : string.Format("{0} {1}", x.acName, x.acSurname),
                        WorkerCode = x.acWorker,
                        ProfilePicture = setAvatar ? ImageHelper.GetOptimalSizeImage(x.acPicture) : string.Empty,
                        Avatar = setAvatar ? ImageHelper.GetWorkerLetterAvatar(x.acWorker, x.acName, x.acSurname) : string.Empty,
                        Active = x.acActive
                    }).OrderBy(x => x.WorkerName).ToList();
        }
    }
}
