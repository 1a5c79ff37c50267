/*
 * One-letter codes that choose between the two work order tool tables.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class WoExToolTable
    {
        public const string WOExItemTools = "T";
        public const string WOExItemToolsSml = "S";
    }
}
