namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the VhrPrsn result set, with the fields the context and its callers use.
    /// </summary>
    public partial class VhrPrsn
    {
        public string acWorker { get; set; }
        public string acName { get; set; }
        public string acSurname { get; set; }
        public byte[] acPicture { get; set; }
        public string acDept { get; set; }
    }
}
