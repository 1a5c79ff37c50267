/*
 * Result record combining Success and Message with location and entry-type codes and names,
 * work-from-home and restriction flags, a CheckResult and three permission flags.
 */
namespace LanreVex.WebApi.Contracts.v2
{
	public class LocationEntryTypeResponse
	{
		public bool Success { get; set; }
		public string Message { get; set; }
		
		public string LocationCode { get; set; }
		public string LocationName { get; set; }
		public string EntryType { get; set; }
		public string EntryTypeName { get; set; }
		
		public bool IsWorkFromHome { get; set; }
		public bool IsLocationRestricted { get; set; }
		
		public LocationCheckResult CheckResult { get; set; }

		public bool CanActForSelf { get; set; }
		public bool CanActForOthers { get; set; }
		public bool IsAuthorizedOverride { get; set; }
	}
}
