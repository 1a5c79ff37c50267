/*
 * Pairs a list of PaWoExItemToolResponse rows with a list of PaWoExItemToolSmlResponse rows in one
 * response.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class ToolsResponse
    {
        public List<PaWoExItemToolResponse> Tools { get; set; }
        public List<PaWoExItemToolSmlResponse> ToolsSml { get; set; }
    }
}
