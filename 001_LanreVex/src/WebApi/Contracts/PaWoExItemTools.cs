/*
 * Groups the tools of one PaWoEx item, identified by AcKey and AcKeyView, with ToolsResponse
 * keeping the two tool row types in separate lists.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExItemTools
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public ToolsResponse Items { get; set; }
    }

    public class ToolsResponse
    {
        public List<PaWoExItemToolResponse> Tools { get; set; }
        public List<PaWoExItemToolSmlResponse> ToolsSml { get; set; }
    }
}
