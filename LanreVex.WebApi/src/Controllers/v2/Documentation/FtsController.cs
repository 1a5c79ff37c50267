/*
 * Forwards full-text search status and search requests to a SOAP service. Each call is
 * authenticated with an encrypted credential string built from the caller's claims. GetEncData
 * combines per-user parameters from the system-parameter manager with the site matched by the
 * caller's domain, and both endpoints pass the result as the first SOAP argument. Search results
 * can optionally be turned into document ids through the document manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using FtsSoapService;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
namespace LanreVex.WebApi.Controllers.v2.Documentation
{
    [Authorize]
    [ApiController]
    [Route("api/v2/documentation/fts")]
    public class FtsController : ControllerBase
    {
        private readonly ITmnDocumentManager _documentManager;
        private readonly ILogger<FtsController> _logger;
        private readonly IMapper _mapper;
        private readonly UploadPASoapClient _soapClient;
        private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
        private readonly ISiteManager _siteManager;
        public FtsController(
            ITmnDocumentManager documentManager,
            ILogger<FtsController> logger,
            IMapper mapper,
            UploadPASoapClient soapClient,
            ITPaSysParamSysManager tPaSysParamSysManager,
            ISiteManager siteManager)
        {
            _documentManager = documentManager;
            _mapper = mapper;
            _logger = logger;
            _soapClient = soapClient;
            _tPaSysParamSysManager = tPaSysParamSysManager;
            _siteManager = siteManager;
        }
        [HttpGet("status")]
        public async Task<ActionResult<FtsStatusResponse>> GetFtsStatusAsync(CancellationToken cancellationToken)
        {
            // WaitAsync stops waiting when the request is cancelled, but the SOAP call itself
            // keeps running.
            var ftsStatus = await _soapClient.GetFTSAsync(GetEncData()).WaitAsync(cancellationToken);

            // The enabled flag is true only when the status equals "enabled" ignoring case, so any
            // other text or null gives false while the raw status is still returned.
            return Ok(new FtsStatusResponse(
                ftsStatus,
                string.Equals(ftsStatus, "enabled", StringComparison.OrdinalIgnoreCase)));
        }
        [HttpPost("search")]
        public async Task<FtsSearchResponse> SearchAsync(FtsSearchRequest request, CancellationToken cancellationToken)
        {
            // Blank or whitespace-only content is rejected before any SOAP call, giving a failure
            // with an empty id list.
            if (string.IsNullOrWhiteSpace(request.Content))
            {
                return new FtsSearchResponse(false, string.Empty, new List<int>(), "Search content is empty.");
            }
            // Content is trimmed, and a missing pattern or filter is sent as an empty string
            // rather than null.
            var searchResponse = await _soapClient.SearchFTSAsync(
                GetEncData(),
                request.Content.Trim(),
                request.FileSearchPattern ?? string.Empty,
                request.Filter ?? string.Empty);
            if (string.IsNullOrWhiteSpace(searchResponse))
            {
                return new FtsSearchResponse(false, searchResponse, new List<int>(), "FTS returned an empty result.");
            }
            // Id mapping is opt-in; when it is not requested, the response carries an empty list.
            var documentIds = request.MapDocumentIds
                ? _documentManager.MapSearchResultToDocumentIds(searchResponse).ToList()
                : new List<int>();
            return new FtsSearchResponse(true, searchResponse, documentIds);
        }
        private string GetEncData()
        {
            var domain = UserClaimsHelper.Domain(User);
            var id = UserClaimsHelper.Id(User);
            var userName = UserClaimsHelper.Username(User);

            var encData = _tPaSysParamSysManager.GetEncData(id);
            var site = _siteManager.FindByDomainName(domain);
            // Without the user's parameters or a site matching the domain there is nothing to
            // build, so null is returned and sent as the credential.
            if (encData == null || site == null) return null;

            // A worker contact with any non-ASCII character is replaced by an empty string before
            // it goes into the credential.
            var acWorkerContact = AsciiHelper.HasNonASCIIChars(encData.AcWorkerContact) ? string.Empty : encData.AcWorkerContact;
            // The site's configured user name is used when present, otherwise the claims user
            // name.
            var strEncryptedString = SqlPasswordHelper.GenerateEncString(encData.AcSerialNo, encData.AnBuildNo,
                encData.AnOldBuildNo,
                userName,
                encData.AcCode, acWorkerContact, site.DatabaseName, string.IsNullOrEmpty(site.UserName) ? userName : site.UserName,
                "SELTATIX");

            var strEncPassword = SqlPasswordHelper.EncryptEncString(strEncryptedString);
            return strEncPassword;
        }
    }
}
