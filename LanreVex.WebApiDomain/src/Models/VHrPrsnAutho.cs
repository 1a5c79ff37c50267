namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_PrsnAutho, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrPrsnAutho
    {
        public string AcName { get; set; }
        public string AcSurname { get; set; }
        public byte[] AcPicture { get; set; }
        public string AcWorker { get; set; }
        public string AcHolidayLoc { get; set; }
        public byte[] AcIcon { get; set; }
        public string AcDept { get; set; }
        public string AcJob { get; set; }
        public string AcActive { get; set; }
        public string AcEmail { get; set; }
        public DateTime? AdDateEnter { get; set; }
        public DateTime? AdStartAbsence { get; set; }
        public int AnUserId { get; set; }
        public string AcRegNo { get; set; }
        public string AcStreet { get; set; }
        public string AcTaxId { get; set; }
        public string AcPost { get; set; }
        public string AcMiddleName { get; set; }
        public string AcBirthSurname { get; set; }
        public string AcVATCodePrefix { get; set; }
        public string AcUCN { get; set; }
        public string AcEmploymentType { get; set; }
        public DateTime? AdDateBirth { get; set; }
        public DateTime? AdDateExit { get; set; }
        public string AcCountryCitizenship { get; set; }
        public string AcBirthPost { get; set; }
        public string AcCountryBirth { get; set; }
        public string AcCarRegNo { get; set; }
        public string AcCompanyCar { get; set; }
        public string AcIsRented { get; set; }
        public string AcPrivatCar { get; set; }
        public string AcSex { get; set; }
        public string AcCitizenship { get; set; }
        public string AcLocalization { get; set; }
        public int AnQId { get; set; }
        public string AcReligion { get; set; }
        public string AcCostDrv { get; set; }
        public string AcZZZSNumber { get; set; }
        public string AcSingleParent { get; set; }
        public string AcMaritalStatus { get; set; }
        public DateTime? AdMaritalDate { get; set; }
        public string AcPrefix { get; set; }
        public string AcSufix { get; set; }
        public string AcNoteN { get; set; }
        public DateTime? AdWorkPerFrom { get; set; }
    }
}
