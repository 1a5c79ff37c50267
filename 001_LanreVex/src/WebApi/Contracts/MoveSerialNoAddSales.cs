/*
 * Request values for adding serial numbers on a sale; AnNo is a string here.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class MoveSerialNoAddSales
    {
        public string AcKey { get; set; }
        public string AnNo { get; set; }
        public string Ident { get; set; }
        public string Type { get; set; }
        public string Column { get; set; }
    }
}
