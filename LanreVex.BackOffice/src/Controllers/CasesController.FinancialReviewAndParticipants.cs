/*
 * These are MVC actions for the financial review grid and for managing the participants of a case.
 * Each action hands its work to `_casesService` and returns either JSON or a view. The
 * participants page loads first through `CaseParticipants`, which fills the `ViewBag` dropdowns
 * from the Pantheon API clients using the current user's token. The page then calls the JSON
 * endpoints to list, add, delete or update participants, keyed by case number or by `qId`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using NPOI.XSSF.UserModel;
using SELTATIX.Contracts.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Cases;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public partial class CasesController : SeltatixController
    {
        [HttpPost]
        public async Task<JsonResult> FinancialReviewList(CasesGridFilterModel filterModel)
        {
            // AutoMapper builds the service request from the grid filter, and the service also
            // receives the original filter model alongside that request.
            var caseListRequest = Mapper.Map<CaseListRequest>(filterModel);

            var generalDocQueue = await _casesService.GetFinancialReviewsAsync(caseListRequest, filterModel);
            
            // `AllowGet` lets the JSON be served to GET requests, although the attribute only
            // routes POST here.
            return Json(generalDocQueue, JsonRequestBehavior.AllowGet);
        }

        public async Task<ActionResult> CaseParticipants(string caseNumber)
        {
            try
            {
                //opsti podaci o casu
                var caseData = await _casesService.GetCaseAsync(caseNumber);

                CaseParticipantViewModel model = new CaseParticipantViewModel();
                model.CaseNumber = caseNumber;

                // If no case is found, the null-conditional leaves `CaseNumberView` null and the
                // view still renders with just `CaseNumber` set.
                model.CaseNumberView = caseData?.CostDrvView;

                var parameters = await _pantheonApiSysParamClient.Get(CurrentUser.PantheonWebApiToken);

                // countries
                var countries = await _pantheonApiCountryClient.GetAsync(CurrentUser.PantheonWebApiToken);
                // The single mapped country list feeds both the prefix and VAT prefix selects, and
                // each is sorted by `Id` with `Id` as value and `Name` as text.
                var countriesDropdownModel = Mapper.Map<List<DropdownModel>>(countries);

                // prefixes
                ViewBag.Prefixes = new SelectList(countriesDropdownModel.OrderBy(x => x.Id), "Id", "Name");

                // countries
                ViewBag.Countries = Mapper.Map<List<CountryDropdownViewModel>>(countries);

                // subject contacts
                ViewBag.SubjectContacts = SubjectContactHelper.GetSubjectContactOptions();

                //valute
                ViewBag.CurrencyTypes = (await _pantheonApiCurrencyClient.GetAsync(CurrentUser.PantheonWebApiToken)).Select(s => new SelectListItem
                {
                    Value = s.Currency,
                    Text = s.Currency + " - " + s.Name,

                }); ;

                //payment
                ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient.GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken, null, false);

                // VAT prefix
                ViewBag.VATPrefix = new SelectList(countriesDropdownModel.OrderBy(x => x.Id), "Id", "Name");

                return View(model);
            }
            catch(Exception e)
            {
                return null;
            }
        }

        [HttpPost]
        public async Task<JsonResult> CaseParticipantsList(string caseNumber)
        {
            try
            {
                // An empty or null case number returns an empty list with `success` false and no
                // `total` field, so the client must not rely on `total` being present.
                if (string.IsNullOrEmpty(caseNumber))
                {
                    return Json(new
                    {
                        data = new List<PaCostDrvTmSubject>(),
                        success = false
                    }, JsonRequestBehavior.AllowGet);

                }
                    
                var caseParticipants = await _casesService.GetCaseParticipantsAsync(caseNumber);

                // `total` is the count of the returned list, so it always matches `data.Length` on
                // the client.
                return Json(new
                {
                    data = caseParticipants,
                    success = true,
                    total = caseParticipants.Count
                }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        [HttpPost]
        public async Task<JsonResult> AddCaseParticipant(string caseNumber, string subject, string subjectType)
        {
            try
            {
                // All three values are required, so any null or empty one returns the localized
                // `Required` message without calling the service.
                if (string.IsNullOrEmpty(caseNumber) || string.IsNullOrEmpty(subject) || string.IsNullOrEmpty(subjectType))
                {
                    return Json(new { success = false, message = Localizer.Loc.Required }, JsonRequestBehavior.AllowGet);

                }

                // `CostDrv` carries the case number, which ties the new participant row to its
                // case.
                PaCostDrvTmSubject model = new PaCostDrvTmSubject()
                {
                    CostDrv = caseNumber,
                    Subject = subject,
                    SubjType = subjectType
                };

                var caseParticipant = await _casesService.AddCaseParticipantAsync(model);

                return Json(new { success = true, data = caseParticipant }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        [HttpPost]
        public async Task<JsonResult> DeleteCaseParticipant(int qId)
        {
            try
            {
                var isDeletedCaseParticipant = await _casesService.DeleteCaseParticipantAsync(qId);

                // `success` passes the service's boolean through unchanged, so false means the
                // service reported no deletion rather than an error.
                return Json(new { success = isDeletedCaseParticipant }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        [HttpPost]
        public async Task<JsonResult> UpdateParticipantShareOfCosts(int qId, decimal shareOfCosts)
        {          
           
                // This action has no try/catch, unlike the actions above, so exceptions from the
                // service propagate to the MVC pipeline.
                var updatedCaseParticipant = await _casesService.UpdateParticipantShareOfCostsAsync(qId, shareOfCosts);

                // `AllowGet` is omitted here, which is fine because the action only accepts POST.
                return Json(new { success = updatedCaseParticipant });               
        }

        [HttpGet]
        public async Task<JsonResult> GetCaseParticipants(string caseNumber)
        {
            // Unlike `CaseParticipantsList`, this returns the bare list without a
            // `success`/`total` envelope and does no empty check before calling the service.
            var caseParticipants = await _casesService.GetCaseParticipantsAsync(caseNumber);

            return Json(caseParticipants, JsonRequestBehavior.AllowGet);
        }
    }
}
