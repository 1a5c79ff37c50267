/*
 * One data point for a panel: its label, numeric value and filter text.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class TZePanelDataResult
    {
        public int Qid { get; set; }
        public string Label { get; set; }
        public decimal Value { get; set; }
        public string Filter { get; set; }
    }
}
