/*
 * Ident, warehouse and a required date for a serial number stock query.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class StockSerialNoOnDay
    {
		public string Ident { get; set; }
		public string Warehouse { get; set; }
		public DateTime Date { get; set; }
	}
}
