/*
 * Maps four configuration elements onto typed properties. Each getter reads the element's
 * attribute bag using the exact attribute name given in its ConfigurationProperty attribute. Only
 * the password element can be written to, through a setter that stores back into the same bag.
 */
using System.Configuration;
using System.Web;


namespace LanreVex_Data.Configuration
{
    public class POSConfigurationSeltatixEncrypt : ConfigurationElement
    {
        /// <summary>
        /// Declared without a DefaultValue, so the configuration system supplies an empty string
        /// when the Encrypt attribute is absent.
        /// </summary>
        [ConfigurationProperty("Encrypt")]
        public string SeltatixEncrypt
        {
            get
            {
                return (string)this["Encrypt"];
            }
        }
    }
    public class POSConfigurationBlockadeCheck : ConfigurationElement
    {
        /// <summary>
        /// As with Encrypt, a missing Check attribute reads as an empty string.
        /// </summary>
        [ConfigurationProperty("Check")]
        public string Check
        {
            get
            {
                return (string)this["Check"];
            }
        }
    }
    public class POSConfigurationVersions : ConfigurationElement
    {
        /// <summary>
        /// Defaults to the empty string when the attribute is missing from the element.
        /// </summary>
        [ConfigurationProperty("BuilVersionRedirect", IsRequired = false, DefaultValue = "")]
        public string BuilVersionRedirect
        {
            get
            {
                return (string)this["BuilVersionRedirect"];
            }
        }
        /// <summary>
        /// No DefaultValue is given, so a missing attribute reads as zero, the default of int. The
        /// same holds for the V1 to V4 properties below.
        /// </summary>
        [ConfigurationProperty("BuilVersionMain", IsRequired = false)]
        public int BuilVersionMain
        {
            get
            {
                return (int)this["BuilVersionMain"];
            }
        }
        [ConfigurationProperty("BuilVersionV1", IsRequired = false)]
        public int BuilVersionV1
        {
            get
            {
                return (int)this["BuilVersionV1"];
            }
        }
        [ConfigurationProperty("BuilVersionV2", IsRequired = false)]
        public int BuilVersionV2
        {
            get
            {
                return (int)this["BuilVersionV2"];
            }
        }
        [ConfigurationProperty("BuilVersionV3", IsRequired = false)]
        public int BuilVersionV3
        {
            get
            {
                return (int)this["BuilVersionV3"];
            }
        }
        [ConfigurationProperty("BuilVersionV4", IsRequired = false)]
        public int BuilVersionV4
        {
            get
            {
                return (int)this["BuilVersionV4"];
            }
        }
    }
    public class POSConfigurationPASync : ConfigurationElement
    {
        [ConfigurationProperty("password", IsRequired = false, DefaultValue = "")]
        public string Password
        {

            get
            {
                return (string)this["password"];
            }
            // Writes into the element's own attribute bag under the same key the getter reads, so
            // a later get returns the new value.
            set
            {
                this["password"] = value;
            }
        }
    }
}
