namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_SetSlryIncomeGroup, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrSetSlryIncomeGroup
    {
        public string Acigroup { get; set; }
    }
}
