/*
 * Times each outgoing request, reads the domain and database user claims from a bearer JWT when
 * one is present, and, once the response arrives, appends one line per request to a daily text
 * file under HttpLog in the application folder. Fields are joined with "#.#": time of day, elapsed
 * whole milliseconds, method, status name such as OK or NotFound, URL, domain, database user.
 * Writing happens only when the HttpLog app setting equals "1", and one lock per handler
 * serializes concurrent writes.
 */
using System;
using System.Configuration;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace LanreVex.WebClient.PantheonApi
{
    public class LoggingHandler : DelegatingHandler
    {
        bool doLog = false;
        private readonly object logLock = new object();
        string LogPath = "";
        public LoggingHandler(HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
            LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory , "HttpLog");
            // The setting is read only here, so any other value or a missing key leaves logging
            // off for the life of this instance.
            if (ConfigurationManager.AppSettings.Get("HttpLog") != null && System.Configuration.ConfigurationManager.AppSettings.Get("HttpLog").ToString() == "1")
            {
                doLog = true;
            }
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            DateTime start = DateTime.Now;
            string URL = request.RequestUri.ToString();
            string Method = request.Method.ToString();
            string token = "";
            string domainName = "";
            string DatabaseUsername = "";
            try
            {
                
                // Any failure while reading the token is swallowed, so a missing claim blanks only
                // what is not yet read: with a Domain claim but no DatabaseUsername claim,
                // FirstOrDefault gives null, .Value throws, and the line keeps the domain with an
                // empty user.
                if (request.Headers.Contains("Authorization"))
                {
                    token = request.Headers.Authorization.Parameter;
                    JwtSecurityTokenHandler jwtHandler = new JwtSecurityTokenHandler();
                    if (jwtHandler.CanReadToken(token))
                    {
                        JwtSecurityToken jwtToken = jwtHandler.ReadJwtToken(token);
                        domainName = jwtToken.Claims.FirstOrDefault(claim => claim.Type == "PantheonWebApiClaim/Domain").Value;
                        DatabaseUsername = jwtToken.Claims.FirstOrDefault(claim => claim.Type == "PantheonWebApiClaim/DatabaseUsername").Value;
                    }
                }
            }
            catch { }
            
            // If the inner handler throws, the exception propagates and no line is written for
            // that request.
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            var StatusCode = response.StatusCode.ToString();
            Log(DateTime.Now.Subtract(start).TotalMilliseconds.ToString("0") + "#.#" + Method + "#.#" + StatusCode + "#.#" + URL + "#.#" + domainName + "#.#" + DatabaseUsername);
            return response;
        }

        public void Log(string sText)
        {
            if (doLog)
            {
                lock (logLock)
                {
                    var path = LogPath;
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    path = Path.Combine(path, DateTime.Now.ToString("yyyyMMdd") + ".txt");

                    // "hh" gives a 12-hour clock without an AM/PM marker.
                    sText = DateTime.Now.ToString("hh-mm-ss#.#") + sText;
                    File.AppendAllText(path, sText + Environment.NewLine);
                }
            }
        }


    }
}
