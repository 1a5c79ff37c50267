// Stand-in for the NLog.Database package (its DatabaseTarget), which is not served here: only what
// LanreVex.WebApi uses. It runs the configured command against the connection for each log event.
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using NLog.Config;
using NLog.Layouts;

namespace NLog.Targets
{
    [Target("Database")]
    public class DatabaseTarget : Target
    {
        public Layout ConnectionString { get; set; }

        public Layout CommandText { get; set; }

        [ArrayParameter(typeof(DatabaseParameterInfo), "parameter")]
        public IList<DatabaseParameterInfo> Parameters { get; } = new List<DatabaseParameterInfo>();

        protected override void Write(LogEventInfo logEvent)
        {
            using var connection = new SqlConnection(ConnectionString.Render(logEvent));
            using var command = new SqlCommand(CommandText.Render(logEvent), connection);
            foreach (var p in Parameters)
                command.Parameters.AddWithValue(p.Name, p.Layout.Render(logEvent));
            connection.Open();
            command.ExecuteNonQuery();
        }
    }

    [NLogConfigurationItem]
    public class DatabaseParameterInfo
    {
        public string Name { get; set; }

        public Layout Layout { get; set; }
    }
}
