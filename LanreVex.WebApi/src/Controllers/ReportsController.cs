/*
 * Serves report information to authenticated callers: which reports are active, report trees for a
 * form, report lists for several forms, single report records, and the report a user last printed
 * for a print type. Lookups are delegated to three managers. The user's name and localization come
 * from the caller's claims through UserClaimsHelper. Null manager results become 404 responses.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System.Xml.Linq;

namespace LanreVex.WebApi.Controllers
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class ReportsController : ControllerBase
    {
        private readonly ITPaReportsManager _tPaReportsManager;
        private readonly ITPaUserSettingManager _tPaUserSettingManager;
        private readonly IVPaSysReportSelectManager _vPaSysReportSelectManager;
        private readonly IMapper _mapper;

        public ReportsController(ITPaReportsManager tPaReportsManager, ITPaUserSettingManager tPaUserSettingManager, IVPaSysReportSelectManager vPaSysReportSelectManager, IMapper mapper)
        {
            _tPaReportsManager = tPaReportsManager;
            _tPaUserSettingManager = tPaUserSettingManager;
            _vPaSysReportSelectManager = vPaSysReportSelectManager;
            _mapper = mapper;
        }

        [HttpPost]
        [Route("GetActiveReports")]
        public ActionResult<IEnumerable<string>> GetActiveReports(ActiveReportsRequest model)
        {
            var reports = _tPaReportsManager.GetActiveReports(model);
            if (reports != null)
            {
                return reports;
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetLastReportPrintForUser/{printType}")]
        public ActionResult<string> GetLastReportPrintForUser(string printType)
        {
            // The user's stored setting holds XML in AxData, which XDocument.Parse requires to be
            // well-formed. The Item under Items whose Id attribute equals printType carries the
            // last printed report as its text. For example, <Items><Item Id="A">R1</Item></Items>
            // with printType A returns R1.
            var result = _tPaUserSettingManager.GetReportSortByUserId(UserClaimsHelper.Username(User));
            if (result != null)
            {
                XDocument doc = XDocument.Parse(result.AxData);

                var lastPrintedReport = doc.Descendants("Items").Elements("Item").Where(n => n.Attribute("Id").Value == printType).FirstOrDefault();
                if (lastPrintedReport != null)
                {
                    return lastPrintedReport.Value.ToString();
                }
            }

            // Reached both when the user has no stored setting and when no Item matches printType.
            return NotFound();
        }

        [HttpGet]
        [Route("GetReportTreeForForm/{formName}")]
        public ActionResult<List<ReportTree>> GetReportTreeForForm(string formName)
        {
            // The caller's localization claim is passed to the manager along with the form name.
            var reportForForm = _tPaReportsManager.GetReportTreeForForm(formName, UserClaimsHelper.Localization(User));
            if (reportForForm != null)
            {
                return reportForForm;
            }
            return NotFound();
        }

        [HttpPost]
        [Route("GetReportListByFormNames")]
        public ActionResult<List<ReportTree>> GetReportListByFormNames(ActiveReportsRequest model)
        {
            // This uses the same request type as GetActiveReports, but reads only its Reports list
            // and passes it to the manager as form names.
            var reports = _vPaSysReportSelectManager.GetByFormNames(model.Reports);
            if (reports != null)
            {
                return _mapper.Map<List<ReportTree>>(reports);
            }
            return NotFound();
        }

        [HttpGet]
        [Route("GetReport/{report}")]
        public ActionResult<PaReport> GetReport(string report)
        {
            var result = _tPaReportsManager.GetById(report);
            if (result != null)
            {
                return _mapper.Map<PaReport>(result);
            }
            return NotFound();
        }
    }
}
