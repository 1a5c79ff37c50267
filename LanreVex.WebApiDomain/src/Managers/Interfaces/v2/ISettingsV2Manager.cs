/*
 * Covers mail settings: the XML string, all values or only the selected ids as string
 * dictionaries, and an update from a whole dictionary.
 */
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers.Interfaces.v2
{
    public interface ISettingsV2Manager
    {
        string GetMailSettingsXml();

        Dictionary<string, string> GetMailSettingValues(List<string> settingIds);

        Dictionary<string, string> GetMailSettings();

        void UpdateMailSettings(Dictionary<string, string> settings);
    }
}
