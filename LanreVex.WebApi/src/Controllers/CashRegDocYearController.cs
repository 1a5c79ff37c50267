/*
 * Lists cash register journals with paging, sorting and totals, and exports received cash
 * documents to Excel. The list actions apply a default sort, take the filtered query from
 * ICashRegDocYearNoManager, count and page it, and project it to PaCashRegJournal. The export gets
 * company settings by creating a CompanyController that shares the current HttpContext. It then
 * maps that data and the journal rows into a LegacyExportRequestModel and streams the generated
 * workbook as a file.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Extensions;
using LanreVex_Data.Localizations;
using AutoMapper;
using SELTATIX.Exports.Models;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CashRegDocYearController : ControllerBase
    {
        private readonly AppSettings _appSettings;
        private readonly ICashRegDocYearNoManager _cashRegDocYearNoManager;
        private readonly IMapper _mapper;
        private readonly System.IServiceProvider _serviceProvider;
        private readonly SELTATIX.Exports.Interfaces.ILegacyExcelExportService _legacyExcelExportService;

        public CashRegDocYearController(IOptions<AppSettings> appSettings, ICashRegDocYearNoManager cashRegDocYearNoManager, IMapper mapper, System.IServiceProvider serviceProvider, SELTATIX.Exports.Interfaces.ILegacyExcelExportService legacyExcelExportService)
        {
            _appSettings = appSettings.Value;
            _cashRegDocYearNoManager = cashRegDocYearNoManager;
            _mapper = mapper;
            _serviceProvider = serviceProvider;
            _legacyExcelExportService = legacyExcelExportService;
        }

        #region Posting

        [HttpPost]
        [Route("GetCashRegJournals")]
        public PagedResultCashReg<PaCashRegJournal> GetCashRegJournals(CashRegJournalsListRequest data)
        {
            // PrepareSort is given "CashReg.Adtimeins" as the sort key to use for this request.
            data.PrepareSort("CashReg.Adtimeins");
            var cashregjournals = _cashRegDocYearNoManager.Get(data);

            // TotalItems and SumAmount cover the whole filtered set, while only Items is paged.
            // For 250 matching rows and a page of 50, TotalItems is 250, Items holds up to 50
            // rows, and SumAmount adds Anvalue over all 250. A null TakeAll is treated as false.
            var result = new PagedResultCashReg<PaCashRegJournal>
            {
                TotalItems = cashregjournals.Count(),
                Items = _mapper.ProjectTo<PaCashRegJournal>(cashregjournals.Paginate(data, data.TakeAll.HasValue ? data.TakeAll.Value : false)),
                SumAmount = cashregjournals.Sum(s => s.CashReg.Anvalue)
            };
            return result;
        }

        [HttpPost]
        [Route("GetJournalsByDocType")]
        public PagedResultCashReg<PaCashRegJournal> GetJournalsByDocType(CashRegJournalsListRequest data)
        {
            data.PrepareSort("CashReg.Adtimeins");
            // This uses the manager's doc-type filter instead of Get. Paginate is called without a
            // TakeAll argument, and SumAmount is left unset.
            var cashregjournals = _cashRegDocYearNoManager.GetByDocType(data);

            var result = new PagedResultCashReg<PaCashRegJournal>
            {
                TotalItems = cashregjournals.Count(),
                Items = _mapper.ProjectTo<PaCashRegJournal>(cashregjournals.Paginate(data)),
            };
            return result;
        }

        [HttpPost]
        [Route("received-cash-documents-export")]
        public async Task<FileResult> ReceivedCashDocumentsExport(CashRegJournalsListRequest data)
        {            
            // TakeAll is set to true on the request before it is sorted and passed to the manager.
            // The rows below are mapped without Paginate.
            data.TakeAll = true;
            data.PrepareSort("CashReg.Adtimeins");

            // The CompanyController is built from the service provider, so its dependencies are
            // resolved as for any controller.
            var controller = ActivatorUtilities.CreateInstance<CompanyController>(this._serviceProvider);
            // The controller is given this request's HttpContext before GetCurrentSubjectSettings
            // is awaited, so it sees the same user and request.
            controller.ControllerContext = new ControllerContext() { HttpContext = this.HttpContext };
            var settings = await controller.GetCurrentSubjectSettings();

            // The company settings and the journal rows are both converted to the export library's
            // models before they are handed to the Excel service.
            var settingsMapped = _mapper.Map<SELTATIX.Exports.Models.LegacyExportCompanyModel>(settings);
            var docData = _mapper.Map<System.Collections.Generic.List<SELTATIX.Exports.Models.CashRegJournalExportData>>(_cashRegDocYearNoManager.Get(data));
            var headers = new System.Collections.Generic.List<string>
            {
                Localizer.Loc.DocType,
                Localizer.Loc.DocTypeName,
                Localizer.Loc.CashregClose,
                Localizer.Loc.Customer,
                Localizer.Loc.DateAndTime,
                Localizer.Loc.Amount,
                Localizer.Loc.Year,
                Localizer.Loc.DocumentNumberHeader,
                Localizer.Loc.CompletionNumber
            };

            var title = Localizer.Loc.IssuedBillsSummary;
            var exportData = new SELTATIX.Exports.Models.LegacyExportRequestModel
            {
                Headers = headers,
                CompanyData = settingsMapped,
                FromTo = new(data.DateFrom, data.DateTo)
            };

            var stream = _legacyExcelExportService.GenerateExcel<SELTATIX.Exports.Models.CashRegJournalExportData>(exportData, docData, title);
            // The localized title serves both as the workbook title and as the download file name.
            // The content type is supplied by the export service.
            return File(stream, _legacyExcelExportService.ContentType, title);
        }
        #endregion
    }
}
