/*
 * Server and database collation names, the SQL version string and the database name.
 */
namespace LanreVex.WebApi.Contracts
{
    public class DatabaseCollationResponse
    {
        public string ServerCollation { get; set; }
        public string DBCollation { get; set; }
        public string SQLVersion { get; set; }
        public string DatabaseName { get; set; }
    }
}
