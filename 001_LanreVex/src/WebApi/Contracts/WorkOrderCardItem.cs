/*
 * Data for one work order card: document key and type, ident and name, planned and produced
 * quantities, statuses, receiver and consignee, picture, workers and the serviced item.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
	public class WorkOrderCardItem
	{
		public string AcKey { get; set; }
		public DateTime? Date { get; set; }
		public string Ident { get; set; }
		public decimal PlanQty { get; set; }
		public decimal ProducedQty { get; set; }
		public string ProdType { get; set; }
		public string Status { get; set; }
		public string StatusMF { get; set; }
		public string Name { get; set; }
		public string DocType { get; set; }
		public string Receiver { get; set; }
		public string Consignee { get; set; }
		public byte[] Picture { get; set; }
		/// <summary>
		/// PrcCompleted is nullable, so a card can carry no completion value, while
		/// WoExOperRegCount is a plain int that defaults to zero.
		/// </summary>
		public decimal? PrcCompleted { get; set; }
		public int WoExOperRegCount { get; set; }
		public string Address { get; set; }
		public int QId { get; set; }
		public DateTime? AdTimeIns { get; set; }
		public List<string> AcWorkers { get; set; }
		public string ServicedItem { get; set; }
		public string ServicedItemName { get; set; }
		public string ServicedItemStatus { get; set; }
		public int? ServicedItemType { get; set; }
	}
}
