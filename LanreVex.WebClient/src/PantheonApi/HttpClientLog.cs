/*
 * An HttpClient whose every request passes through a LoggingHandler wrapping a plain
 * HttpClientHandler.
 */
using System.Net.Http;

namespace LanreVex.WebClient.PantheonApi
{
    public class HttpClientLog : HttpClient
    {
        public HttpClientLog()
            : base(new LoggingHandler(new HttpClientHandler()))
        {
        }

        public void Log(string sText)
        {
        }
    }
}
