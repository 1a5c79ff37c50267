namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnCalendarAutho, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnCalendarAutho
    {
        public string AcWorker { get; set; }
        public string AcName { get; set; }
        public string AcSurname { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public string AcActive { get; set; }
        public string AcWorkingSaturday { get; set; }
        public string AcWorkingSunday { get; set; }
        public byte[] AcPicture { get; set; }
    }
}
