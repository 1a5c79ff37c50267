namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetVacationFormulaM, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetVacationFormulaM
    {
        public string acName { get; set; }
    }
}
