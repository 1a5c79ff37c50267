/*
 * Builds the page for printing issued-invoice reports. The action fills ViewBag with lookup lists
 * fetched from several Pantheon API clients, each called with the current user's token, and maps
 * most of them through AutoMapper. It then asks the reports client for report trees of up to four
 * forms and adds a model entry only for trees that come back non-empty. Each call is awaited
 * before the next starts, so the calls run one after another.
 */
using SELTATIX.Contracts.Enums;
using LanreVex.BackOffice.Attributes;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Controllers
{
    public partial class ReportsController : SeltatixController
    {
        [SiteHelp(HelpId = "1000001625", ExampleHelpId = "1000003437")]
        public async Task<ActionResult> IssuedInvoicesPrint()
        {
            var model = new IssuedInvoicesBillingGridModel();

            // OrderBy is deferred, so ViewBag holds a lazy sequence that is sorted by Id only when
            // the view enumerates it; the same holds for the other two document-type lists.
            var docTypes = AutoMapper.Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetIssuedInvoicesBillingDocTypes(CurrentUser.PantheonWebApiToken));
            ViewBag.DocTypes = docTypes.OrderBy(o => o.Id);

            // KEP document types are fetched for every user, even though the KEP report tree below
            // is requested only for MK localization.
            var docTypesKEP = AutoMapper.Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetKEPDocTypes(CurrentUser.PantheonWebApiToken));
            ViewBag.DocTypesKEP = docTypesKEP.OrderBy(o => o.Id);

            var docTypesNegProcurement = AutoMapper.Mapper.Map<List<DocTypeViewModel>>(await _pantheonApiDocumentTypeClient.GetDocTypeNegProcurement(CurrentUser.PantheonWebApiToken));
            ViewBag.DocTypesNegProcurement = docTypesNegProcurement.OrderBy(o => o.Id);

            ViewBag.EnuCodes =
                AutoMapper.Mapper.Map<List<DropdownModel>>(await _pantheonApiFiscalWorkPlaceClient
                    .GetFiltered(CurrentUser.PantheonWebApiToken, string.Empty));

            ViewBag.Buyers =
                AutoMapper.Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient
                    .GetBuyersAsync(CurrentUser.PantheonWebApiToken, string.Empty));

            ViewBag.Users =
                AutoMapper.Mapper.Map<List<UserDropdownViewModel>>(await _pantheonApiUserClient
                    .GetSysUsers(CurrentUser.PantheonWebApiToken, null));

            ViewBag.Departments =
                AutoMapper.Mapper.Map<List<DropdownModel>>(await _pantheonApiDepartmentClient
                    .GetAsync(CurrentUser.PantheonWebApiToken));

            ViewBag.Warehouses =
                AutoMapper.Mapper.Map<List<DropdownModel>>(await _pantheonApiSubjectClient
                    .GetWarehouses(CurrentUser.PantheonWebApiToken, true, ""));

            // Payment methods reach the view as the client returns them, without AutoMapper
            // mapping.
            ViewBag.PaymentTypes = await _pantheonApiPaymentMethodClient
                .GetPaymentMethodsAsync(CurrentUser.PantheonWebApiToken);

            var primaryClassif = await _pantheonApiTheSetCategoryTypeClient
               .GetIdentPrimaryClassifAsync(CurrentUser.PantheonWebApiToken);
            var secondaryClassiff = await _pantheonApiTheSetCategoryTypeClient
                .GetIdentSocendaryClassifAsync(CurrentUser.PantheonWebApiToken);

            // SelectList reads the "Id" and "Name" properties by name, so both must exist on the
            // classification items or rendering fails when the list is enumerated.
            ViewBag.PrimaryCategories = new SelectList(primaryClassif, "Id", "Name");
            ViewBag.SecondaryCategories = new SelectList(secondaryClassiff, "Id", "Name");

            // The filter is an exact, case-sensitive match on "I", and like OrderBy it runs only
            // when the view enumerates the result.
            ViewBag.SubjTypes = (await _productPriceItemsService.GetSubjTypes()).Where(x => x.Type == "I");

            // Starting with an empty list means the view always receives a non-null collection,
            // even when every report lookup below returns nothing.
            model.MultiReportTree = new List<MultipleReportTreeViewModel>();

            // The form name selects which report tree comes back; a null or empty result skips the
            // group, so a form without reports adds no entry.
            var irb = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometObracunIzdRacIzdRac");
            if (irb != null && irb.Count > 0)
            {
                // Id is a fixed string, Type takes its text from Loc, and FormatReportTree shapes
                // the raw tree using _authInfo.
                model.MultiReportTree.Add(
                    new MultipleReportTreeViewModel
                    {
                        Id = "IssuedInvoicesBilling",
                        Type = Loc.RetailReceivedBillsBilling,
                        ReportTreeViewModel = ReportsHelper.FormatReportTree(irb, _authInfo)
                    }
                );
            }

            var irbdp = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometObracunIzdRacRazVCeni");
            if (irbdp != null && irbdp.Count > 0)
            {
                model.MultiReportTree.Add(
                    new MultipleReportTreeViewModel
                    {
                        Id = "IssuedInvoicesBillingDiffInPrice",
                        Type = Loc.PriceDifferenceCalculation,
                        ReportTreeViewModel = ReportsHelper.FormatReportTree(irbdp, _authInfo)
                    }
                );
            }

            var tdr = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometTDR");
            if (tdr != null && tdr.Count > 0)
            {
                model.MultiReportTree.Add(
                    new MultipleReportTreeViewModel
                    {
                        Id = "TradeRecords",
                        Type = Loc.TradeRecords,
                        ReportTreeViewModel = ReportsHelper.FormatReportTree(tdr, _authInfo)
                    }
                );
            }

            // Users with any other localization never trigger the KEP report request, so their
            // model holds at most three entries.
            if (CurrentUser.Localization == Localization.Code.MK)
            {
                var kep = await _pantheonApiTPaReportsClient.GetReportTreeForFormAsync(CurrentUser.PantheonWebApiToken, "TPrometKEPU");
                if (kep != null && kep.Count > 0)
                {
                    model.MultiReportTree.Add(
                        new MultipleReportTreeViewModel
                        {
                            Id = "KEP",
                            Type = Loc.KEP,
                            ReportTreeViewModel = ReportsHelper.FormatReportTree(kep, _authInfo)
                        }
                    );
                }
            }

            // Entries appear in MultiReportTree in the order of the checks above: billing, price
            // difference, trade records, then KEP.
            return View(model);
        }
    }
}
