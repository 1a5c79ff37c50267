namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Device type
    /// Values:
    /// Web - WEB
    /// </summary>
    public static class DeviceType
    {
        /// <summary>
        /// Web
        /// </summary>
        public const string Web = "WEB";
    }
}
