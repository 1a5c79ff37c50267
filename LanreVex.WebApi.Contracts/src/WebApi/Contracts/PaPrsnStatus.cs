/*
 * A plain holder of three text values: a name, a registry book and a type.
 */
namespace LanreVex.WebApi.Contracts
{
	public class PaPrsnStatus
	{
		public string Name { get; set; }
		public string RegistryBook { get; set; }
		public string Type { get; set; }
	}
}
