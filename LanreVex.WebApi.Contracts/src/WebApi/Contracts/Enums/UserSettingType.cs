/*
 * Holds one user setting type code, whose value is the letter C.
 */
namespace LanreVex.WebApi.Contracts.Enums
{
    public static class UserSettingType
    {
        public const string C = "C";
    }
}
