/*
 * A named note text, identified by AnId.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class tHRSetTrvlNotes
    {
        public int AnId { get; set; }
        public string AcName { get; set; }
        public string AcNote { get; set; }
    }
}
