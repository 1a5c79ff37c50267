namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_Convert, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaConvert
    {
        public string AcDirection { get; set; }
    }
}
