namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tTM_Calendar, with the columns the context and its callers use.
    /// </summary>
    public partial class TTmCalendar
    {
    }
}
