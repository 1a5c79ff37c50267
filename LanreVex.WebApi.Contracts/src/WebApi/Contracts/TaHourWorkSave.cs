/*
 * Values sent to save one work-hours item. It matches TaHourWork without ShiftTypeText,
 * BackColorHex, AnNo and the two timestamps. Nullable fields stay null when they are left out.
 */
namespace LanreVex.WebApi.Contracts
{
    public class TaHourWorkSave
    {
        public string AcCode { get; set; }
        public int AnQid { get; set; }
        public string ShiftType { get; set; }
        public int? Begin { get; set; }
        public int? End { get; set; }
        public int? DelayDays { get; set; }
        public string WorkShift { get; set; }
        public decimal? UsagePrc { get; set; }
        public string EtType { get; set; }
        public string Et { get; set; }
        public string EtBefore { get; set; }
        public string EtAfter { get; set; }
        public string Dept { get; set; }
    }
}
