/*
 * Pairs two string fields, with no logic.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ItemSrchSubjCode
    {
        public string SetsItemSrchSubjCode { get; set; }
        public string ExternalIDControl { get; set; }
    }
}
