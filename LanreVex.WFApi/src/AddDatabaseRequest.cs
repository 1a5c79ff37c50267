/*
 * Groups an alias, server name, database name and description for adding a database entry.
 */
namespace LanreVex.WFApi.Contracts
{
    public class AddDatabaseRequest
    {
        public string DatabaseAlias { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseDesc { get; set; }
    }
}
