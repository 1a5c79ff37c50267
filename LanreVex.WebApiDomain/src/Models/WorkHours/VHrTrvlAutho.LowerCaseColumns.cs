/*
 * Row holding a key, a worker, a document type and an int state, with lower-camel property names.
 */
namespace LanreVex.WebApiDomain.Models.WorkHours
{
    public partial class VHrTrvlAutho
    {
        public string acKey { get; set; }
        public string acWorker { get; set; }
        public string acDocType { get; set; }
        public int anState { get; set; }
    }
}
