namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_SetAuthoFunc, with the columns the context and its callers use.
    /// </summary>
    public partial class TPaSetAuthoFunc
    {
        public string AcFunction { get; set; }
        public string AcFuncAbove { get; set; }
        public string AcName { get; set; }
    }
}
