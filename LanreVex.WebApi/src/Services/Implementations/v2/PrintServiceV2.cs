/*
 * Generates a PDF for a print code by running an external report executable for the signed-in
 * user, then returns either the file's bytes or an error text. GeneratePdf finds the user's cached
 * session from the domain and username claims. It builds the process start info with connection
 * arguments and environment variables, runs the process under a timeout, and turns the JSON the
 * process prints into a response. Each call uses a new GUID to name the output file and tag its
 * log entries. The user is read from the current HTTP context, so every step needs an active
 * request.
 */
using System.Diagnostics;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WFApi.Contracts;
using System.Security.Claims;

using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace LanreVex.WebApi.Services.Implementations.v2
{
    public class PrintServiceV2 : IPrintServiceV2
    {
        private readonly ISessionCache _sessionCache;

        private readonly ILogger<PrintServiceV2> _logger;

        private readonly IHttpContextAccessor _httpContextAccessor;

        /// <summary>
        /// Read again from the current request on every access, so it only works while a request is
        /// being handled.
        /// </summary>
        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public PrintServiceV2(ISessionCache sessionCache, ILogger<PrintServiceV2> logger, IHttpContextAccessor httpContextAccessor)
        {
            _sessionCache = sessionCache;

            _logger = logger;

            _httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// The timeout is in milliseconds, so the default gives the process 10 seconds. When no
        /// session is cached for the user, the method returns Error "Unauthorized" and starts no
        /// process.
        /// </summary>
        public async Task<PrintingErrorResponse> GeneratePdf(string printCode, object dlparams, int timeout = 10000)
        {
            var guid = Guid.NewGuid();

            var session = _sessionCache.Get(UserClaimsHelper.Domain(User), UserClaimsHelper.Username(User));
            if (session == null)
            {
                return new PrintingErrorResponse { Error = "Unauthorized" };
            }

            var startInfo = PreparePrintProcess(printCode, guid, session, JsonConvert.SerializeObject(dlparams));

            var result = await ExecutePrintProcess(startInfo, timeout, guid);

            return await ProcessExecResult(result, guid);
        }

        private ProcessStartInfo PreparePrintProcess(string printCode, Guid guid, SessionInfo session, string data)
        {
            // Output goes to Printing/Output/<guid>.pdf under the application base directory, so
            // concurrent calls never share a file name.
            var genFilePath = GetGeneratedFilePath(guid + ".pdf");

            var sqlPassword = SqlPasswordHelper.FullPasswordEncrypt(session.Password, session.paWeb);

            // A separate copy of the executable is expected in Printing/<locale>/ for each
            // localization the user can have.
            var execPath = GetExecPath(Localization.CodeToString(UserClaimsHelper.Localization(User)));

            string execArgs = $"-s {session.ServerName} -d {session.DatabaseName} -u {session.UserName} -r {printCode} -f {genFilePath}";

            var startInfo = new ProcessStartInfo
            {
                FileName = execPath,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };

            // Each flag and each value is its own ArgumentList entry, so values containing spaces
            // are not split. A null value becomes an empty string, which keeps every flag paired
            // with a value.
            foreach (var arg in new[] { "-s", session.ServerName, "-d", session.DatabaseName, "-u", session.UserName, "-r", printCode, "-f", genFilePath })
                startInfo.ArgumentList.Add(arg ?? string.Empty);

            startInfo.EnvironmentVariables.Add("DL_PARAMS", data);
            startInfo.EnvironmentVariables.Add("DL_PASS", sqlPassword);

            // A fresh salt is made on every call, and pass_salt appends the lowercased server name
            // to it.
            string dl_salt = "print-" + Guid.NewGuid().ToString();
            string pass_salt = dl_salt + session.ServerName.ToLower();

            var dl_key = SqlPasswordHelper.EncryptEncString(pass_salt);

            startInfo.EnvironmentVariables.Add("DL_SALT", dl_salt);
            startInfo.EnvironmentVariables.Add("DL_KEY", dl_key);

            LogDebug("PreparePrintProcess", "Prepared print process",
                new { execPath, execArgs, guid = guid.ToString(), data, printCode });

            return startInfo;
        }

        private async Task<ExeResult> ExecutePrintProcess(ProcessStartInfo startInfo, int timeout, Guid guid)
        {
            using Process process = Process.Start(startInfo);

            using var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeout));

            // Reading standard output starts before the wait, so the child cannot block on a full
            // output pipe while this method waits for it to exit.
            var outputTask = process.StandardOutput.ReadToEndAsync();
            try
            {
                await process.WaitForExitAsync(cts.Token);
            }
            catch (OperationCanceledException)
            {
                // Killing the whole tree also stops any child processes the executable started.
                // The returned ResultCode 1 with Result "Timeout" makes ProcessExecResult report
                // "Timeout" as the error.
                process.Kill(entireProcessTree: true);

                LogError("ExecutePrintProcess", $"Print process timeout ({timeout}ms) error for {guid}");

                return new ExeResult { Result = "Timeout", ResultCode = 1 };
            }

            var output = await outputTask;

            // The executable is expected to print a JSON object with Result and ResultCode
            // properties, matching ExeResult.
            return JsonConvert.DeserializeObject<ExeResult>(output);
        }

        private async Task<PrintingErrorResponse> ProcessExecResult(ExeResult execResult, Guid guid)
        {
            PrintingErrorResponse result = new PrintingErrorResponse();
            // Code 0 means success, and Result then holds the path of the generated file. The file
            // is deleted after it is read, so each PDF is handed back only once.
            if (execResult.ResultCode == 0)
            {
                if (String.IsNullOrEmpty(execResult.Result) || !File.Exists(execResult.Result))
                {
                    result.Error = "FileNotGenerated";
                    return result;
                }
                result.Stream = await File.ReadAllBytesAsync(execResult.Result);
                File.Delete(execResult.Result);
                return result;
            }
            LogError("ExecutePrintProcess", $"Print process result error (code={execResult.ResultCode})", result);

            // For any nonzero code, the executable's Result text is passed through as the error.
            result.Error = execResult.Result;

            return result;
        }

        private string GetExecPath(string locale) => Path.Combine(AppContext.BaseDirectory, "Printing", locale, "dlPrintReport.exe");

        private string GetGeneratedFilePath(string filename) => Path.Combine(AppContext.BaseDirectory, "Printing", "Output", filename);

        /// <summary>
        /// Debug entries carry Status 1 and error entries carry Status 0. Both are tagged with the
        /// caller's username and domain, and the payload is serialized as JSON.
        /// </summary>
        private void LogDebug(string action, string message, object payload = null)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = UserClaimsHelper.Username(User),
                Domain = UserClaimsHelper.Domain(User),
                Action = $"PrintV2Service.{action}",
                Area = (int)LogAreaType.API,
                Message = message,
                Status = 1,
                LogLevel = (int)LogLevel.Debug,
                Request = payload != null ? JsonConvert.SerializeObject(payload) : null
            });
        }

        private void LogError(string action, string message, object payload = null)
        {
            _logger.Log(new LogModelOut()
            {
                UserName = UserClaimsHelper.Username(User),
                Domain = UserClaimsHelper.Domain(User),
                Action = $"PrintV2Service.{action}",
                Area = (int)LogAreaType.API,
                Message = message,
                Status = 0,
                LogLevel = (int)LogLevel.Error,
                Request = payload != null ? JsonConvert.SerializeObject(payload) : null
            });
        }
    }

    /// <summary>
    /// The shape of the JSON the print executable writes to standard output.
    /// </summary>
    class ExeResult() 
    {
        public string Result { get; set; }
        public int ResultCode { get; set; }
    }
}
