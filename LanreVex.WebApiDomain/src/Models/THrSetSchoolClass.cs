namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tHR_SetSchoolClass, with the columns the context and its callers use.
    /// </summary>
    public partial class THrSetSchoolClass
    {
        public string AcClassification { get; set; }
        public string AcName { get; set; }
    }
}
