using System.Data.Common;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Writes each SQL command of a session whose tracing is on (TraceController.SetTraceKey) to
    /// the log under the session's trace key; nlog.config's SQLTrace target keeps these entries.
    /// </summary>
    public class DbTraceInterceptor : DbCommandInterceptor
    {
        private readonly string _traceKey;
        private readonly ILogger<DbTraceInterceptor> _logger;

        public DbTraceInterceptor(string traceKey, ILogger<DbTraceInterceptor> logger)
        {
            _traceKey = traceKey;
            _logger = logger;
        }

        public override DbCommand CommandInitialized(CommandEndEventData eventData, DbCommand result)
        {
            _logger.LogTrace("{TraceKey}: {CommandText}", _traceKey, result.CommandText);
            return result;
        }
    }
}
