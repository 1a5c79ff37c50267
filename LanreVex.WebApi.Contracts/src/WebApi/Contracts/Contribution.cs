/*
 * Plain record of one contribution line: name, payer and type, with decimal rate, base, amount and
 * income tax.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class Contribution
    {
        public string Name { get; set; }
        public decimal Rate { get; set; }
        public decimal Amount { get; set; }
        public string Type { get; set; }
        public decimal Base { get; set; }
        public string Payer { get; set; }
        public decimal IncomeTax { get; set; }
    }
}
