namespace LanreVex.WebApi
{
    // The "PantheonBuildSettings" section of Pantheon.json: the build the web API runs.
    public class PantheonBuildSettings
    {
        public string PantheonRevision { get; set; }
        public string PantheonDate { get; set; }
        public string PantheonTime { get; set; }
        public string Branch { get; set; }
        public string Commit { get; set; }
    }
}
