/*
 * Exposes the company's Google API key as a settings resource. GET reads the key through the
 * travel order manager. PUT compares the incoming key with that value, writes it through the
 * company manager, and saves the unit of work only when the key differs.
 */
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Security;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using Microsoft.AspNetCore.Mvc;

namespace LanreVex.WebApi.Controllers.v2.CompanySettingsV2;

[SeltatixAuthorize]
[Route("api/v2/company-settings/api-keys")]
[ApiController]
public class CompanySettingsApiKeysV2Controller(
    ITravelOrderManager travelOrderManager,
    ICompanyManager companyManager,
    IUnitOfWork unitOfWork) : ControllerBase
{
    private readonly ITravelOrderManager _travelOrderManager = travelOrderManager;
    private readonly ICompanyManager _companyManager = companyManager;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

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
        var apiKeysOriginal = this.Get();
        var changed = false;
        // Plain string inequality is used here, so null and an empty string count as different
        // keys and trigger a write.
        if (apiKeysOriginal.GoogleApiKey != apiKeys.GoogleApiKey)
        {
            _companyManager.SetGoogleApiKey(apiKeys.GoogleApiKey);
            changed = true;
        }
        if (changed)
        {
            // An unchanged key touches no storage, but the request still returns 200.
            _unitOfWork.Save();
        }
        return Ok();
    }
}
