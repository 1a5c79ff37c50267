using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using LanreVex.WebApi.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;


namespace LanreVex.WebApi.Services.Implementations
{
    public class LocalizationService : ILocalizationService
    {
        private readonly IHostEnvironment _hostEnvironment;

        public LocalizationService(IHostEnvironment hostEnvironment)
        {
            _hostEnvironment = hostEnvironment;
        }
            
        /// <summary>
        /// Returns null both for a name that escapes the directory and for a missing file, so
        /// callers cannot tell the two apart.
        /// </summary>
        public string GetTranslationsJson(string localization)
        {
            var fileName = $"{localization}.ini";
            // The files are looked up one level above the content root, in LanreVex_Data's folder
            // next to it.
            var executableLocation = Path.GetDirectoryName(_hostEnvironment.ContentRootPath);
            var localizationsDirectory = Path.GetFullPath(Path.Combine(executableLocation, "LanreVex_Data", "Localizations"));
            var filePath = Path.GetFullPath(Path.Combine(localizationsDirectory, fileName));
            // Rejects a localization name that resolves outside the Localizations directory, such
            // as one containing "..\". The trailing separator is appended so that a sibling folder
            // like "Localizations2" does not pass the prefix check.
            if (!filePath.StartsWith(Path.TrimEndingDirectorySeparator(localizationsDirectory) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            {
                return null;
            }

            if (File.Exists(filePath))
            {
                var translations = GetTranslationsFromIni(filePath);
                return JsonConvert.SerializeObject(translations);
            }

            return null;
        }

        /// <summary>
        /// Reads the .ini file line by line into key/value pairs. A line without '=', such as a
        /// blank one, is skipped.
        /// </summary>
        private static IDictionary<string, string> GetTranslationsFromIni(string filePath)
        {
            using var file = new StreamReader(filePath);
            IDictionary<string, string> translations = new Dictionary<string, string>();
            var line = file.ReadLine();

            while(line != null)
            {
                // Splits at the first '=' only, so values may contain '='. A line with no '='
                // is skipped, and a repeated key makes Add throw.
                var splitLine = line.Split('=', 2);
                if (splitLine.Length == 2)
                {
                    translations.Add(splitLine[0], splitLine[1]);
                }
                line = file.ReadLine();
            }
            return translations;
        }
    }
}
