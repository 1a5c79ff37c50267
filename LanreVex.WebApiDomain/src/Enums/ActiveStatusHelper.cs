/*
 * Selects whether queries return active records, inactive records, or both.
 */
namespace LanreVex.WebApiDomain.Enums
{
    public enum ActiveStatusHelper
    {
        ActiveAndInactive = 1,
        ActiveOnly = 2,
        InactiveOnly = 3
    }
}
