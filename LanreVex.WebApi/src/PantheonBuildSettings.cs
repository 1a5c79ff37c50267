namespace LanreVex.WebApi
{
    /// <summary>
    /// Build of the Pantheon database the program serves, read from Pantheon.json.
    /// </summary>
    public class PantheonBuildSettings
    {
        public string PantheonRevision { get; set; }
        public string PantheonDate { get; set; }
        public string PantheonTime { get; set; }
        public string Branch { get; set; }
        public string Commit { get; set; }
    }
}
