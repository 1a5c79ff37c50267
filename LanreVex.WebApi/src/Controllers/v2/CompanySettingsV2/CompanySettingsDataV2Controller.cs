/*
 * Serves the company settings screen. GET builds basic data, note and fiscalization from one read
 * of system parameters and company data. The info endpoint projects system parameters through
 * AutoMapper and keeps the first row. Update passes the DTO to the settings service and turns any
 * returned message into a failure body. The logo endpoints read, replace or remove the image
 * bytes, and the two write endpoints save the unit of work. The partner lookup maps filtered
 * subjects to trimmed contract objects.
 */
using LanreVex.WebApi.Contracts.v2.CompanySettingsV2;
using LanreVex.WebApi.Security;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;

namespace LanreVex.WebApi.Controllers.v2.CompanySettingsV2;

[SeltatixAuthorize]
[Route("api/v2/company-settings/data")]
[ApiController]
public class CompanySettingsDataV2Controller(
    ITPaSysParamManager sysParamManager,
    IMapper mapper,
    IVpaSysParamManager vpaSysParamManager,
    ISubjectManager subjectManager,
    IUnitOfWork unitOfWork,
    ICompanySettingsFiscalizationV2Service companySettingsFiscalizationService,
    ICompanySettingsV2Service companySettingsService
    ) : ControllerBase
{
    private readonly ITPaSysParamManager _sysParamManager = sysParamManager;
    private readonly IMapper _mapper = mapper;
    private readonly IVpaSysParamManager _vpaSysParamManager = vpaSysParamManager;
    private readonly ISubjectManager _subjectManager = subjectManager;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly ICompanySettingsFiscalizationV2Service _companySettingsFiscalizationService = companySettingsFiscalizationService;
    private readonly ICompanySettingsV2Service _companySettingsService = companySettingsService;

    [HttpGet]
    public CompanySettingsData Get()
    {
        // Both values are read once and handed to every section builder, so all three sections
        // come from the same read.
        var paSysParam = _companySettingsService.GetCompanySettingsParams();
        var companyData = _companySettingsService.GetCompanyData();
        return new CompanySettingsData
        {
            BasicData = _companySettingsService.GetCompanyBasicDataSettings(companyData, paSysParam),
            Note = _companySettingsService.GetCompanyNoteSettings(companyData),
            Fiscalization = _companySettingsFiscalizationService.GetBasic(companyData, paSysParam)
        };
    }

    [HttpGet("info")]
    public CompanyInfo GetInfo()
    {
        var query = _mapper.ProjectTo<CompanyInfo>(_sysParamManager.Get());
        // Returns null when the parameter query yields no rows.
        return query.FirstOrDefault();
    }

    [HttpPut]
    public ActionResult Update(CompanySettingsDataUpdate dto)
    {
        var message = _companySettingsService.Update(dto);

        // A null or empty message means the service accepted the update.
        if (string.IsNullOrEmpty(message))
        {
            return Ok();
        }

        // Failures are still sent with status 200, so clients must inspect Success and Message
        // instead of the status code.
        return Ok(new { Success = false, Message = message });
    }

    [HttpGet("logo")]
    public byte[] GetLogo()
    {
        // This is null when no parameter row exists or the row has no image.
        var cLogo = _vpaSysParamManager.Get().Select(c => c.AcCompanyImage).FirstOrDefault();
        if (cLogo is not null)
        {
            return cLogo;
        }
        return null;
    }

    [HttpPost("update-logo")]
    public ActionResult UpdateLogo(CompanySettingsLogoUpdate dto)
    {
        // Convert.FromBase64String throws on null or malformed input before SetLogo runs, so a bad
        // payload stores nothing.
        var bytes = Convert.FromBase64String(dto.Logo);
        _vpaSysParamManager.SetLogo(bytes);
        _unitOfWork.Save();
        return Ok();
    }

    [HttpDelete("delete-logo")]
    public ActionResult DeleteLogo()
    {
        _vpaSysParamManager.DeleteLogo();
        _unitOfWork.Save();
        return Ok();
    }

    [HttpGet("partners-lookup")]
    public List<CompanyPartner> PartnersLookup(string search)
    {
        // Null or empty name, address and postal code become empty strings, and other values are
        // trimmed, so "  abc  " becomes "abc". CompanyId and VatNumber are passed through
        // unchanged.
        return _subjectManager.GetFiltered(search).Select(x => new CompanyPartner
        {
            CompanyId = x.AcSubject,
            Title = !string.IsNullOrEmpty(x.AcName2) ? x.AcName2.Trim() : string.Empty,
            Address = !string.IsNullOrEmpty(x.AcAddress) ? x.AcAddress.Trim() : string.Empty,
            PostalCode = !string.IsNullOrEmpty(x.AcPost) ? x.AcPost.Trim() : string.Empty,
            VatNumber = x.AcCode
        }).ToList();
    }
}
