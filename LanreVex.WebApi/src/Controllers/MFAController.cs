/*
 * Requests a multi-factor authentication code for the signed-in user through an external MFA
 * service. Username, id and domain come from the request's claims. They are used to load the
 * user's contact record, phone number, stored encryption parameters and site. From these values an
 * encrypted string is built and sent with the phone number and token settings. The service's
 * boolean reply becomes 200 or 400.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Helpers;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using SELTATIX.MFA;
using SELTATIX.MFA.Contracts;

namespace LanreVex.WebApi.Controllers;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class MFAController : ControllerBase
{
    private readonly ITPaSysParamSysManager _tPaSysParamSysManager;
    private readonly ISiteManager _siteManager;
    private readonly AppSettings _appSettings;
    private readonly ITHeSetSubjContactManager _tHeSetSubjContactManager;
    private readonly ISubjectContactAddressManager _subjectContactAddressManager;
    
    public MFAController(
        IOptions<AppSettings> appSettings,
        ITPaSysParamSysManager tPaSysParamSysManager,
        ISiteManager siteManager,
        ITHeSetSubjContactManager tHeSetSubjContactManager,
        ISubjectContactAddressManager subjectContactAddressManager  )
    {

        _appSettings = appSettings.Value;
        _tPaSysParamSysManager = tPaSysParamSysManager;
        _siteManager = siteManager;
        _tHeSetSubjContactManager = tHeSetSubjContactManager;
        _subjectContactAddressManager = subjectContactAddressManager;
    }
    
     [HttpGet]
    [Route("RequestCode")]
    public async Task<ActionResult> RequestCode()
    {
       
        // The contact's subject and number select the phone below, so this lookup has to come
        // first.
        var subjSetSubjContact = _tHeSetSubjContactManager.GetByUsername(UserClaimsHelper.Username(User));
        var phoneNumber = _subjectContactAddressManager.GetUserPhone(subjSetSubjContact.AcSubject,subjSetSubjContact.AnNo);
        var data = _tPaSysParamSysManager.GetEncData(UserClaimsHelper.Id(User));
        var site = _siteManager.FindByDomainName(UserClaimsHelper.Domain(User));
        
        // The exception for missing encryption data or site is thrown before the try block, so it
        // is not turned into a 400 like failures of the service call.
        if (data is null || site is null)
        {
            throw new Exception();
        }
        
        // A worker contact with non-ASCII characters is passed as an empty string. A site without
        // its own user name falls back to the caller's username.
        var enc = WebApiDomain.Helpers.SqlPasswordHelper.GenerateEncString( 
            data.AcSerialNo,
            data.AnBuildNo,
            data.AnOldBuildNo,
            UserClaimsHelper.Username(User),
            data.AcCode,
            AsciiHelper.HasNonASCIIChars(data.AcWorkerContact) ? string.Empty : data.AcWorkerContact,
            site.DatabaseName,
            string.IsNullOrEmpty(site.UserName) ? UserClaimsHelper.Username(User) : site.UserName,
            "SELTATIX"
        );
        var encVal =  WebApiDomain.Helpers.SqlPasswordHelper.EncryptEncString(enc);
        // A new client is built on each request from the configured MFA API URL.
        var client = new TelbeViaMFAClient(_appSettings.MFAApiUrl); 
        try 
        {
            // Null token length and valid hours become zero through GetValueOrDefault, and the
            // token length is cast to int.
            return await client.RequestCode(new MFAApiCodeRequest{
                Enc = encVal,
                PhoneNumber = phoneNumber,
                TokenLength = (int)data.anMFATokenLen.GetValueOrDefault(), 
                ValidHours = data.AnMFAValidHours.GetValueOrDefault()
            }) ? Ok() : BadRequest();
           
        }
        catch (Exception ex)
        {
            // Any exception from the service call is returned as a 400 carrying its message.
            return BadRequest(ex.Message);
        }
       
    }
   
}
