/*
 * Lookup row giving a tool id, its name and the table it comes from.
 */
namespace LanreVex.WebApi.Contracts
{
    public class WoExToolsLookup
    {
        public string AcToolId { get; set; }
        public string AcName { get; set; }
        public string Table { get; set; }
    }
}
