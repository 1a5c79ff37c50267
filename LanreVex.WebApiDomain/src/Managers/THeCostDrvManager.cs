/*
 * Reads and writes cost-driver rows through the entity set and context that BaseManager provides.
 * Rows whose code contains "TM01" are treated as cases. The listing, parent lookup, neighbour and
 * GetAll queries see only those rows, while the typeahead filter hides them unless a search term
 * is given. Add and Update only stage changes in the context, so the caller must save afterwards.
 * Delete is the only method here that calls SaveChanges itself, and it keeps back any selected
 * case that is a parent of other rows, reporting it with its children instead of removing it.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
namespace LanreVex.WebApiDomain.Managers
{
    public class THeCostDrvManager : BaseManager<THeCostDrv>, ITHeCostDrvManager
    {
        public THeCostDrvManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<THeCostDrv> GetFiltered(string search, string dept)
        {
            // Default filter: the code is non-empty, codes containing "TM01" are excluded, and a
            // null or empty dept matches every department.
            Expression<Func<THeCostDrv, bool>> where = s => !string.IsNullOrEmpty(s.AcCostDrv) && !s.AcCostDrv.Contains("TM01") && ((dept == null || dept == "") || s.AcDept == dept);

            // A search without "%" swaps in a filter that drops the "TM01" exclusion and matches
            // the code or the name, ignoring case. A search containing "%" keeps the default
            // filter.
            if (!string.IsNullOrEmpty(search) && !search.Contains("%"))
            {
                where = s => !string.IsNullOrEmpty(s.AcCostDrv) && ((dept == null || dept == "") || s.AcDept == dept) && ((search == null || search == "") || s.AcCostDrv.ToLower().Contains(search.ToLower()) || s.AcName.ToLower().Contains(search.ToLower()));
            }

            Func<IQueryable<THeCostDrv>, IOrderedQueryable<THeCostDrv>> order =
                       o => o.OrderBy(s => s.AcCostDrv);

            // Rows are ordered by code and capped at TypeaheadHelper.MaxFilterTake before the
            // Filter extension runs over code and name with the same search value.
            return Get(out int count, out int _, exp: where, orderBy: order, displayLength: TypeaheadHelper.MaxFilterTake)
                .Filter(new List<string>() { nameof(THeCostDrv.AcCostDrv), nameof(THeCostDrv.AcName) }, search);
        }

        /// <summary>
        /// Builds a composable query over case rows. Each non-empty request field adds one more
        /// Where, so all the given criteria must hold together.
        /// </summary>
        public IQueryable<THeCostDrv> Get(CaseListRequest request, string caseNumber = "")
        {
            var filteredTasks = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcCostDrv)
                                             && x.AcCostDrv.Contains("TM01"));

            if (!string.IsNullOrEmpty(caseNumber))
            {
                // caseNumber narrows the result to the direct children of that case, matched on
                // the parent code.
                filteredTasks = filteredTasks.Where(x => x.AcSuprCostDrv == caseNumber);
            }

            if (!string.IsNullOrEmpty(request.Keywords))
            {
                var keywordsLower = request.Keywords.ToLower();
                // Keywords match the code, the linked reference number or the linked court name,
                // ignoring case.
                filteredTasks = filteredTasks.Where(x => x.AcCostDrv.ToLower().Contains(keywordsLower)
                                                      || x.CostDrvTmNavigation.AcRefNum.ToLower().Contains(keywordsLower)
                                                      || x.CostDrvTmNavigation.CourtNavigation.AcName.ToLower().Contains(keywordsLower));
            }

            if (!string.IsNullOrEmpty(request.Customer))
            {
                // The customer filter needs a subject of type "C" equal to the value, ignoring
                // case. The next two filters do the same with type "P" for the opposite party and
                // "R" for the representative.
                filteredTasks = filteredTasks.Where(x => x.CostDrvTmSubj.Any(subj =>
                    subj.AcSubjType == "C" && subj.AcSubject.ToLower().Equals(request.Customer.ToLower())));
            }

            if (!string.IsNullOrEmpty(request.OppositeParty))
            {
                filteredTasks = filteredTasks.Where(x => x.CostDrvTmSubj.Any(subj =>
                    subj.AcSubjType == "P" && subj.AcSubject.ToLower().Equals(request.OppositeParty.ToLower())));
            }

            if (!string.IsNullOrEmpty(request.Representative))
            {
                filteredTasks = filteredTasks.Where(x => x.CostDrvTmSubj.Any(subj =>
                    subj.AcSubjType == "R" && subj.AcSubject.ToLower().Equals(request.Representative.ToLower())));
            }

            if (!string.IsNullOrWhiteSpace(request.Status))
            {
                filteredTasks = filteredTasks.Where(x => x.AcStatus == request.Status);
            }

            if (request.DateFrom is not null)
            {
                // Both date bounds are inclusive and apply to the start date. Rows with no start
                // date drop out once either bound is set.
                filteredTasks = filteredTasks.Where(x => x.AdDateStart >= request.DateFrom.Value);
            }

            if (request.DateTo is not null)
            {
                filteredTasks = filteredTasks.Where(x => x.AdDateStart <= request.DateTo.Value);
            }

            return filteredTasks;
        }

        public THeCostDrv Add(THeCostDrv model)
        {
            // A null name is stored as an empty string. The row is only added to the context and
            // is written when the caller saves.
            if (model.AcName == null)
            {
                model.AcName = String.Empty;
            }

            DbEntitySet.Add(model);

            return model;
        }

        public THeCostDrv Update(THeCostDrv model, int userId)
        {
            try
            {
                // Loads the row by code and copies the editable fields onto it. Null parent, name
                // and consignee become empty strings, while note, clerk, dates and status are
                // copied as given, nulls included.
                var existingCaseInfo = base.DbEntitySet.FirstOrDefault(x => x.AcCostDrv == model.AcCostDrv);
                existingCaseInfo.AcSuprCostDrv = model.AcSuprCostDrv ?? string.Empty;
                existingCaseInfo.AcName = model.AcName ?? string.Empty;
                existingCaseInfo.AcNote = model.AcNote;
                existingCaseInfo.AnClerk = model.AnClerk;
                existingCaseInfo.AdDateStart = model.AdDateStart;
                existingCaseInfo.AdDateEnd = model.AdDateEnd;
                existingCaseInfo.AcStatus = model.AcStatus;
                existingCaseInfo.AcConsignee = model.AcConsignee ?? string.Empty;
                // The change stamp always takes the caller's user id and the local current time.
                existingCaseInfo.AnUserChg = userId;
                existingCaseInfo.AdTimeChg = DateTime.Now;
                var resModel = base.DbEntitySet.Update(existingCaseInfo);
                // Marking AnQid and the code as unmodified keeps both out of the generated UPDATE,
                // so a row's identity never changes here.
                resModel.Property(x => x.AnQid).IsModified = false;
                resModel.Property(x => x.AcCostDrv).IsModified = false;
                return resModel.Entity;
            }
            catch (Exception)
            {
                // Any exception yields null, including the case where no row has the code and the
                // first assignment throws on the null lookup result.
                return null;
            }
        }

        public IQueryable<THeCostDrv> GetCaseById(string costDrv)
        {
            return DbEntitySet.Where(x => x.AcCostDrv == costDrv);
        }

        public THeCostDrv GetCaseByAnQid(string costDrv)
        {
            // The string is parsed as an integer id, and the first row with that AnQid is
            // returned, or null when none matches.
            return DbEntitySet.Where(x => x.AnQid == int.Parse(costDrv)).FirstOrDefault();
        }

        public bool CheckIfCaseNumberExists(string caseNumber)
        {
            // Exact code match, not limited to "TM01" codes.
            return DbEntitySet.Where(x => x.AcCostDrv == caseNumber).Any();
        }

        public IQueryable<THeCostDrv> GetParentCaseLookupItems(string searchTerm = "", string costDrv = "")
        {
            // Offers "TM01" cases as parent candidates. A given costDrv is left out, so a case is
            // never listed as its own parent, and the search term matches the code only, ignoring
            // case.
            return DbEntitySet.Where(x => (string.IsNullOrEmpty(costDrv) || x.AcCostDrv != costDrv) && x.AcCostDrv.Contains("TM01") && (string.IsNullOrEmpty(searchTerm) || x.AcCostDrv.ToLower().Contains(searchTerm.ToLower())));
        }

        public CaseDeleteResponse Delete(IEnumerable<string> ids)
        {
            List<string> errorTables = new List<string>();
            // The whole table is loaded so that parent links can be checked in memory against
            // every row, not only the selected ones.
            var casesList = this.DbEntitySet.ToList();

            var list = this.DbEntitySet.Where(x => ids.Contains(x.AcCostDrv)).ToList();

            // Selected rows that some other row names as its parent are kept back. Example: with
            // ids {A, B} and row C having parent A, A is kept and B is deleted, giving
            // CasesWithSubcases [A] and SubcasesDetails {A: [C]}.
            var selectedProjects = list.Where(x => casesList.Any(y => y.AcSuprCostDrv == x.AcCostDrv)).ToList();
            Dictionary<string, List<string>> subcasesDetails = new Dictionary<string, List<string>>();
            foreach (var parentCase in selectedProjects)
            {
                var subcasesIds = casesList.Where(y => y.AcSuprCostDrv == parentCase.AcCostDrv).Select(y => y.AcCostDrv).ToList();
                subcasesDetails[parentCase.AcCostDrv] = subcasesIds;
            }

            try
            {
                foreach (var entity in selectedProjects)
                {
                    list.Remove(entity);
                }

                // SaveChanges runs only when at least one selected row is left to remove.
                if (list.Any())
                {
                    this.DbEntitySet.RemoveRange(list);
                    Context.SaveChanges();
                }

                return new CaseDeleteResponse
                {
                    CasesWithSubcases = selectedProjects.Select(x => x.AcCostDrv).ToList(),
                    SubcasesDetails = subcasesDetails
                };
            }
            catch (Exception e)
            {
                // For a reference-constraint failure, the regex takes the first double-quoted name
                // after the word "table" in the inner exception text.
                if (e.InnerException != null && e.InnerException.ToString().ToLower().Contains("reference constraint"))
                {
                    string pattern = @"table\s+\""(.*?)\""";
                    Match match = Regex.Match(e.InnerException.ToString(), pattern);

                    if (match.Success)
                    {
                        string tableName = match.Groups[1].Value;
                        errorTables.Add(tableName);
                    }
                }

                if (e is Microsoft.EntityFrameworkCore.DbUpdateException)
                {
                    var dbUpdateExceptionEntries = new List<string>();
                    // Tracked entries still in the Deleted state after the failed save are
                    // reported by code, which is read through reflection.
                    foreach (var entry in Context.ChangeTracker.Entries())
                    {
                        if (entry.State is Microsoft.EntityFrameworkCore.EntityState.Deleted)
                        {
                            var acCostDrv = entry.Entity.GetType().GetProperty(nameof(THeCostDrv.AcCostDrv)).GetValue(entry.Entity).ToString();
                            dbUpdateExceptionEntries.Add(acCostDrv);
                        }
                    }

                    return new CaseDeleteResponse
                    {
                        IsDeleteFailed = true,
                        ErrorCases = dbUpdateExceptionEntries,
                        CasesWithSubcases = selectedProjects.Select(x => x.AcCostDrv).ToList(),
                        SubcasesDetails = subcasesDetails,
                        ErrorTables = errorTables
                    };
                }

                // Any other exception returns only the failure flag, with no case details.
                return new CaseDeleteResponse
                {
                    IsDeleteFailed = true
                };
            }
        }

        public IQueryable<THeCostDrv> GetAll()
        {
            // Only rows whose code contains "TM01".
            var filteredTasks = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcCostDrv)
                                             && x.AcCostDrv.Contains("TM01"));
            return filteredTasks;
        }

        public string GetLastKey(string prefix)
        {
            // Returns the highest code with the prefix in the database's string order, or null
            // when none exists. Because the ordering is by text, "TM01-9" sorts above "TM01-10".
            var lastKey = DbEntitySet.Where(x => x.AcCostDrv.StartsWith(prefix)).OrderByDescending(x => x.AcCostDrv).Select(x => x.AcCostDrv).FirstOrDefault();
            return lastKey;
        }

        public CaseDocumentTemplateData GetCaseDocumentTemplateData(string caseNumber)
        {
            // The case with its court and parties, and the company's print data; null when no case has the number.
            var caseInfo = DbEntitySet.Include(x => x.CostDrvTmNavigation).ThenInclude(x => x.CourtNavigation).Include(x => x.CostDrvTmSubj)
                .FirstOrDefault(x => x.AcCostDrv == caseNumber);
            if (caseInfo == null)
            {
                return null;
            }

            // The first system-parameter row supplies the company data. With no such row, or with
            // missing links, those fields come out null.
            var sysParam = Context.VpaSysParam.Include(x => x.AcOurCompanyNavigation).ThenInclude(x => x.AcPostNavigation).FirstOrDefault();
            return new CaseDocumentTemplateData
            {
                CaseNumber = caseInfo.AcCostDrv,
                CaseStatus = caseInfo.AcStatus,
                CaseClient = caseInfo.AcConsignee,
                ParentCase = caseInfo.AcSuprCostDrv,
                DateStart = caseInfo.AdDateStart?.ToShortDateString(),
                CompanyImage = sysParam?.AcCompanyImage,
                CompanyPrtTextA = sysParam?.AcCompanyPrtTextA,
                PostCodeName = sysParam?.AcOurCompanyNavigation?.AcPostNavigation?.AcName,
                Court = caseInfo.CostDrvTmNavigation?.CourtNavigation?.AcName,
                SubjectP = caseInfo.CostDrvTmSubj?.FirstOrDefault(x => x.AcSubjType == "P")?.AcSubject,
                SubjectC = caseInfo.CostDrvTmSubj?.FirstOrDefault(x => x.AcSubjType == "C")?.AcSubject,
                CompanySubject = sysParam?.AcOurCompany
            };
        }

        public string GetNeighbour(string costDrv, bool isPrevious)
        {
            // Neighbours are looked for among "TM01" cases only, in code order.
            var filteredTasks = DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcCostDrv)
                                             && x.AcCostDrv.Contains("TM01")); 
            if (isPrevious)
            {
                // Previous is the largest code below costDrv, and next is the smallest code above
                // it; the result is null when there is none. Example: with TM01-1, TM01-2 and
                // TM01-3 and costDrv TM01-2, previous gives TM01-1 and next gives TM01-3.
                filteredTasks = filteredTasks.Where(x=> string.Compare(x.AcCostDrv, costDrv) < 0).OrderByDescending(x => x.AcCostDrv);
            }
            else
            {
                filteredTasks = filteredTasks.Where(x => string.Compare(x.AcCostDrv, costDrv) > 0).OrderBy(x => x.AcCostDrv);
            }

            var closestCase = filteredTasks.Select(x => x.AcCostDrv).FirstOrDefault();

            return closestCase;
        }
    }
}
