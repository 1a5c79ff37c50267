/*
 * Exposes the company's Google API key through GET and PUT. Reads come from the travel order
 * manager and writes go through the company manager. The unit of work is saved only when the
 * submitted key differs from the stored one.
 */
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Controllers.v2.CompanySettingsV2
{
    [SeltatixAuthorize]
    [ApiController]
    [Route("api/v2/company-settings/api-keys")]
    public class CompanySettingsApiKeysV2Controller : ControllerBase
    {
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ICompanyManager _companyManager;
        private readonly IUnitOfWork _unitOfWork;

        public CompanySettingsApiKeysV2Controller(ITravelOrderManager travelOrderManager, 
            ICompanyManager companyManager,
            IUnitOfWork unitOfWork)
        {
            _travelOrderManager = travelOrderManager;
            _companyManager = companyManager; 
            _unitOfWork = unitOfWork;
        }

        [HttpGet]
        public CompanySettingsApiKeys Get()
        {
            return new CompanySettingsApiKeys
            {
                GoogleApiKey = _travelOrderManager.GetGoogleApiKey()
            };
        }

        [HttpPut]
        public ActionResult Update(CompanySettingsApiKeys apiKeys)
        {
            // Reuses Get so that the comparison reads the key from the same source as the GET
            // endpoint.
            var keys = Get();
            var changed = false;
            // String inequality here is ordinal and case-sensitive, and null differs from any
            // value, so sending null for a stored key counts as a change.
            if(keys.GoogleApiKey != apiKeys.GoogleApiKey)
            {
                _companyManager.SetGoogleApiKey(apiKeys.GoogleApiKey);
                changed = true;
            }
            // No write happens for an unchanged key, and the response is Ok in both cases.
            if(changed) _unitOfWork.Save();

            return Ok();
        }
    }
}
