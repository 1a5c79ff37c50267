namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vHR_TrvlValueItemPrimCurrency, with the columns the context and its callers use.
    /// </summary>
    public partial class VHrTrvlValueItemPrimCurrency
    {
    }
}
