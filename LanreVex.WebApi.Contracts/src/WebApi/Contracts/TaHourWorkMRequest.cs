/*
 * Paged request with five separate shift type filters; each is a string that may be left null.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TaHourWorkMRequest : PagedRequest
    {
        public string ShiftType1 { get; set; }
        public string ShiftType2 { get; set; }
        public string ShiftType3 { get; set; }
        public string ShiftType4 { get; set; }
        public string ShiftType5 { get; set; }
    }
}
