namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the view vMN_SetClassificationLook, with the columns the context and its callers use.
    /// </summary>
    public partial class VMnSetClassificationLook
    {
        public string AcActive { get; set; }
        public string AcClerkName { get; set; }
        public string AcDescription { get; set; }
        public string AcStorageName { get; set; }
        public string AcType { get; set; }
        public string AcTypeDesc { get; set; }
        public string AcWorkFlowName { get; set; }
        public string AcWorkflowElapsedName { get; set; }
        public int? AnQid { get; set; }
    }
}
