/*
 * One POS setting per document type and setting group, with the value always held as a string.
 */
namespace LanreVex.WebApi.Contracts
{
	public class PosSetting
	{
        public string DocType { get; set; }
        public string SettingGroup { get; set; }
        public string Setting { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public int AnQid { get; set; }
    }
}
