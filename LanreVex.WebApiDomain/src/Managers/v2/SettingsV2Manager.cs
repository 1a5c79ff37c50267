/*
 * Reads and writes program-wide mail settings. The settings are stored as XML in a user-setting
 * row with key Program and type C. Reads pull that XML and pick Item elements by their Id
 * attribute. Writes go through a stored procedure, called once per setting with the same key and
 * type. GetMailSettings supplies a fixed set of Ids to the shared lookup.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApiDomain.Managers.Interfaces.v2;
using LanreVex.WebApiDomain.Models;
using System.Xml.Linq;

namespace LanreVex.WebApiDomain.Managers.v2
{
    public class SettingsV2Manager : BaseManager<TPaUserSetting>, ISettingsV2Manager
    {
        public SettingsV2Manager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns the XML of the first matching row, or null when no row matches; tracking is off
        /// because the text is only read.
        /// </summary>
        string ISettingsV2Manager.GetMailSettingsXml()
        {
            return DbEntitySet
                .Where(x => x.AcKey == "Program" && x.AcType == "C")
                .Select(x => x.AxData)
                .AsNoTracking()
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns a map from each requested Id to its trimmed element text, and Ids missing from
        /// the XML are simply absent. An empty map comes back for no Ids, for blank XML, or for XML
        /// that fails to parse.
        /// </summary>
        Dictionary<string, string> ISettingsV2Manager.GetMailSettingValues(List<string> settingIds)
        {
            Dictionary<string, string> values = new();
            if (settingIds == null || settingIds.Count == 0)
            {
                return values;
            }

            string xml = ((ISettingsV2Manager)this).GetMailSettingsXml();
            if (string.IsNullOrWhiteSpace(xml))
            {
                return values;
            }

            XDocument document;
            try
            {
                document = XDocument.Parse(xml);
            }
            catch
            {
                return values;
            }

            // A set keeps each Id check constant-time; if several Item elements share an Id, the
            // last one in document order overwrites earlier ones in the map.
            HashSet<string> requestedSettingIds = settingIds.ToHashSet();
            IEnumerable<XElement> items = document
                .Descendants("Item")
                .Where(x => x.Attribute("Id") != null)
                .Where(x => requestedSettingIds.Contains(x.Attribute("Id").Value));

            foreach (XElement item in items)
            {
                string id = item.Attribute("Id").Value;
                values[id] = item.Value?.Trim() ?? string.Empty;
            }

            return values;
        }

        /// <summary>
        /// The Ids listed here are the only ones this method can return, and one missing from the
        /// stored XML just has no entry.
        /// </summary>
        Dictionary<string, string> ISettingsV2Manager.GetMailSettings()
        {
            var settingIds = new List<string>
            {
                "IntMailTSMTPConnectDataToDo",
                "MailSMTPUsePOP3",
                "IntMailTIMAPConnectDataToDo",
                "MailIMAPUseTLS",
                "MailIMAPUseSASL",
                "MailIMAPSendSMTP",
                "MailIMAPUsePOP3",
                "MailIMAPForceTLS12",
                "IntMailPort",
                "IntMailSender",
                "IntMailSenderName",
                "MailSMTPUseSASL",
                "MailIMAPPort",
                "MailIMAPTimeout",
                "MailIMAPUser",
                "MailIMAPServerU",
                "VirSMTPServerU",
                "Upgrade55Timeout",
                "MailSMTPUser",
                "MailSMTPTimeout",
                "MailSMTPUseTLS",
                "MailSMTPForceTLS12",
                "MailIMAPPass",
                "MailSMTPPass",
                "IntMailIMAP",
                "MailSMTPUseEHLO",
                "MailCharSet",
                "MailOutBox",
                "MailInBox"
            };

            return ((ISettingsV2Manager)this).GetMailSettingValues(settingIds);
        }

        void ISettingsV2Manager.UpdateMailSettings(Dictionary<string, string> updatedValues)
        {
            if (updatedValues == null || updatedValues.Count == 0)
            {
                return;
            }

            // Entries with null or empty values are skipped, so this cannot clear a setting. Each
            // remaining entry runs the procedure at once through ExecuteSqlRaw, one round trip per
            // entry, outside any SaveChanges.
            foreach (var updatedValue in updatedValues)
            {
                if (string.IsNullOrEmpty(updatedValue.Value))
                {
                    continue;
                }

                Context.Database.ExecuteSqlRaw(
                    "EXEC dbo.pPA_IniWriteString @acUserId, @acType, @acKey, @acKey1, @acParamName, @acParamValue",
                    new SqlParameter("@acUserId", ""),
                    new SqlParameter("@acType", "C"),
                    new SqlParameter("@acKey", "Program"),
                    new SqlParameter("@acKey1", ""),
                    new SqlParameter("@acParamName", updatedValue.Key),
                    new SqlParameter("@acParamValue", updatedValue.Value ?? ""));
            }
        }
    }
}
