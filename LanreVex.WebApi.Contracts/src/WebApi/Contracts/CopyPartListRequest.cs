/*
 * Names the source ident, the target ident and the method for copying a part list.
 */
namespace LanreVex.WebApi.Contracts
{
    public class CopyPartListRequest
    {
        public string IdentFrom { get; set; }
        public string IdentTo { get; set; }
        public string CopyMethod { get; set; }
    }
}
