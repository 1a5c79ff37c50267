/*
 * Serves JSON for the item search screens. The field lookups are built from Pantheon API clients
 * using the current user's token. Paged stock and ident searches go through IIdentSearchService
 * and are wrapped as DataTables responses that echo the request's draw value. Subject searches are
 * mapped to typeahead view models, and each one gets the same bundle of localized labels.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Models.Typeahead;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class IdentSearchController : Controller
    {
        private readonly IIdentSearchService _identSearchService;

        /// <summary>
        /// One client provides both the primary and the secondary classification lists below.
        /// </summary>
        private readonly IPantheonApiTheSetItemCategoryClient _pantheonApiTheSetCategoryTypeClient;
        private readonly IPantheonApiTheSetItemTypeClient _pantheonApiTheSetItemTypeClient;
        private readonly IPantheonApiSubjectClient _pantheonApiSubjectClient;

        public IdentSearchController(IIdentSearchService identSearchService, IPantheonApiTheSetItemCategoryClient pantheonApiTheSetCategoryTypeClient, IPantheonApiTheSetItemTypeClient pantheonApiTheSetItemTypeClient, IPantheonApiSubjectClient pantheonApiSubjectClient)
        {
            _identSearchService = identSearchService;
            _pantheonApiTheSetCategoryTypeClient = pantheonApiTheSetCategoryTypeClient;
            _pantheonApiTheSetItemTypeClient = pantheonApiTheSetItemTypeClient;
            _pantheonApiSubjectClient = pantheonApiSubjectClient;
        }

        [HttpGet]
        public async Task<JsonResult> GetIdentSearchFieldsData()
        {
            // Key/value lists rather than dictionaries keep the order the API returns and do not
            // fail on a repeated Id.
            List<KeyValuePair<string, string>> identTypeLookup = new List<KeyValuePair<string, string>>();
            List<KeyValuePair<string, string>> primaryClassificationLookup = new List<KeyValuePair<string, string>>();
            List<KeyValuePair<string, string>> secondaryClassificationLookup = new List<KeyValuePair<string, string>>();

            // The three API calls run one after another, and each is awaited before the next
            // starts.
            var identTypesRaw = await _pantheonApiTheSetItemTypeClient.GetAsync(CurrentUser.PantheonWebApiToken);
            foreach (var identType in identTypesRaw)
            {
                // The key is the bare Id and the label combines Id and Name: Id "A1" with Name
                // "Box" gives the label "A1 - Box".
                identTypeLookup.Add(new KeyValuePair<string, string>(identType.Id, $"{identType.Id} - {identType.Name}"));
            }

            var primaryClassificationsRaw = await _pantheonApiTheSetCategoryTypeClient.GetIdentPrimaryClassifAsync(CurrentUser.PantheonWebApiToken);
            foreach (var type in primaryClassificationsRaw)
            {
                primaryClassificationLookup.Add(new KeyValuePair<string, string>(type.Id, type.Name));
            }

            var secondaryClassificationsRaw = await _pantheonApiTheSetCategoryTypeClient.GetIdentSocendaryClassifAsync(CurrentUser.PantheonWebApiToken);

            foreach (var type in secondaryClassificationsRaw)
            {
                secondaryClassificationLookup.Add(new KeyValuePair<string, string>(type.Id, type.Name));
            }

            // The status keys are fixed strings, and only their display labels are localized.
            var status = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("ALL", Localizer.Loc.AllStatus),
                new KeyValuePair<string, string>("ACTIVE", Localizer.Loc.ActiveStatus),
                new KeyValuePair<string, string>("INACTIVE", Localizer.Loc.InactiveStatus)
            };

            var result = new IdentSearchFieldsDataModel()
            {
                IdentType = identTypeLookup,
                Classification = primaryClassificationLookup,
                SecondaryClassification = secondaryClassificationLookup,
                IdentStatus = status
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> FindStock(IdentSearchStockFilterModel request)
        {
            var result = await _identSearchService.GetIdentStockPaged(request);

            // A null result becomes an empty page with zero counts, and draw is still echoed so
            // DataTables can match the reply to its request.
            if (result == null)
            {
                return Json(new DataTablesResponse<IdentSearchStockResult>()
                {
                    data = new List<IdentSearchStockResult>(),
                    draw = request.Draw,
                    recordsFiltered = 0,
                    recordsTotal = 0
                }, JsonRequestBehavior.AllowGet);
            }

            var dataTableResult = new DataTablesResponse<IdentSearchStockResult>()
            {
                data = result.Records,
                draw = request.Draw,
                recordsFiltered = result.RecodsFiltered,
                recordsTotal = result.RecordsTotal
            };

            return Json(dataTableResult, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public async Task<JsonResult> FindIdent(IdentSearchFilterModel request)
        {
            var result = await _identSearchService.FindIdentPaged(request);

            if (result == null)
            {
                return Json(new DataTablesResponse<IdentSearchResult>()
                {
                    data = new List<IdentSearchResult>(),
                    draw = request.Draw,
                    recordsFiltered = 0,
                    recordsTotal = 0
                }, JsonRequestBehavior.AllowGet);
            }

            var dataTableResult = new DataTablesResponse<IdentSearchResult>()
            {
                data = result.Items,
                draw = request.Draw,
                recordsFiltered = result.TotalItems,
                recordsTotal = result.TotalItems
            };

            return Json(dataTableResult, JsonRequestBehavior.AllowGet);
        }

        public async Task<JsonResult> FindPrimarySuppliers(string search)
        {
            // No verb attribute restricts these typeahead actions, but DenyGet makes MVC throw
            // when serializing for a GET, so only non-GET requests get a JSON body.
            var result = await _identSearchService.FindPrimarySuppliers(search);

            return Json(SubjectsToTypeaheadReslt(result), JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> FindSuppliers(string search)
        {
            var result = await _identSearchService.FindSuppliers(search);

            return Json(SubjectsToTypeaheadReslt(result), JsonRequestBehavior.DenyGet);
        }

        public async Task<JsonResult> FindSubjects(string search)
        {
            // Unlike the supplier searches, this one calls the Pantheon subject client directly
            // with the user's token.
            var result = await _pantheonApiSubjectClient.GetSubjectsAsync(CurrentUser.PantheonWebApiToken, search);

            return Json(SubjectsToTypeaheadReslt(result), JsonRequestBehavior.DenyGet);
        }

        private IEnumerable<SubjectTypeaheadViewModel> SubjectsToTypeaheadReslt(IEnumerable<PaSubject> subjects)
        {
            // The anonymous object is built once per call, and every mapped item refers to this
            // same instance.
            var localizationBundle = new
            {
                Company = Localizer.Loc.Company,
                Title = Localizer.Loc.Title,
                Address = Localizer.Loc.Address,
                Post = Localizer.Loc.Post,
                VatNumber = Localizer.Loc.VatNumber
            };

            var result = Mapper.Map<List<SubjectTypeaheadViewModel>>(subjects);

            // Select is deferred, so Localization is assigned while the JsonResult enumerates the
            // sequence during serialization, after the action has returned.
            return result.Select(s =>
            {
                s.Localization = localizationBundle;
                return s;
            });
        }
    }
}
