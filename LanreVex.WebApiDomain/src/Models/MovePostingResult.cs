/*
 * Carries one posting outcome: a Guid, a document key, an identifier and optional error text.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class MovePostingResult
    {
        public Guid Uid { get; set; }
        public string? AcKey { get; set; }
        public string? AcIdent { get; set; }
        public string? AcError { get; set; }
    }
}
