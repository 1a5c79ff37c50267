namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Paging fields come from PagedRequest. Status and Granules are plain strings, so any parsing
    /// of them happens on the receiving side.
    /// </summary>
    public class SELTATIXUserListRequest : PagedRequest
    {
        public string Status { get; set; }
        public string Granules { get; set; }
        /// <summary>
        /// When false, admin users are left out only if the handler honours this flag.
        /// </summary>
        public bool IncludeAdmin { get; set; }
        /// <summary>
        /// Glavni računovodja uporabnikov svoje licence.
        /// </summary>
        /// <remarks>Globalni računovodja ne bi smel videt, ker so pri njem vsi uporabniki.</remarks>
        /// <remarks>Pri uporabni licenci je to isto, kot brez nastavljenega.</remarks>
        public bool LocalLicenceOnly { get; set; }
        /// <summary>
        /// Also lists users whose granules all come from the local licence alone (no SELTATIX granule).
        /// </summary>
        public bool IncludeGranulesFromLocalLicense { get; set; }
    }
}
