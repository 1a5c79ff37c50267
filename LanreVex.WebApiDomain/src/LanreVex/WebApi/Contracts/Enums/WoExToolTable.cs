/*
 * One-letter selectors between the tool table and its Sml variant.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class WoExToolTable
{
    public const string WOExItemTools = "T";
    public const string WOExItemToolsSml = "S";
}
