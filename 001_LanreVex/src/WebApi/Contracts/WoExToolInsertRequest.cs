/*
 * Request to insert a tool, naming a Table and AcKey, with a whole-number Quantity and optional
 * ResursQId.
 */
namespace LanreVex.WebApi.Contracts
{
	public class WoExToolInsertRequest
	{
		public string ToolId { get; set; }
		public string Name { get; set; }
		public int Quantity { get; set; }
		public string Table { get; set; }
		public string AcKey { get; set; }
		public int? ResursQId { get; set; }
	}
}
