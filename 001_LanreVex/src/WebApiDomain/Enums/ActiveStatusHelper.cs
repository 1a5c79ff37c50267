/*
 * Active-status filter choices numbered 1 to 3, so 0 names no member.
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
