/*
 * One setting for a document type, identified by setting group and setting, with a name, a string
 * value and an integer AnQid.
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
