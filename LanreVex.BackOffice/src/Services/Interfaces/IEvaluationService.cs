/*
 * Declares the person-evaluation contract: editing one evaluation, and fetching evaluation data by
 * worker and date range, all given as optional strings that default to empty. It also covers
 * paging workers and searching grade dropdown values.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IEvaluationService
    {
        Task Edit(PrsnEvaluation prsnEvaluationData);
        Task<EvaluationData> Get(string worker = "", string dateFrom = "", string dateTo = "");
        Task<PagedResult<PaEmployee>> GetWorkers(PagedRequest data);
        Task<IEnumerable<Select2Response>> GetGradeDropdownValues(string searchTerm);
    }
}
