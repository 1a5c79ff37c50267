/*
 * Letter codes for lookup kinds: P for person, S for subject.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class LookupSBType
    {
        public const string Person = "P";
        public const string Subject = "S";
    }
}
