/*
 * Workflow definition record with an int Id, a Workflow string, a name, a note and an Identify
 * string.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class PaWorkflowDefinition
    {
        public int Id { get; set; }
        public string Workflow { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public string Identify { get; set; }
    }
}
