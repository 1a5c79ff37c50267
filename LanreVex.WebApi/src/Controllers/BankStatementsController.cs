/*
 * Imports an ISO/SEPA bank statement sent as base64-encoded XML. The action decodes the payload to
 * UTF-8 text, passes it to the bank statement manager and returns the imported header mapped into
 * a response model.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.Text;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.Extensions.Options;
using LanreVex.WebApiDomain.Extensions.Entities;

namespace LanreVex.WebApi.Controllers
{
    [Route("api/v1/bank-statements")]
    public class BankStatementsController : PantheonController
    {
        private readonly IBankStatementManager _bankStatementManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly AppSettings _appSettings;

        public BankStatementsController(
            IBankStatementManager bankStatementManager,
            IUnitOfWork unitOfWork,
            IOptions<AppSettings> appSettings)
        {
            _bankStatementManager = bankStatementManager;
            _unitOfWork = unitOfWork;
            _appSettings = appSettings.Value;
        }        

        [HttpPost("iso-sepa")]
        public ActionResult<ImportBankStatementResponseModel> ImportStatement(ImportStatementDataModel model)
        {
            // Convert.FromBase64String throws FormatException on malformed input, and the
            // exception propagates to the caller. The decoded bytes are always read as UTF-8,
            // whatever encoding the XML declaration names.
            var xmlBytes = Convert.FromBase64String(model.XmlDataEncoded);
            var xml = Encoding.UTF8.GetString(xmlBytes);

            var response = _bankStatementManager.ImportData(xml);

            // ToResponse maps the manager's result into the header part of the response.
            var data = new ImportBankStatementResponseModel()
            {
                ImportStatementHeader = response.ToResponse()
            };

            return data;
        }
    }
}
