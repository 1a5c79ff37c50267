/*
 * Builds a company's import folder path from the configured data directory, the localization,
 * "Data/Company", the domain and "import". With localization "rs" and domain "shop", that is
 * DataDir\rs\Data/Company\shop\import. The directory is not created here.
 */
using static LanreVex_Data.Configuration.POSConfig;
using System.IO;

namespace LanreVex.BackOffice.Helpers
{
    public static class UserDirectoryHelper
    {
        private const string PRIVATE_DIR_PREFIX = "Data/Company";
        private const string IMPORT_DIR = "import";

        public static string ImportDirectory(string localization, string domain)
        {
            return Path.Combine(WebPOSConfig.DataConfig.DataDir,
                          localization,
                          PRIVATE_DIR_PREFIX,
                          domain,
                          IMPORT_DIR);
        }
    }
}
