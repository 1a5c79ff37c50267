namespace LanreVex.WebApi
{
    /// <summary>
    /// Granule codes, screen identifiers and metadata setters the document screens check.
    /// </summary>
    public static class SifConstants
    {
        public static class Granules
        {
            public const string B2B = "GR_B2B";
            public const string DistributeToDepartment = "GR_DT";
            public const string DocumentWr = "GR_WR";
            public const string DocumentTo = "GR_TO";
        }

        public static class GuiIdentifiers
        {
            public const string ModuleDocuments = "SIFMNEMODOCS";
            public const string ModuleDocumentsTrash = "SIFMNEMODOCTRASH";
        }

        public static class Setters
        {
            public const string MnClassification = "ltMNClassification";
        }
    }
}
