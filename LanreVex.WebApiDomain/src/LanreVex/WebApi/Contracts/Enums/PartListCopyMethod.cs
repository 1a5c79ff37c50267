/*
 * Copy mode names for part lists, each constant equal to its own name.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class PartListCopyMethod
{
    public const string AddAtTheEnd = "AddAtTheEnd";
    public const string OnlyAddNewPositions = "OnlyAddNewPositions";
    public const string Overlapping = "Overlapping";
}
