/*
 * Serial-number settings for an item; MonthDue is a nullable int, while DateDue here is a bool,
 * not a date.
 */
namespace LanreVex.WebApi.Contracts
{
    public class SetItemSerialNumbersData
    {
        public string Id { get; set; }
        public string Column { get; set; }
        public string SerialNo { get; set; }
        public string SerialnoDueType { get; set; }
        public int? MonthDue { get; set; }
        public bool DateDue { get; set; }
    }
}
