/*
 * Serves daily-plan worker data to authorized callers. One action reads the plan rows for a key
 * and an optional item id, splits their comma-separated worker fields, and keeps only names that
 * also exist in the person records. Another lists every person with a non-empty worker value,
 * projected to response contracts through the mapper's configuration. A third passes a save
 * request straight to the plan manager. The last builds a key-descending lookup of plans whose
 * status is not 2.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class DailyPlanController : ControllerBase
    {
        private readonly IVHfDailyPlanManager _dailyPlanManager;
        private readonly IThrPrsnManager _thrPrsnManager;
        private readonly IMapper _mapper;
        public DailyPlanController(IVHfDailyPlanManager dailyPlanManager, IThrPrsnManager thrPrsnManager, IMapper mapper)
        {
            _dailyPlanManager = dailyPlanManager;
            _thrPrsnManager = thrPrsnManager;
            _mapper = mapper;
        }

        [HttpGet]
        [Route("GetDailyPlanWorkers/{acKey}/{anQId:int?}")]
        public async Task<List<string>> GetDailyPlanWorkers(string acKey,int? anQId = null)
        {
            List<string> acWorkerList = new List<string>();
            // A null anQId turns off the item filter, so the request GetDailyPlanWorkers/K1 reads
            // the rows of every item under key K1.
            List<VHfDailyPlanItem> setDailyPlanList = await _dailyPlanManager.Get().Where(x => x.AcWokey == acKey && (anQId == null || x.AnWoexItemQid == anQId)).ToListAsync();
            foreach (var item in setDailyPlanList)
            {
                if (!String.IsNullOrWhiteSpace(item.AcWorker))
                {
                    // The value "A, B,C" yields A, B and C; a doubled comma leaves an empty string
                    // in the list.
                    string[] splitText = item.AcWorker.Split(',').Select(worker => worker.Trim()).ToArray();
                    acWorkerList.AddRange(splitText);
                }
            }
            // The names come back from the person query, so a name listed in several plan rows is
            // not repeated once per row, and names with no person record are dropped.
            var acWorkerText = await _thrPrsnManager.Get().Where(x => acWorkerList.Contains(x.AcWorker)).Select(x => x.AcWorker).ToListAsync();
            return acWorkerText;
        }

        [HttpGet]
        [Route("GetDailyPlanWorkersList")]
        public async Task<IEnumerable<WorkersListResponse>> GetDailyPlanWorkersList() => await _thrPrsnManager.Get().Where(x => !String.IsNullOrEmpty(x.AcWorker)).ProjectTo<WorkersListResponse>(_mapper.ConfigurationProvider).ToListAsync();

        [HttpPost]
        [Route("SaveDailyPlanWorkers")]
        public StatusResponse SaveDailyPlanWorkers(SaveDailyPlanWorkersRequest request)
        {
            // Runs synchronously and returns the manager's status unchanged.
            return _dailyPlanManager.SaveDailyPlanWorkers(request);
        }

        [HttpGet]
        [Route("GetDailyPlanLookup")]
        public async Task<IEnumerable<LookupItemResponse>> GetDailyPlanLookup()
        {
            // Distinct applies to the key, view and superior triple, so one key with two superiors
            // gives two lookup entries; sorting by key happens in memory after the query.
            var dailyPlans = await _dailyPlanManager.Get().Where(x => x.AnStatus != 2).Select(x => new { x.AcKey, x.AcKeyView, x.AcSuperior }).Distinct().ToListAsync();
            return dailyPlans.Select(x => new LookupItemResponse { Key = x.AcKey, Designation = x.AcKeyView, Name = x.AcSuperior }).OrderByDescending(x => x.Key);
        }
    }
}
