using System.Collections.Generic;
using System.Data.Common;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Writes each SQL command of a session whose tracing is on (TraceController.SetTraceKey) to
    /// the log under the session's trace key; nlog.config's SQLTrace target keeps these entries in
    /// the database of the session's connection string, which each entry carries in its scope.
    /// </summary>
    public class DbTraceInterceptor : DbCommandInterceptor
    {
        private readonly string _traceKey;
        private readonly string _connectionString;
        private readonly ILogger<DbTraceInterceptor> _logger;

        public DbTraceInterceptor(string traceKey, string connectionString, ILogger<DbTraceInterceptor> logger)
        {
            _traceKey = traceKey;
            _connectionString = connectionString;
            _logger = logger;
        }

        public override DbCommand CommandInitialized(CommandEndEventData eventData, DbCommand result)
        {
            using (_logger.BeginScope(new Dictionary<string, object> { ["TraceConnectionString"] = _connectionString }))
                _logger.LogTrace("{TraceKey}: {CommandText}", _traceKey, result.CommandText);
            return result;
        }
    }
}
