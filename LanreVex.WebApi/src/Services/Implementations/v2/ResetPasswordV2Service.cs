/*
 * Handles a forgotten-password request in three steps that run in order, stopping at the first
 * failure. First it checks that the request's domain belongs to a known site. Then it looks up the
 * user's email and resets the password through the SQL manager. Last, it emails the new password
 * to that address. Every failure comes back as an EmailMessageResponse with Status false and a
 * short reason code.
 */
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations.v2;

public class ResetPasswordV2Service : IResetPasswordV2Service
{
    private readonly AppSettings _appSettings;

    private readonly ISqlResetPasswordManager _sqlResetPasswordManager;

    private readonly IEmailSendV2Service _emailSendService;

    private readonly ISiteManager _siteManager;

    public ResetPasswordV2Service(IOptions<AppSettings> appSettings, ISqlResetPasswordManager sqlResetPasswordManager,
        IEmailSendV2Service emailSendService, ISiteManager siteManager)
    {
        _appSettings = appSettings.Value;

        _sqlResetPasswordManager = sqlResetPasswordManager;

        _emailSendService = emailSendService;

        _siteManager = siteManager;
    }

    /// <summary>
    /// The email step needs Password and Email from the reset result, so it can only run after
    /// ResetPasswordForUser reports Success.
    /// </summary>
    public EmailMessageResponse ResetPassword(ForgotPasswordRequest dto)
    {
        EmailMessageResponse domainError = VerifyDomain(dto.Domain);
        if (domainError != null)
            return domainError;

        var res = ResetPasswordForUser(dto);
        if (!res.Success)
        {
            return new EmailMessageResponse { Status = false, Message = GetErrorReason(res) };
        }

        return SendResetPasswordEmail(dto, res);
    }

    /// <summary>
    /// Returns null when the domain is found, so to the caller null means "no error".
    /// </summary>
    private EmailMessageResponse VerifyDomain(string domain)
    {
        var site = _siteManager.FindByDomainName(domain);

        if (site == null)
            return new EmailMessageResponse { Status = false, Message = "InvalidDomain" };

        return null;
    }

    /// <summary>
    /// If GetUserEmail fails, its response is returned unchanged and no reset happens. Otherwise
    /// PaWeb and Email are written onto the same dto before it is passed to ResetPassword.
    /// </summary>
    private ForgotPasswordResponse ResetPasswordForUser(ForgotPasswordRequest dto)
    {
        var ret = _sqlResetPasswordManager.GetUserEmail(dto);

        if (!ret.Success)
        {
            return ret;
        }

        dto.PaWeb = _sqlResetPasswordManager.GetPaWeb(dto.Username);
        dto.Email = ret.Email;

        return _sqlResetPasswordManager.ResetPassword(dto);
    }

    private EmailMessageResponse SendResetPasswordEmail(ForgotPasswordRequest dto, ForgotPasswordResponse res)
    {
        // The generated password from the reset result is substituted into the localized body
        // template.
        string emailBody = String.Format(LanreVex_Data.Localizations.Localizer.Loc.NewUserPassword, res.Password);

        var emailModel = new EmailMessageRequest
        {
            EmailFrom = _appSettings.SmtpConfig.SenderAddress,
            EmailTo = new string[] { res.Email },
            Message = emailBody,
            Subject = LanreVex_Data.Localizations.Localizer.Loc.NewUserPasswordSubject
        };

        var result = _emailSendService.SendEmail(dto.Username, dto.Domain, emailModel);

        return result;
    }
    /// <summary>
    /// InvalidUsername is checked first, so if both flags are set the result is
    /// "UserNotFoundError". Any other failure maps to "ErrorEmail".
    /// </summary>
    private string GetErrorReason(ForgotPasswordResponse res)
    {
        if (res.InvalidUsername)
            return "UserNotFoundError";
        if (res.InvalidDomain)
            return "InvalidDomainError";

        return "ErrorEmail";
    }
}
