namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of pRW_WOProdPrepWrite's result when it prepares receiving: no part names its columns,
    /// so it holds the work order's key, which the lHF_WO* rows carry.
    /// </summary>
    public class WoExReceiving
    {
        public string AcKey { get; set; }
    }
}
