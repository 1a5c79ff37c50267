/*
 * Builds an encoded parameter string for one user and returns null when the user name is unknown.
 * It reads three sources in turn: the user row, the first system parameter row (serial and build
 * numbers) and the first parameter row's own-company code. It then passes them, with a timestamp,
 * to `_aionManager.GetEncParameter`.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations;

public class EncParamService(
    IAionManager aionManager,
    ITPaSysParamSysManager tPaSysParamSysManager,
    ITPaSysParamManager tPaSysParamManager,
    ISysUserManager sysUserManager) : IEncParamService
{
    private readonly IAionManager _aionManager = aionManager;
    private readonly ITPaSysParamSysManager _tPaSysParamSysManager = tPaSysParamSysManager;
    private readonly ITPaSysParamManager _tPaSysParamManager = tPaSysParamManager;
    private readonly ISysUserManager _sysUserManager = sysUserManager;

    public string GetEncParameter(string username, string domain, DateTime? datetime = null)
    {
        var query = _sysUserManager.Get()
                .Select(us => new
                {
                    us.AcUserId,
                    us.AnUserId,
                    us.AcWorker,
                    us.AcSubjectWorker
                });
        // Matching is on `AcUserId`. No match gives null; more than one row with the same id makes
        // `SingleOrDefault` throw.
        var user = query.SingleOrDefault(u => u.AcUserId == username);
        if (user is null)
        {
            return null;
        }

        var query1 = _tPaSysParamSysManager.Get().Select(p => new
        {
            p.AnBuildNo,
            p.AnOldBuildNo,
            p.AcSerialNo
        });
        // Only the first system parameter row is used, and no ordering is applied.
        var res = query1.FirstOrDefault();


        var ourCompanyQuery = _tPaSysParamManager.Get()
            .Include(p => p.AcOurCompanyNavigation);
        var ourCompanyResult = ourCompanyQuery.FirstOrDefault();
        // Stays empty when there is no parameter row or it has no linked company.
        var companyCode = "";
        if (ourCompanyResult?.AcOurCompanyNavigation != null)
        {
            companyCode = ourCompanyResult.AcOurCompanyNavigation.AcCode;
        }

        // The timestamp is twelve digits, year down to minute. It uses local time unless the
        // caller passes a `datetime`.
        return _aionManager.GetEncParameter((datetime ?? DateTime.Now).ToString("yyyyMMddHHmm"),
            res.AcSerialNo, res.AnBuildNo, res.AnOldBuildNo, username, companyCode, user.AcSubjectWorker, domain);
    }
}
