/*
 * Converts workflow date text in one of three fixed formats to dd.MM.yyyy, and yields an empty
 * string for blank or unparseable input.
 */
using System;
using AutoMapper;
using LanreVex.BackOffice.Models;

namespace LanreVex.BackOffice
{
    public static partial class AutoMapperConfiguration
    {
        public static void RegisterMappings()
        {
            InitializeMapper();
        }

        private static string ParseWorkflowDate(string datetime)
        {
            if (string.IsNullOrWhiteSpace(datetime)) return string.Empty;

            DateTime date;

            // Format is 20190507 14:45:00, 20190507 or 12 may 2019 10:36:17:743
            var success = DateTime.TryParseExact(datetime, 
                                    new string[] { "yyyyMMdd HH:mm:ss", "yyyyMMdd", "dd MMM yyyy HH:mm:ss:fff" },
                                    System.Globalization.CultureInfo.GetCultureInfo("en-US"),
                                    System.Globalization.DateTimeStyles.None,
                                    out date);

            if (success)
            {
                // The time part is dropped, so "20190507 14:45:00" becomes "07.05.2019".
                return date.ToString("dd.MM.yyyy");
            }

            return string.Empty;
        }
    }
}
