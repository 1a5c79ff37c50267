/*
 * A lookup row with a tool id, a name and a Table value.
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
