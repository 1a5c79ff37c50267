/*
 * Pairs one classification id with the list of PaDocument entries returned for it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts.Cases
{
    public class ThemisTemplates
    {
        public int ClassificationId { get; set; }
        public List<PaDocument> Documents { get; set; }
    }
}
