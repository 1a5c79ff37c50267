/*
 * Lists the premise type names a movable registration's premiseType string must match.
 */
namespace FiscalizationLibrary.Common
{
    public enum BusinessPremiseType
    {
        A,
        B,
        C
    }
}
