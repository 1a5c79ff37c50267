/*
 * Wraps a PaWoEx header and its tool items for AcKey, with AcKeyView and the previous and next
 * keys alongside.
 */
namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemTools
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string PrevAcKey { get; set; }
        public string NextAcKey { get; set; }
        public PaWoEx WoEx { get; set; }
        public ToolsResponse Items { get; set; }
    }
}
