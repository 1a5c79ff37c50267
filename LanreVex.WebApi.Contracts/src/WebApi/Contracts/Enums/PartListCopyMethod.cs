/*
 * Names of part list copy methods, each string equal to its constant's name.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public class PartListCopyMethod
    {
        public const string AddAtTheEnd = "AddAtTheEnd";
        public const string OnlyAddNewPositions = "OnlyAddNewPositions";
        public const string Overlapping = "Overlapping";
    }
}
