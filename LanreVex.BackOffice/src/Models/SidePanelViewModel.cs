/*
 * Side panel settings held as five strings: id, width, handle icon, handle text and class, so
 * width is not numeric.
 */
namespace LanreVex.BackOffice.Models
{
    public class SidePanelViewModel
    {
        public string Id { get; set; }
        public string Width { get; set; }
        public string HandleIcon { get; set; }
        public string HandleText { get; set; }
        public string Class { get; set; }
    }
}
