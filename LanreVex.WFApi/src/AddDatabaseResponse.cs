/*
 * Returns only the alias and description, without the server or database name.
 */
namespace LanreVex.WFApi.Contracts
{
    public class AddDatabaseResponse
    {
        public string DatabaseAlias { get; set; }
        public string DatabaseDesc { get; set; }        
    }
}
