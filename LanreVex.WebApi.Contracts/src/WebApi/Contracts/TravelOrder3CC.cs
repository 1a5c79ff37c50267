/*
 * Bundles one travel report position, its ticket costs and an advance payment into a single
 * object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class TravelOrder3CC
    {
        public TravelReportPosition Position { get; set; }
        public IEnumerable<TravelOrderTicketCosts> TicketCosts { get; set; }
        public TravelReportCachReg AdvancePayment { get; set; }
    }
}
