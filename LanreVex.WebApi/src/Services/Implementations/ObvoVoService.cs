/*
 * Calls a remote support service at the URL from AppSettings and encrypts each outgoing parameter
 * together with a timestamp. Each public call first gets the service's current time through GetTs
 * and moves it one minute ahead. It then prefixes every value with that stamp before encrypting
 * it, and sends the request on a newly built client. DecryptParam reverses this layout by
 * splitting the decrypted text and keeping the part after the stamp.
 */
using Microsoft.Extensions.Options;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using System;
using System.Threading.Tasks;
using SELTATIX.ObvoVo;
using SELTATIX.ObvoVo.Contracts;

namespace LanreVex.WebApi.Services.Implementations;

public class ObvoVoService : IObvoVoService
{
    private readonly AppSettings _appSettings;
    private readonly IHostSupportSuperManager _hostSupportSuperManager;

    public ObvoVoService(IOptions<AppSettings> appSettings, IHostSupportSuperManager hostSupportSuperManager)
    {
        _appSettings = appSettings.Value;
        _hostSupportSuperManager = hostSupportSuperManager;
    }

    /// <summary>
    /// Builds a new client from the configured URL on every call; the service keeps no client of
    /// its own.
    /// </summary>
    private CloudSupportClient client()
    {
        return new CloudSupportClient(_appSettings.ObvoVoApiUrl);
    }

    public async Task<string> GetTimestamp()
    {
        var client = this.client();

        // Any failure of the remote call is swallowed and reported to the caller as null rather
        // than as an exception.
        try
        {
            var result = await client.GetTimestamp();
            return result;
        }
        catch
        {
            return null;
        }
    }

    public async Task<ActivateSupportResponse> ActivateSupport(CloudSupportActivateRequest req)
    {
        var ts = await this.GetTs();

        var request = new ActivateSupportRequest
        {
            PartnerSiteParam1 = EncryptParam(ts, req.Username),
            PartnerSiteParam2 = EncryptParam(ts, req.Password)
        };

        var client = this.client();
        var result = await client.ActivateSupport(request);

        return result;
    }

    public async Task<HostSupportResponse> HostSupport(HostSupportRequest req)
    {
        var ts = await this.GetTs();

        // Only the encrypted SupportRequestID goes into the outgoing request; other fields of req
        // are not sent.
        var request = new HostSupportRequest
        {
            SupportRequestID = EncryptParam(ts, req.SupportRequestID)
        };

        var client = this.client();
        var result = await client.HostSupport(request);

        return result;
    }

    public async Task<HostSupportLoggedInResponse> HostSupportLoggedIn(HostSupportLoggedInRequest req)
    {
        var ts = await this.GetTs();

        var request = new HostSupportLoggedInRequest
        {
            SupportRequestID = EncryptParam(ts, req.SupportRequestID),
            PartnerSiteUsername = EncryptParam(ts, req.PartnerSiteUsername)
        };

        var client = this.client();
        var result = await client.HostSupportLoggedIn(request);

        return result;
    }

    public async Task<string> GetTs()
    {
        var apiTs = await GetTimestamp();

        // Parses the server time with the exact pattern, adds one minute and formats it back the
        // same way, so 23:59:30 becomes 00:00:30 of the next day.
        DateTime date = DateTime.ParseExact(apiTs, "dd.MM.yyyy HH:mm:ss", null);

        return date.AddMinutes(1).ToString("dd.MM.yyyy HH:mm:ss");
    }

    public string EncryptParam(string ts, string value)
    {
        return SqlPasswordHelper.EncryptEncString($"{ts} {value}");
    }

    public string DecryptParam(string value)
    {
        var contract = _hostSupportSuperManager.Decrypt(value);

        var re = contract.Split(' ');
        // The stamp holds one space between date and time, so "date time value" splits into three
        // parts and index 2 is the value; a value that contains spaces yields only its first word.
        var decryptedValue = re[2];

        return decryptedValue;
    }
}
