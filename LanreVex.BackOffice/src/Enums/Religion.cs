namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// These are one-letter codes for religion.
    /// </summary>
    public static class Religion
    {
        public const string Christian = "C";
        public const string Orthodox = "O";
        public const string Islamic = "I";
        public const string Jewish = "J";
    }
}
