/*
 * Serves the fixed-asset screens: a filter page with a JSON list for a DataTables grid, create and
 * edit forms that share the Create view, and JSON endpoints to save an asset, remove one or check
 * whether it is in use. All data access goes through the injected IFixedAssetsService. Saving
 * follows a fixed order: text fields from the form are converted onto the model, then validated,
 * and only a model without errors reaches the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [SiteHelp(HelpId = "1000002506")]
    [RedirectTabAuthorize(Roles = "SIFPART")]
    public class FixedAssetsController : Controller
    {
        private readonly IFixedAssetsService _fixedAssetsService;

        public FixedAssetsController(IFixedAssetsService fixedAssetsService)
        {
            _fixedAssetsService = fixedAssetsService;
        }

        /// <summary>
        /// The grid's type dropdown is filled from ValuesAll, while Create and Edit fill theirs
        /// from Values.
        /// </summary>
        public ActionResult Index()
        {
            var activeStatuses = ActiveStatusFlagHelper.Values;
            var vm = new FixedAssetsGridFilterModel();
            var typeSpecs = FixedAssetTypeSpecHelper.ValuesAll;

            ViewBag.ActiveStatuses = new SelectList(activeStatuses, "Id", "Name");
            ViewBag.TypeSpecs = new SelectList(typeSpecs, "Id", "Name");

            return View(vm);
        }

        [HttpPost]
        public async Task<JsonResult> FixedAssetsList(FixedAssetsGridFilterModel filterModel)
        {
            // Status and Type are read before mapping and copied onto the search model afterwards,
            // so the search carries the form's values whatever the mapping and SetFilteringData
            // produced; Type lands in Subtype.
            var filterStatus = filterModel.Status;
            var filterSubtype = filterModel.Type;
            var searchModel = DataTablesHelper.SetFilteringData(Mapper.Map<FixedAssetSearchModel>(filterModel), Request);

            // increase max length for table paging
            searchModel.Length = 50;
            searchModel.Status = filterStatus;
            searchModel.Subtype = filterSubtype;

            var resultPage = await _fixedAssetsService.GetFixedAssetsAsync(searchModel);

            // The service's result page and the filter model are combined into the DataTables
            // response; DenyGet matches the POST-only attribute.
            return Json(DataTablesHelper.GenerateDataTablesResponse(resultPage, filterModel), JsonRequestBehavior.DenyGet);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000003821")]
        public async Task<ActionResult> Create()
        {
            var typeSpecs = FixedAssetTypeSpecHelper.Values;

            ViewBag.TypeSpecs = new SelectList(typeSpecs, "Id", "Name");
            ViewBag.StatusTypes = Mapper.Map<List<DropdownModel>>(await _fixedAssetsService.GetFixedAssetStatusTypesAsync());
            
            // A new asset starts as one active unit with acquisition and activation dated today at
            // midnight local time, and Subtype preset to W.
            var vm = new FixedAssetCreateViewModel
            {
                Quantity = 1,
                Active = true,
                Subtype = "W",
                DateOfAcq = DateTime.Now.Date,
                DateOfActivation = DateTime.Now.Date
            };

            return View(vm);
        }

        [HttpGet]
        [SiteHelp(HelpId = "1000003821")]
        public async Task<ActionResult> Edit(string id, string type, DateTime? dateFrom = null, DateTime? dateTo = null)
        {
            var typeSpecs = FixedAssetTypeSpecHelper.Values;

            ViewBag.TypeSpecs = new SelectList(typeSpecs, "Id", "Name");
            ViewBag.StatusTypes = Mapper.Map<List<DropdownModel>>(await _fixedAssetsService.GetFixedAssetStatusTypesAsync());

            // The asset is loaded by id alone and copied into the same view model Create uses, so
            // one view serves new and existing assets.
            var asset = await _fixedAssetsService.GetFixedAssetAsync(id);
            var vm = GetViewModel(asset);

            return View("Create", vm);
        }

        [HttpPost]
        public async Task<ActionResult> Save(FixedAsset model)
        {
            // Conversion must run before validation and saving, since it fills DateOfAcq,
            // DateOfActivation and AmountAcq from their text fields.
            AppendFields(model);
            var validations = ValidateModel(model);

            if (!validations.Any())
            {
                var update = await _fixedAssetsService.SaveFixedAssetAsync(model);
                validations.Add("id", update.InventNum);
            }

            // With no errors, the list holds a single Key/Value pair, id with the saved inventory
            // number. Otherwise it holds one pair per invalid field with its localized message,
            // and nothing is saved.
            var response = validations.Select(e => new { Key = e.Key, Value = e.Value });

            return Json(response);
        }

        [HttpPost]
        public async Task<JsonResult> Remove(string id)
        {
            // The id is wrapped in a GetByIdRequest, and the service's response is returned
            // unchanged.
            var response = await _fixedAssetsService.Remove(new GetByIdRequest { Id = id });

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        [HttpPost]
        public async Task<JsonResult> IsFixedAssetInUse(string id)
        {
            var response = await _fixedAssetsService.IsFixedAssetInUse(new GetByIdRequest { Id = id });

            return Json(response, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Name must contain non-whitespace text. AmountAcqTxt may be blank but otherwise must
        /// parse as a decimal, so abc adds InvalidValue under AmountAcqTxt.
        /// </summary>
        private IDictionary<string, string> ValidateModel(FixedAsset fixedAsset)
        {
            var validations = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(fixedAsset.Name))
            {
                validations.Add("Name", Localizer.Loc.FieldIsRequired);
            }

            if (!string.IsNullOrWhiteSpace(fixedAsset.AmountAcqTxt) && !decimal.TryParse(fixedAsset.AmountAcqTxt, out _))
            {
                validations.Add("AmountAcqTxt", Localizer.Loc.InvalidValue);
            }

            return validations;
        }

        private void AppendFields(FixedAsset fixedAsset)
        {
            // Both dates are parsed from their string forms with the localized date format.
            fixedAsset.DateOfAcq = DateTimeHelper.GetDate(fixedAsset.DateOfAcqString, Localizer.Loc.DateFormat);
            fixedAsset.DateOfActivation = DateTimeHelper.GetDate(fixedAsset.DateOfActivationString, Localizer.Loc.DateFormat);

            // The parse result is ignored: blank or unparseable text leaves amount at zero, so
            // AmountAcq becomes 0, and ValidateModel reports the unparseable case.
            decimal.TryParse(fixedAsset.AmountAcqTxt, out var amount);
            fixedAsset.AmountAcq = amount;
        }

        /// <summary>
        /// Copies the stored asset's fields one by one onto the form model used by the Create view.
        /// </summary>
        private FixedAssetCreateViewModel GetViewModel(FixedAsset fixedAsset)
        {
            return new FixedAssetCreateViewModel
            {
                Active = fixedAsset.Active,
                AnQid = fixedAsset.AnQid,
                CarRegNo = fixedAsset.CarRegNo,
                DateOfAcq = fixedAsset.DateOfAcq,
                DateOfActivation = fixedAsset.DateOfActivation,
                InventNum = fixedAsset.InventNum,
                Name = fixedAsset.Name,
                Quantity = fixedAsset.Quantity,
                AmountAcq = fixedAsset.AmountAcq,
                SetOf = fixedAsset.SetOf,
                Type = fixedAsset.Type,
                TypeSpec = fixedAsset.TypeSpec
            };
        }
    }
}
