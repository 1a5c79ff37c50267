/*
 * Lists the supported commands as objects, each of which wraps a single CommandName string.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class DocTypeSupportedMethodsResponse
    {
        public List<Command> Commands { get; set; }      
    }
    public class Command
    {
        public string CommandName { get; set; }
    }
}
