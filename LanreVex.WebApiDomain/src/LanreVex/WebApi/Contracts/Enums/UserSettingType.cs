namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Holds the single user setting type code, C.
    /// </summary>
    public static class UserSettingType
    {
        public const string C = "C";
    }
}
