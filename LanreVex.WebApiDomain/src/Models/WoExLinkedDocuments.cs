namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of pRW_WOLnkDocPrepMF's result: no part names its columns, so it holds the work
    /// order's key, which the lHF_WO* rows carry.
    /// </summary>
    public class WoExLinkedDocuments
    {
        public string AcKey { get; set; }
    }
}
