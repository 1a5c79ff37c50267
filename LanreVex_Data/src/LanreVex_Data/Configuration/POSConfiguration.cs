/*
 * Maps a custom section of the application configuration file to typed objects:
 * POSConfig.WebPOSConfig loads "POSConfigurationGroup/POSConfiguration" through
 * ConfigurationManager and casts it to POSConfigurationSection, whose properties each map one
 * child element or collection. Every element class reads and writes its values through the base
 * indexer by attribute name, so defaults and required checks come from the ConfigurationProperty
 * attributes, not from the accessors. Two collections list their items directly as child elements:
 * servers keyed by localization and ignore URLs keyed by url.
 */
using System.Configuration;

namespace LanreVex_Data.Configuration
{
    /// <summary>
    /// Configuracija smtp servera.
    /// </summary>
    public class POSConfigurationEmailConfig : ConfigurationElement
    {
        /// <summary>
        /// Ip adresa smtp servera.
        /// </summary>
        [ConfigurationProperty("smtpAddress", DefaultValue = "", IsRequired = true)]
        public string SMTPAddress
        {
            // The attribute is required, so a file element without smtpAddress fails when the
            // section loads; the empty default only applies to instances built in code.
            get { return (string) this["smtpAddress"]; }
            set { this["smtpAddress"] = value; }
        }

        /// <summary>
        /// Port smtp servera.
        /// </summary>
        [ConfigurationProperty("smtpPort", DefaultValue = 25, IsRequired = false)]
        public int SMTPPort
        {
            // The cast unboxes the stored int, so a non-numeric smtpPort already fails at load;
            // with the attribute absent the value is 25.
            get { return (int) this["smtpPort"]; }
            set { this["smtpPort"] = value; }
        }

        /// <summary>
        /// Vrsta konekcije (ssl).
        /// </summary>
        [ConfigurationProperty("smtpSsl", DefaultValue = false, IsRequired = false)]
        public bool SMTLSSL
        {
            // Without the smtpSsl attribute this returns false.
            get { return (bool) this["smtpSsl"]; }
            set { this["smtpSsl"] = value; }
        }
         
        /// <summary>
        /// Username to login to smtp server.
        /// </summary>
        [ConfigurationProperty("username", DefaultValue = "", IsRequired = false)]
        public string Username
        {
            // Optional; an absent username reads as an empty string, as does an absent password
            // below.
            get { return (string) this["username"]; }
            set { this["username"] = value; }
        }

        /// <summary>
        /// Password to login to smtp server.
        /// </summary>
        [ConfigurationProperty("password", DefaultValue = "", IsRequired = false)]
        public string Password
        {
            get { return (string) this["password"]; }
            set { this["password"] = value; }
        }

        /// <summary>
        /// Email address of sender.
        /// </summary>
        [ConfigurationProperty("fromEmail", DefaultValue = "", IsRequired = true)]
        public string FromEmail
        {
            // Required like smtpAddress, so the element must name a sender address in the file.
            get { return (string) this["fromEmail"]; }
            set { this["fromEmail"] = value; }
        }

        /// <summary>
        /// Url for reset password.
        /// </summary>
        [ConfigurationProperty("resetPasswordUrl", DefaultValue = "", IsRequired = false)]
        public string ResetPasswordUrl
        {
            get { return (string) this["resetPasswordUrl"]; }
            set { this["resetPasswordUrl"] = value; }
        }
    }

    /// <summary>
    /// Configuracija ignore urleva.
    /// </summary>
    public class POSConfigurationIgnoreUrlsElement : ConfigurationElement
    {
        /// <summary>
        /// Url adresa properties strana.
        /// </summary>
        [ConfigurationProperty("url", IsKey = true, IsRequired = true)]
        public string Url
        {
            // Url is the key (IsKey) that POSConfigurationIgnoreUrls uses to identify and look up
            // entries.
            get { return (string) this["url"]; }
            set { this["url"] = value; }
        }

        /// <summary>
        /// Controller za add-ovanje na ignore listu
        /// </summary>
        [ConfigurationProperty("exclude", IsKey = false, IsRequired = false)]
        public string Exclude
        {
            get { return (string) this["exclude"]; }
            set { this["exclude"] = value; }
        }
    }

    /// <summary>
    /// Configuracija Taldalix Servera.
    /// </summary>
    public class POSConfigurationTaldalix : ConfigurationElement
    {
        /// <summary>
        /// Url do Taldalix servera.
        /// </summary>
        [ConfigurationProperty("server", DefaultValue = "", IsRequired = false)]
        public string Server
        {
            // Optional; returns an empty string when the Taldalix element has no server attribute.
            get { return (string) this["server"]; }
            set { this["server"] = value; }
        }
    }

    /// <summary>
    /// Configuracija POS servera.
    /// </summary>
    public class POSConfigurationServerElement : ConfigurationElement
    {
        /// <summary>
        /// Naziv kulture
        /// </summary>
        [ConfigurationProperty("localization", IsKey = true, IsRequired = true)]
        public string Localization
        {
            // Localization is the key POSConfigurationServers uses, so each server entry is found
            // by its culture name, not by its url.
            get { return (string) this["localization"]; }
            set { this["localization"] = value; }
        }

        /// <summary>
        /// Url do servera
        /// </summary>
        [ConfigurationProperty("url", IsRequired = true)]
        public string Url
        {
            get { return (string) this["url"]; }
            set { this["url"] = value; }
        }
    }

    /// <summary>
    /// Collection of ignore elements keyed by Url; as a BasicMap each &lt;ignore&gt; child is an
    /// item, with no add, remove or clear tags.
    /// </summary>
    public class POSConfigurationIgnoreUrls : ConfigurationElementCollection
    {
        /// <summary>
        /// Called by the configuration system for each &lt;ignore&gt; child while parsing, before
        /// the attributes are filled in.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new POSConfigurationIgnoreUrlsElement();
        }

        /// <summary>
        /// The key comes from the element's Url, so lookups and duplicate detection go by URL text.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((POSConfigurationIgnoreUrlsElement) element).Url;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            // Must match AddItemName "ignore" on the IgnoreUrls property of the section so parsing
            // and naming agree.
            get { return "ignore"; }
        }

        protected override bool IsElementName(string elementName)
        {
            // The comparison is exact and case-sensitive: "ignore" is accepted, while "Ignore",
            // null or whitespace are rejected as item names.
            if (string.IsNullOrWhiteSpace(elementName) || elementName != "ignore")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hides the base indexer so callers get the typed element; setting an occupied index
        /// removes the old element and inserts the new one there, so setting [1] in a three-item
        /// list still leaves three items.
        /// </summary>
        public new POSConfigurationIgnoreUrlsElement this[int index]
        {
            get { return (POSConfigurationIgnoreUrlsElement) BaseGet(index); }
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }
    }

    /// <summary>
    /// Collection of server elements keyed by Localization, parsed the same way as the ignore list
    /// but with the tag name "server".
    /// </summary>
    public class POSConfigurationServers : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new POSConfigurationServerElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Looking a server up by key means looking it up by culture name, for example the
            // value of a localization attribute.
            return ((POSConfigurationServerElement) element).Localization;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "server"; }
        }

        protected override bool IsElementName(string elementName)
        {
            // Only the exact, case-sensitive name "server" counts as an item.
            if (string.IsNullOrWhiteSpace(elementName) || elementName != "server")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same replace-in-place behavior as the ignore list indexer: remove at the index if
        /// occupied, then insert the new element there.
        /// </summary>
        public new POSConfigurationServerElement this[int index]
        {
            get { return (POSConfigurationServerElement) BaseGet(index); }
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }
    }

    /// <summary>
    /// Holds two directory paths; both attributes are required, so a DataConfig element in the file
    /// must name both.
    /// </summary>
    public class POSConfigurationDataConfig : ConfigurationElement
    {
        /// <summary>
        /// Putanja do data direktorijuma za lokalizacije.
        /// </summary>
        [ConfigurationProperty("dataDir", DefaultValue = "", IsRequired = true)]
        public string DataDir
        {
            get { return (string) this["dataDir"]; }
            set { this["dataDir"] = value; }
        }

        /// <summary>
        /// Putanja do log direktorijuma za pos clienta.
        /// </summary>
        [ConfigurationProperty("androidLogDir", DefaultValue = "", IsRequired = true)]
        public string AndroidLogDir
        {
            get { return (string) this["androidLogDir"]; }
            set { this["androidLogDir"] = value; }
        }
    }

    /// <summary>
    /// POS sa Integrisanim Smart Link hardverom konfiguracija.
    /// </summary>
    public class POSConfigurationISLConfig : ConfigurationElement
    {
        /// <summary>
        /// Ip addresa ISL Gateway.
        /// </summary>
        [ConfigurationProperty("server", DefaultValue = "", IsRequired = true)]
        public string Server
        {
            // Required, as are userName and password below; an ISLConfig element in the file
            // without any of them fails at load.
            get { return (string) this["server"]; }
            set { this["server"] = value; }
        }

        /// <summary>
        /// Username to login to ISL Gateway.
        /// </summary>
        [ConfigurationProperty("userName", DefaultValue = "", IsRequired = true)]
        public string UserName
        {
            get { return (string) this["userName"]; }
            set { this["userName"] = value; }
        }

        /// <summary>
        /// Password to login to ISL Gateway.
        /// </summary>
        [ConfigurationProperty("password", DefaultValue = "", IsRequired = true)]
        public string Password
        {
            get { return (string) this["password"]; }
            set { this["password"] = value; }
        }
    }

    /// <summary>
    /// Single access point for the section; callers read all settings through WebPOSConfig.
    /// </summary>
    public static class POSConfig
    {
        public static POSConfigurationSection WebPOSConfig
        {
            // ConfigurationManager.GetSection returns null when the section is not present, so
            // callers get null rather than an exception; a section declared with another handler
            // type makes the cast throw.
            get { return (POSConfigurationSection) ConfigurationManager.GetSection("POSConfigurationGroup/POSConfiguration"); }
        }
    }

    /// <summary>
    /// Root of the section; each property's attribute string is the XML tag it binds to, and those
    /// names are case-sensitive ("SiteConfig", "servers", "ignoreUrls").
    /// </summary>
    public class POSConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("SiteConfig")]
        public POSConfigurationSiteConfig SiteConfig
        {
            get { return (POSConfigurationSiteConfig) this["SiteConfig"]; }
            set { this["SiteConfig"] = value; }
        }

        [ConfigurationProperty("DataConfig")]
        public POSConfigurationDataConfig DataConfig
        {
            get { return (POSConfigurationDataConfig) this["DataConfig"]; }
            set { this["DataConfig"] = value; }
        }

        [ConfigurationProperty("EmailConfig")]
        public POSConfigurationEmailConfig EmailConfig
        {
            get { return (POSConfigurationEmailConfig) this["EmailConfig"]; }
            set { this["EmailConfig"] = value; }
        }

        /// <summary>
        /// AddItemName "server" matches the ElementName of POSConfigurationServers, so the
        /// &lt;servers&gt; block lists &lt;server&gt; children.
        /// </summary>
        [ConfigurationProperty("servers")]
        [ConfigurationCollection(typeof(POSConfigurationServers), AddItemName = "server")]
        public POSConfigurationServers Servers
        {
            get { return (POSConfigurationServers) this["servers"]; }
            set { this["servers"] = value; }
        }

        [ConfigurationProperty("ignoreUrls")]
        [ConfigurationCollection(typeof(POSConfigurationIgnoreUrls), AddItemName = "ignore")]
        public POSConfigurationIgnoreUrls IgnoreUrls
        {
            get { return (POSConfigurationIgnoreUrls) this["ignoreUrls"]; }
            set { this["ignoreUrls"] = value; }
        }

        [ConfigurationProperty("ISLConfig")]
        public POSConfigurationISLConfig ISLConfig
        {
            get { return (POSConfigurationISLConfig) this["ISLConfig"]; }
            set { this["ISLConfig"] = value; }
        }

        [ConfigurationProperty("Taldalix")]
        public POSConfigurationTaldalix Taldalix
        {
            get { return (POSConfigurationTaldalix) this["Taldalix"]; }
            set { this["Taldalix"] = value; }
        }

        /// <summary>
        /// The property is named PASync but binds to the tag "PASyncConfig"; the file must use the
        /// tag name.
        /// </summary>
        [ConfigurationProperty("PASyncConfig")]
        public POSConfigurationPASync PASync
        {
            get { return (POSConfigurationPASync) this["PASyncConfig"]; }
            set { this["PASyncConfig"] = value; }
        }

        /// <summary>
        /// Read-only: no setter, so the value comes only from the file, and the tag must be spelled
        /// "BuilVersionRedirect" exactly.
        /// </summary>
        [ConfigurationProperty("BuilVersionRedirect")]
        public POSConfigurationVersions BuilVersionRedirect
        {
            get { return (POSConfigurationVersions) this["BuilVersionRedirect"]; }
        }

        /// <summary>
        /// Read-only, bound to the "SeltatixUserPasswordEncrypt" tag.
        /// </summary>
        [ConfigurationProperty("SeltatixUserPasswordEncrypt")]
        public POSConfigurationSeltatixEncrypt SeltatixUserPasswordEncrypt
        {
            get { return (POSConfigurationSeltatixEncrypt) this["SeltatixUserPasswordEncrypt"]; }
        }

        /// <summary>
        /// Read-only, bound to the "BlockadeCheck" tag.
        /// </summary>
        [ConfigurationProperty("BlockadeCheck")]
        public POSConfigurationBlockadeCheck BlockadeCheck
        {
            get { return (POSConfigurationBlockadeCheck) this["BlockadeCheck"]; }
        }
    }

    /// <summary>
    /// General site settings: type, default route parts and several localization names.
    /// </summary>
    public class POSConfigurationSiteConfig : ConfigurationElement
    {
        [ConfigurationProperty("type", DefaultValue = "", IsRequired = true)]
        public string Type
        {
            get { return (string) this["type"]; }
            set { this["type"] = value; }
        }

        /// <summary>
        /// Required, so the "Index" default only applies to instances built in code; the same holds
        /// for defaultAction below.
        /// </summary>
        [ConfigurationProperty("defaultController", DefaultValue = "Index", IsRequired = true)]
        public string DefaultController
        {
            get { return (string) this["defaultController"]; }
            set { this["defaultController"] = value; }
        }

        [ConfigurationProperty("defaultAction", DefaultValue = "Index", IsRequired = true)]
        public string DefaultAction
        {
            get { return (string) this["defaultAction"]; }
            set { this["defaultAction"] = value; }
        }

        /// <summary>
        /// Required with no default, so the SiteConfig element must name a default localization.
        /// </summary>
        [ConfigurationProperty("defaultLocalization", IsRequired = true)]
        public string DefaultLocalization
        {
            get { return (string) this["defaultLocalization"]; }
            set { this["defaultLocalization"] = value; }
        }

        [ConfigurationProperty("defaultLanguage", IsRequired = false)]
        public string DefaultLanguage
        {
            get { return (string) this["defaultLanguage"]; }
            set { this["defaultLanguage"] = value; }
        }

        [ConfigurationProperty("localizationi18n", IsRequired = false)]
        public string LocalizationI18n
        {
            get { return (string) this["localizationi18n"]; }
            set { this["localizationi18n"] = value; }
        }

        [ConfigurationProperty("localizationDate", IsRequired = false)]
        public string LocalizationDate
        {
            get { return (string) this["localizationDate"]; }
            set { this["localizationDate"] = value; }
        }

        [ConfigurationProperty("databaseLocalization", IsRequired = false)]
        public string DatabaseLocalization
        {
            get { return (string) this["databaseLocalization"]; }
            set { this["databaseLocalization"] = value; }
        }

        /// <summary>
        /// The cast unboxes a bool, so a value that does not parse as a Boolean fails when the
        /// section loads.
        /// </summary>
        [ConfigurationProperty("licencingEnabled", IsRequired = false)]
        public bool LicencingEnabled
        {
            get { return (bool) this["licencingEnabled"]; }
            set { this["licencingEnabled"] = value; }
        }
    }
}
