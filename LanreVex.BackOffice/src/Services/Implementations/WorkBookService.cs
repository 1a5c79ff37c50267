/*
 * Loads and edits an employee's work book experience entries through the Pantheon web API. It also
 * fills in derived BeneLOS fields on the client side. Experiences returned by GetWorkBookData,
 * GetWorkerExperiences and CreateWorkExperience pass through PopulateDataForBeneLOS before
 * reaching the caller. That step turns BeneLOSInc into a month figure and, when LOS is set,
 * computes the years, months and days it adds. The class derives from PantheonApiBaseClient, but
 * its requests go through the injected helper or IEmployeesService.
 */
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class WorkBookService : PantheonApiBaseClient, IWorkBookService
    {
        private readonly IPantheonApiHelper _apiHelper;
        private readonly IEmployeesService _employeesService;

        public WorkBookService(IApiUrlProvider apiUrlProvider, IPantheonApiHelper apiHelper, IEmployeesService employeesService) : base(apiUrlProvider)
        {
            _apiHelper = apiHelper;
            _employeesService = employeesService;
        }

        private static string _apiBase = "/v1/work-book";

        /// <summary>
        /// Reads the employee header data rather than the work book route, then fills in the
        /// experiences nested in it. A null result, or one without work book data, is returned
        /// untouched.
        /// </summary>
        public async Task<PaEmployee> GetWorkBookData(string worker)
        {
            var employeeData = await _employeesService.GetEmployeeHeaderData(worker);
            var data = employeeData;

            if (data != null && data.EmployeeWorkBookData != null)
            {
                foreach (var expirience in data.EmployeeWorkBookData.EmployeeWorkExperiences)
                    PopulateDataForBeneLOS(expirience);
            }

            return data;
        }
        public async Task<EmployeeWorkBookData> GetWorkerExperiences(string worker)
        {
            var data = await _apiHelper.GetAsync<EmployeeWorkBookData>(CurrentUser.PantheonWebApiToken, _apiBase + $"?worker={worker}");

            if (data != null && data.EmployeeWorkExperiences != null)
            {
                foreach (var expirience in data.EmployeeWorkExperiences)
                    PopulateDataForBeneLOS(expirience);
            }

            return data;
        }

        public async Task<EmployeeWorkExperience> CreateWorkExperience(EmployeeWorkExperience model)
        {
            var result = await _apiHelper.PostAsync<EmployeeWorkExperience>(CurrentUser.PantheonWebApiToken, _apiBase ?? "", model);

            // The entry the API creates gets its derived fields filled in before it is returned.
            PopulateDataForBeneLOS(result);

            return result;
        }

        public async Task<StatusResponse> SaveWorkBookData(List<EmployeeWorkExperience> model)
        {
            return await _apiHelper.PutAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, _apiBase ?? "", model);
        }

        public async Task<StatusResponse> DeleteWorkExperience(string worker, int id)
        {
            return await _apiHelper.DeleteAsync<StatusResponse>(CurrentUser.PantheonWebApiToken, $"{_apiBase}/{worker}/{id}");
        }

        public async Task<IEnumerable<Select2Response>> GetEntranceCauses()
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/entrance-causes");
        }

        public async Task<IEnumerable<Select2Response>> GetCeaseCauses()
        {
            return await _apiHelper.GetAsync<IEnumerable<Select2Response>>(CurrentUser.PantheonWebApiToken, _apiBase + "/cease-causes");
        }

        public async Task<IEnumerable<BenefitedExperienceLookupItems>> GetBenefitedExperiences()
        {
            return await _apiHelper.GetAsync<IEnumerable<BenefitedExperienceLookupItems>>(CurrentUser.PantheonWebApiToken, _apiBase + "/benefited-experiences");
        }

        public async Task<EmployeeWorkBookData> RecalculateWorkBookChart(LOSChartCalculation data)
        {
            // The calculation model is passed to GetAsync as an extra argument alongside the
            // route.
            return await _apiHelper.GetAsync<EmployeeWorkBookData>(CurrentUser.PantheonWebApiToken, _apiBase + "/calculate-LOS-by-date", data);
        }

        public void PopulateDataForBeneLOS(EmployeeWorkExperience model)
        {
            // BeneLOSMonths is always reset from BeneLOSInc. BeneLOSCalculation is recomputed only
            // when LOS has text, so an empty LOS keeps whatever value the model already had.
            model.BeneLOSMonths = BenefitedExperienceHelper.GetBenefitedExperienceIncreseByLocalization(model.BeneLOSInc);
            if (!string.IsNullOrEmpty(model.LOS))
            {
                model.BeneLOSCalculation = GetBeneLOSCalculation(model.LOS, model.BeneLOSMonths);
            }
        }

        private string GetBeneLOSCalculation(string LOS, int beneLOSMonths)
        {
            // Expects LOS as three hyphen-separated numbers for years, months and days. Fewer than
            // three parts returns null, and a non-numeric part makes int.Parse throw.
            string[] LOSSplits = LOS.Split('-');
            if (LOSSplits.Length < 3)
                return null;

            var years = int.Parse(LOSSplits[0]);
            var months = int.Parse(LOSSplits[1]);
            var days = int.Parse(LOSSplits[2]);

            // The divisor 12 turns beneLOSMonths into a multiplier: 15 gives 1.25, and 12 gives 1,
            // which adds nothing.
            int daysInYear = 12;

            // Counts with 360-day years and 30-day months. For LOS "02-06-10": 720 + 180 + 10 =
            // 910 days. With 15 months the ratio is 1137.5, so 227.5 days are added.
            var oldLOSTotalDays = years * 360 + months * 30 + days;
            var ratio = (float)beneLOSMonths / daysInYear * oldLOSTotalDays;
            var addingTotalDays = ratio - oldLOSTotalDays;

            // The float is truncated to int before splitting, so 227 becomes 0 years, 7 months and
            // 17 days, formatted "00-07-17". Multipliers below 12 make the difference negative,
            // and / and % keep that sign in each part.
            var addingYears = (int)addingTotalDays / 360;
            var addingMonths = (int)addingTotalDays % 360 / 30;
            var addingDays = (int)addingTotalDays % 360 % 30;

            string beneLOSCalculation = string.Format("{0:D2}-{1:D2}-{2:D2}", addingYears, addingMonths, addingDays);

            return beneLOSCalculation;
        }
    }
}
