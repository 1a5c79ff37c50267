namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnTrvlAutho, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnTrvlAutho
    {
        public string AcActive { get; set; }
        public string AcWorker { get; set; }
        public string AcName { get; set; }
        public string AcSurname { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public byte[] AcIcon { get; set; }
        public string AcPost { get; set; }
        public string AcStreet { get; set; }
        public string AcRegNo { get; set; }
        public string AcTaxId { get; set; }
        public string AcVatcodePrefix { get; set; }
        public string AcUcn { get; set; }
        public string AcEmploymentType { get; set; }
        public DateTime? AdDateBirth { get; set; }
        public DateTime? AdDateEnter { get; set; }
        public DateTime? AdDateExit { get; set; }
        public string AcCountryCitizenship { get; set; }
        public string AcBirthPost { get; set; }
        public string AcCountryBirth { get; set; }
        public string AcCarRegNo { get; set; }
        public string AcCompanyCar { get; set; }
        public string AcSex { get; set; }
        public string AcCitizenship { get; set; }
        public string AcLocalization { get; set; }
        public int AnQid { get; set; }
    }
}
