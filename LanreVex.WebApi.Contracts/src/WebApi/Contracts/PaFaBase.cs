/*
 * A base record with a name, type, car registration and type spec, and with the tax-deductable and
 * active flags kept as strings.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaFaBase
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string CarReg { get; set; }
        public string TaxDeductable { get; set; }
        public string TypeSpec { get; set; }
        public string Active { get; set; }
    }
}
