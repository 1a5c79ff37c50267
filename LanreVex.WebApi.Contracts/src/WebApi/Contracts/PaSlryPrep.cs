/*
 * One prepared salary entry: AcKey, period, payment and calculation dates, name, posted state and
 * worker. Both dates are non-nullable.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaSlryPrep
    {
        public string AcKey { get; set; }
        public string Period { get; set; }
        public DateTime PaymentDate { get; set; }
        public DateTime CalcDate { get; set; }
        public string Name { get; set; }
        public string Posted { get; set; }
        public string Worker { get; set; }
    }
}
