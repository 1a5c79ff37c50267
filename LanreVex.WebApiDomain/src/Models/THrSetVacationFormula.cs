namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetVacationFormula, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetVacationFormula
    {
        public string AcName { get; set; }
        public string AcText { get; set; }
    }
}
