/*
 * Answers worker lookups from two sources: the VHrPrsnAutho entity set and the table function
 * FHrPrsnTrvlAutho, which takes a document type. Most methods return deferred queries that callers
 * can still extend. The search methods lower-case both sides and match the worker code, name, job
 * or department. Leader-scoped lists come from SQL scripts loaded by resource name and run through
 * SpCall with the worker, the userId or the current time as parameters. GetFilterDropdownData
 * picks one of these sources from its flags and maps each row to EmployeeFilterData. GetAll
 * combines keyword, status, job, department and activity filters before applying the Filter and
 * Sort extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELTATIX.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.FilterDropdownData;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Context and DbEntitySet come from the GDPRManager base, and DbEntitySet here yields
    /// VHrPrsnAutho rows.
    /// </summary>
    public class VhrPrsnManager : GDPRManager<VHrPrsnAutho>, IvhrPrsnManager
    {
        public VhrPrsnManager(PantheonDbContext context) : base(context)
        {
        }
        
         /// <summary>
         /// Goes through the base Get with a worker-code predicate and discards both out values,
         /// returning the first match or null; GetByWorker below queries DbEntitySet directly
         /// instead.
         /// </summary>
         public VHrPrsnAutho GetById(string id)
        {
            return Get(out _, out _, w => w.AcWorker == id).FirstOrDefault();
        }

        public VHrPrsnAutho GetByWorker(string Worker)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcWorker == Worker);
        }

        /// <summary>
        /// Returns null when no row has this AnUserId; if several rows share it, no order is
        /// applied, so which one comes back is not fixed.
        /// </summary>
        public VHrPrsnAutho GetByUserId(int userId)
        {
            return DbEntitySet.FirstOrDefault(x => x.AnUserId == userId);
        }

        /// <summary>
        /// The document type is passed to the table function, which decides the rows before the
        /// worker filter is added; null when nothing matches.
        /// </summary>
        public VHrPrsnTrvlAutho GetByIdAndDocTypeTrvl(string id, string acDocType)
        {
            return Context.FHrPrsnTrvlAutho(acDocType).Where(x => x.AcWorker == id).FirstOrDefault();
        }

        /// <summary>
        /// Passes an empty document type, so this returns the same rows as GetTrvlAllWorkers with
        /// an empty string.
        /// </summary>
        public IQueryable<VHrPrsnTrvlAutho> GetTrvlAutho()
        {
            return Context.FHrPrsnTrvlAutho(string.Empty);
        }

        /// <summary>
        /// Inner-joins the worker's travel row to their job rows on worker code, so a worker with
        /// no job row yields null, and with several job rows only the first unordered pair is kept.
        /// In the projection j is the travel row and p the job row; AcName "A" and AcSurname "B"
        /// give WorkerFullName "A B".
        /// </summary>
        public TravelOrder GetTrvlAuthoWithJob(string worker)
        {
            return Context.FHrPrsnTrvlAutho(string.Empty)
                .Where(x => x.AcWorker == worker)
                .Join(Context.ThrPrsnJob.Where(j => j.acWorker == worker), 
                    j => j.AcWorker, p => p.acWorker, (j, p) => new TravelOrder
                    {
                        Worker = j.AcWorker,
                        WorkerFullName = j.AcName + " " + j.AcSurname,
                        Dept = j.AcDept,
                        JobId = p.anQId,
                        Job = p.acJob
                    })
                .FirstOrDefault();
        }

        /// <summary>
        /// A null or empty searchTerm keeps every row. Otherwise a row matches when the lower-cased
        /// term occurs in the code, in "name surname", in the job or in the department; because of
        /// the joined name, "a b" matches a name ending in "a" and a surname starting with "b".
        /// </summary>
        public IQueryable<VHrPrsnAutho> GetWorkersLookupItems(string searchTerm = "", bool getActiveWorkersOnly = false)
        {
             var result =  Context.VHrPrsnAutho.Where(x => 
                    string.IsNullOrEmpty(searchTerm)||
                    x.AcWorker.ToLower().Contains(searchTerm.ToLower()) ||
                    (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower())
                     || x.AcJob.ToLower().Contains(searchTerm.ToLower())
                     || x.AcDept.ToLower().Contains(searchTerm.ToLower())).AsQueryable();
            // The activity filter is added on top of the search so both must hold; the result is
            // ordered by surname and has no row limit.
            if (getActiveWorkersOnly)
            {
                result = result.Where(x => x.AcActive == "T").AsQueryable();
            }
            return result.OrderBy(x => x.AcSurname);
        }

        /// <summary>
        /// Uses the same search as GetWorkersLookupItems but over the travel function for docType,
        /// and keeps only the first 100 rows after ordering by surname.
        /// </summary>
        public IQueryable<VHrPrsnTrvlAutho> GetTrvlWorkersLookupItems(string docType, string searchTerm = "", bool getActiveWorkersOnly = false)
        {
            var result = Context.FHrPrsnTrvlAutho(docType).Where(x => 
                    string.IsNullOrEmpty(searchTerm) ||
                    x.AcWorker.ToLower().Contains(searchTerm.ToLower()) ||
                    (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).Contains(searchTerm.ToLower())
                     || x.AcJob.ToLower().Contains(searchTerm.ToLower())
                     || x.AcDept.ToLower().Contains(searchTerm.ToLower()));
            if (getActiveWorkersOnly)
            {
                result = result.Where(x => x.AcActive == "T");
            }
            return result.OrderBy(x => x.AcSurname).Take(100);
        }
        
        /// <summary>
        /// Always restricted to AcActive "T". Name and surname are matched separately, so a term
        /// spanning both, such as "a b", does not match here, unlike the lookups above; rows are
        /// ordered by surname then name and capped at 100.
        /// </summary>
        public IQueryable<VHrPrsnAutho> GetAllWorkers(string searchTerm = "")
        {
            return Context.VHrPrsnAutho
                .Where(x => (string.IsNullOrEmpty(searchTerm) ||
                             x.AcWorker.ToLower().Contains(searchTerm.ToLower()) ||
                             x.AcName.ToLower().Contains(searchTerm.ToLower()) ||
                             x.AcSurname.ToLower().Contains(searchTerm.ToLower()))
                             && x.AcActive == "T")
                .OrderBy(x => x.AcSurname).ThenBy(x => x.AcName)
                .Take(100);
        }
        
        /// <summary>
        /// Runs the Employees.GetFromLeader script with worker and userId, then matches by prefix
        /// rather than substring: the term "no" matches code "NO12" or a name starting with "no",
        /// but not "ANO".
        /// </summary>
        public IQueryable<VHrPrsnAutho> GetLeaderWorkersLookupItems(string worker, int userId, string searchTerm = "")
        {
            var query = SqlResourceHelper.GetResourceContent("Employees.GetFromLeader");
            var result = SpCall.WithContext(Context)
                .WithSql(query)
                .WithParameter(nameof(worker), worker)
                .WithParameter(nameof(userId), userId)
                .ExecuteScript<VHrPrsnAutho>();

            return result.Where(x =>  string.IsNullOrEmpty(searchTerm) ||
                                      x.AcWorker.ToLower().StartsWith(searchTerm.ToLower()) ||
                                      (x.AcName.ToLower() + " " + x.AcSurname.ToLower()).StartsWith(searchTerm.ToLower())).OrderBy(x => x.AcSurname);
        }


        /// <summary>
        /// Returns null rather than an empty list when GetWorkersForLeader returns null, so callers
        /// must check for it.
        /// </summary>
        public List<string> GetLeaderWorkersCodes(string worker)
        {
            var employees = GetWorkersForLeader(worker);

            return employees == null? null: employees.Select(x => x.AcWorker).ToList();
        }

        /// <summary>
        /// The branches are tested in order, and every branch but the last needs a non-empty
        /// worker. The non-short-circuit &amp; evaluates every operand, but the truth value is the
        /// same as with &amp;&amp;.
        /// </summary>
        public List<LanreVex.WebApi.Contracts.FilterDropdownData.EmployeeFilterData> GetFilterDropdownData(string worker = null, int? userId = null, bool personOnlyLeader = false, bool hasOwnDataPermission = false, bool setAvatar = false, bool travelOrderOnlyLeader = false)
        {
            // Leader scope with own-data permission. The display name falls back to the code only
            // when both name and surname are empty; if just one is empty a space is left over, so
            // name "A" with no surname gives "A ". Image fields are filled only when setAvatar is
            // true and are empty strings otherwise.
            if (!string.IsNullOrEmpty(worker) & hasOwnDataPermission & personOnlyLeader)
            {
                var query = SqlResourceHelper.GetResourceContent("Employees.GetFromLeader");
                var result = SpCall.WithContext(Context)
                    .WithSql(query)
                    .WithParameter(nameof(worker), worker)
                    .WithParameter(nameof(userId), userId)
                    .ExecuteScript<VHrPrsnAutho>()
                    .Select(x => new EmployeeFilterData() {
                        WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ?  x.AcWorker : x.AcName + " " + x.AcSurname,
                        WorkerCode = x.AcWorker,
                        ProfilePicture = setAvatar == true ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                        Avatar = setAvatar == true ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname): string.Empty,
                        Active = x.AcActive
                    }).OrderBy(x => x.WorkerName).ToList();

                return result;
            }
            else if (!string.IsNullOrEmpty(worker) & travelOrderOnlyLeader)
            {
                // Reached, for example, when hasOwnDataPermission is false but
                // travelOrderOnlyLeader is set; this uses the TravelOrders.GetFromLeader script
                // and passes a null result straight back.
                var employees = GetWorkersForLeader(worker);

                if (employees == null) return null;
                var data = employees.Select(x => new EmployeeFilterData() {
                    WorkerName = string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ?  x.AcWorker : x.AcName + " " + x.AcSurname,
                    WorkerCode = x.AcWorker,
                    ProfilePicture = setAvatar == true ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                    Avatar = setAvatar == true ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname) : string.Empty,
                    Active = x.AcActive
                });
                // Sorted by worker code here, while the other branches sort by display name.
                return data.OrderBy(x => x.WorkerCode).ToList();
            }
            else if (!string.IsNullOrEmpty(worker) & hasOwnDataPermission)
            {
                // Own-data permission without a leader flag returns only the worker's own row,
                // matched ignoring case.
                var result = GetFilteredWorkers(worker, setAvatar);
                return result;
            }
            else
            {
                // Any other combination, including an empty worker, lists every row of the entity
                // set.
                var result = GetFilteredWorkers(null, setAvatar);
                return result;
            }

        }

       
        /// <summary>
        /// The status filter runs first as its own query: codes of workers who have a ThrPrsnStatus
        /// row with a listed status are loaded into memory, then used as a Contains list in the
        /// main query. If statuses are requested and none match, that list is empty and no row
        /// passes. Keyword matching here applies no ToLower, unlike the lookup methods.
        /// </summary>
        public IQueryable<VHrPrsnAutho> GetAll(EmployeePagedRequest data)
        {
            var workersFromStatuses = new List<string>();
            
            if (data.EmploymentStatuses != null && data.EmploymentStatuses.Any())
            {
                workersFromStatuses = Context.ThrPrsnStatus
                    .Where(x => data.EmploymentStatuses.Contains(x.acStatus))
                    .Select(x => x.acWorker).ToList();
            }
            
            // Rows with a blank worker code are always excluded. Each list filter that is null is
            // skipped, and so is an empty status list.
            return DbEntitySet
                .Where(x => !string.IsNullOrWhiteSpace(x.AcWorker) &&
                            (string.IsNullOrWhiteSpace(data.Keywords) ||
                             (x.AcWorker.Contains(data.Keywords)) ||
                             (x.AcRegNo.Contains(data.Keywords)) ||
                             (x.AcSurname.Contains(data.Keywords)) ||
                             (x.AcName.Contains(data.Keywords)) ||
                             (x.AcStreet.Contains(data.Keywords)) ||
                             (x.AcTaxId.Contains(data.Keywords)) ||
                             (x.AcDept.Contains(data.Keywords)) ||
                             (x.AcJob.Contains(data.Keywords)) ||
                             (x.AcPost.Contains(data.Keywords)) ||
                             (x.AcName + " " + x.AcSurname).Contains(data.Keywords) ||
                             (x.AcSurname + " " + x.AcName).Contains(data.Keywords)) &&
                            (data.EmploymentStatuses == null || !data.EmploymentStatuses.Any() || workersFromStatuses.Contains(x.AcWorker)) &&
                            (data.WorkingPlaces == null || data.WorkingPlaces.Contains(x.AcJob)) &&
                            (data.Departments == null || data.Departments.Contains(x.AcDept)) &&
                            (data.WorkingStatuses == null || data.WorkingStatuses.Contains(x.AcActive)))
                .Filter(data)
                .Sort(data);
        }

        /// <summary>
        /// Active rows with a non-null, non-empty code. The return type is IEnumerable, so any
        /// further LINQ a caller adds runs in memory.
        /// </summary>
        public IEnumerable<VHrPrsnAutho> GetWorkersForEvaluation()
        {
            return DbEntitySet.Where(x => x.AcWorker != null && x.AcWorker != "" && x.AcActive == "T");
        }
        
        /// <summary>
        /// Executes at once and keeps only active rows whose code is in workers; unknown or
        /// inactive codes are simply absent, and an empty list gives an empty result.
        /// </summary>
        public List<VHrPrsnAutho> AbsenceControlForWorkers(List<string> workers)
        { 
            return DbEntitySet.Where(x => 
                workers.Contains(x.AcWorker) && x.AcActive == "T").ToList(); 
        }
        
        public IEnumerable<VHrPrsnTrvlAutho> GetTrvlAllWorkers(string docType)
        {
            return Context.FHrPrsnTrvlAutho(docType);
        }


        /// <summary>
        /// A null or empty worker lists every row; otherwise only the row whose code equals worker
        /// ignoring case. The rows are materialised before the in-memory sort by display name.
        /// </summary>
        private List<EmployeeFilterData> GetFilteredWorkers(string worker, bool setAvatar = false)
        {
            var result = DbEntitySet.Where(x => string.IsNullOrEmpty(worker) || x.AcWorker.ToLower() == worker.ToLower()).
                Select(x => new EmployeeFilterData() {
                WorkerName =  string.IsNullOrEmpty(x.AcName) && string.IsNullOrEmpty(x.AcSurname) ?  x.AcWorker : x.AcName + " " + x.AcSurname,
                WorkerCode = x.AcWorker,
                ProfilePicture = setAvatar == true ? ImageHelper.GetOptimalSizeImage(x.AcPicture) : string.Empty,
                Avatar = setAvatar == true ? ImageHelper.GetWorkerLetterAvatar(x.AcWorker, x.AcName, x.AcSurname): string.Empty,
                Active = x.AcActive
               }).ToList().OrderBy(x => x.WorkerName).ToList();

            return result;
        }

        /// <summary>
        /// Runs the TravelOrders.GetFromLeader script with the worker and the current local time as
        /// "date", so the same worker can get different rows at different times.
        /// </summary>
        private IQueryable<VHrPrsnAutho> GetWorkersForLeader(string worker)
        {
            string query = SqlResourceHelper.GetResourceContent("TravelOrders.GetFromLeader");

            var result = SpCall.WithContext(Context)
                .WithSql(query)
                .WithParameter(nameof(worker), worker)
                .WithParameter("date", DateTime.Now)
                .ExecuteScript<VHrPrsnAutho>();

            return result;
        }

        /// <summary>
        /// Counts active rows except those with the given code; with 5 active rows including
        /// acWorker, the result is 4.
        /// </summary>
        public int GetActiveEmployeesCount(string acWorker)
        {
            return DbEntitySet.Where(x => x.AcWorker != acWorker && x.AcActive == "T").Count();
        }

        /// <summary>
        /// Searches names only, in either order, with no activity filter and no ordering.
        /// </summary>
        public IQueryable<VHrPrsnAutho> GetEmployeesSideContent(EmployeePagedRequest data)
        {
            return DbEntitySet.Where(x => string.IsNullOrWhiteSpace(data.Keywords) ||
                                            (x.AcSurname.Contains(data.Keywords)) ||
                                            (x.AcName.Contains(data.Keywords)) ||
                                            (x.AcName + " " + x.AcSurname).Contains(data.Keywords) ||
                                            (x.AcSurname + " " + x.AcName).Contains(data.Keywords));

        }

        /// <summary>
        /// Returns the row with the lowest worker code, or null when the set is empty.
        /// </summary>
        public VHrPrsnAutho GetFirstEmployee()
        {
            return DbEntitySet.OrderBy(x=> x.AcWorker).FirstOrDefault();
        }

        /// <summary>
        /// Finds the adjacent code in AcWorker order: for the previous one, the largest code below
        /// worker; otherwise the smallest code above it. With codes 001, 003 and 007 and worker
        /// 003, the result is 001 or 007; at either end it is null.
        /// </summary>
        public string GetNeighbourWorker(string worker, bool isPrevious)
        {
            var dbEntitySet = DbEntitySet.AsQueryable();

            if (isPrevious == true)
            { 
                dbEntitySet = dbEntitySet.Where(w => String.Compare(w.AcWorker, worker) < 0).OrderByDescending(w => w.AcWorker);
            }
            else
            {
                dbEntitySet = dbEntitySet.Where(w => String.Compare(w.AcWorker, worker) > 0).OrderBy(w => w.AcWorker);
            }

            return dbEntitySet.FirstOrDefault()?.AcWorker;
        }

        /// <summary>
        /// Holds a worker row together with a ThrPrsnResid row.
        /// </summary>
        public class Tuple1
        {
            public VHrPrsnAutho Worker { get; set; }
            public ThrPrsnResid Residence { get; set; }
        }


    }
}
