/*
 * Handles fiscal work-place cash entries for users with the SIFPROG role. One POST lists a work
 * place's cash entries in DataTables paging format. The other registers a new entry and turns API
 * failures into localized messages.
 */
using AutoMapper;
using Newtonsoft.Json.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using System;
using System.Threading.Tasks;
using System.Web.Mvc;
using LanreVex_Data.Localizations;
using LanreVex.WebClient.PantheonApi.Interfaces;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize(Roles = "SIFPROG")]
    [SiteHelp(HelpId = "1000001744")]
    public class DepositController : Controller
    {
        private readonly IPantheonApiFiscalWorkPlaceClient _fiscalWorkPlaceClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;
        private readonly IPantheonApiMunicipClient _pantheonApiMunicipClient;

        public DepositController(IPantheonApiFiscalWorkPlaceClient fiscalWorkPlaceClient,
            IPantheonApiSubjectClient pantheonApiSubjectClient,
            IPantheonApiMunicipClient pantheonApiMunicipClient)
        {
            _fiscalWorkPlaceClient = fiscalWorkPlaceClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
            _pantheonApiMunicipClient = pantheonApiMunicipClient;
        }        

        /// <summary>
        /// The filter model is mapped to a PagedRequest, DataTablesHelper adds the grid's paging
        /// and filtering values from the current Request, and the API result is reshaped into the
        /// DataTables response for filterModel.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> WorkPlaceCashList(WorkPlaceCashFilterModel filterModel)
        {
            var pagedRequest = Mapper.Map<PagedRequest>(filterModel);
            var filteredRequest = DataTablesHelper.SetFilteringData<PagedRequest>(pagedRequest, Request);
            var result = await _fiscalWorkPlaceClient.GetCashAsync(CurrentUser.PantheonWebApiToken, filteredRequest, filterModel.WorkPlaceId);
            var response = DataTablesHelper.GenerateDataTablesResponse<PaFiscalWorkPlaceCash, PaFiscalWorkPlaceCashModel>(result, filterModel);
            return Json(response);
        }

        [HttpPost]
        public async Task<JsonResult> Register(WorkPlaceCashRegisterViewModel model)        
        {                        
            WorkPlaceCashResponse response = await _fiscalWorkPlaceClient.RegisterWorkPlaceCash(CurrentUser.PantheonWebApiToken, Mapper.Map<WorkPlaceCashRequest>(model));
            // A null reply from the API becomes a response carrying the general localized error,
            // so the client always receives an object.
            if (response is null)
            {
                response = new WorkPlaceCashResponse();
                response.Errors = Localizer.Loc.GeneralError;
            }
            // The API reports an existing entry with the token Duplicate. That token is replaced
            // by the localized initial-deposit message, formatted with today's date in the
            // localized date format.
            if (!response.IsSuccessful && response.Errors.Contains("Duplicate"))
                response.Errors = response.Errors.Replace("Duplicate", String.Format(Localizer.Loc.InitialDepositAlreadyInput, DateTime.Now.Date.ToString(Localizer.Loc.DateFormat)));
            return Json(response);
        }
    }
}
