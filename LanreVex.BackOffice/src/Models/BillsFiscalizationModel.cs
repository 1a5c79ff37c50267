/*
 * Pairs a list of invoice strings with a bills fiscalization filter.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class BillsFiscalizationModel
    {
        public List<string> Invoices { get; set; }
        public BillsFiscalizationFilterModel Filter { get; set; }
    }
}
