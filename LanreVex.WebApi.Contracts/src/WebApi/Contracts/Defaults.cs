/*
 * Holds optional default ids and their names. Every member starts as null, so an id that was never
 * set reads as null rather than zero.
 */
namespace LanreVex.WebApi.Contracts
{
	public class Defaults
	{
		public int? AnDefClassificationQid { get; set; } = null;
		public string ClassifType { get; set; } = null;
		public string ClassifDesc { get; set; } = null;
		public int? AnDefDocumentTypeQid { get; set; } = null;
		public string AcDocType { get; set; } = null;
		public string AcDocTypeName { get; set; } = null;
		public int? AnDefStorageQid { get; set; } = null;
		public string AcStorageName { get; set; } = null;
		public string AcStorageDescription { get; set; } = null;
	}
}
