namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the LhfWoExMateTemp result set: a row of lHF_WOExMateTemp, whose columns the
    /// contract WOExMateTemp holds.
    /// </summary>
    public partial class LhfWoExMateTemp : LanreVex.WebApi.Contracts.WOExMateTemp
    {
    }
}
