namespace LanreVex.WebApiDomain.Enums
{
    public static class DocumentStatusType
    {
        /// <summary>
        /// Odprt
        /// </summary>
        public const string Opened = "O";

        /// <summary>
        /// Koncan
        /// </summary>
        public const string Finished = "F";
    }
}
