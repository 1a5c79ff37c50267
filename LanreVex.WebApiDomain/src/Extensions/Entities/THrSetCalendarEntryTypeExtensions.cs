/*
 * Maps calendar entry type rows to CalendarEntryType, turning "T" flags into booleans, colors into
 * hex text via TColorHelper, and the stored icon bitmap into a PNG data URI through
 * FixIconTransparency. The projection is deferred, so the icons are decoded again each time the
 * result is enumerated.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THrSetCalendarEntryTypeExtensions
    {
        public static IEnumerable<CalendarEntryType> ToResponseModels(this IEnumerable<TPASetCalendarEntryType> entryTypes)
        {
            // Name is trimmed of surrounding whitespace, and Trim needs AcName to be non-null.
            return entryTypes
                .Select(q => new CalendarEntryType
                {
                    AnQid = q.AnQid,

                    SetOf = q.AcSetOf,

                    Type = q.AcType,

                    Et = q.AcEt,

                    IsWorkFromHome = q.AcWorkFromHome == "T",

                    IsWorkOnHoliday = q.AcWorkOnHoliday == "T",

                    Name = q.AcName.Trim(),

                    Icon = q.AcIconName,

                    IconBinary = FixIconTransparency(q.AcIcon),

                    Operation = q.AcOperation,

                    TextColor = TColorHelper.DelphiColorToHex(q.AnColorText),

                    BackgroundColor = TColorHelper.DelphiColorToHex(q.AnColorBack),

                    Order = q.AnOrder,

                    AcActive = q.AcActive
                });
        }

        // SET_CALENDAR_ENTRY_TYPE.AC_ICON je bitna slika brez transparentne maske.
        // Ta metoda nastavi transparentnost crne barve in sliko vrne kot png v obliki data URI.
        private static string FixIconTransparency(byte[] bmpBytes)
        {
            // Missing or empty icon data gives null rather than an empty data URI.
            if (bmpBytes == null || bmpBytes.Length == 0)
            {
                return null;
            }

            try
            {
                // The source stream must stay open while the Bitmap is in use. The using
                // declarations dispose both at method end, the bitmap first.
                using var sourceStream = new MemoryStream(bmpBytes);
                using var bitmap = new Bitmap(sourceStream);

                bitmap.MakeTransparent(Color.Black);

                using var outStream = new MemoryStream();

                bitmap.Save(outStream, ImageFormat.Png);

                var pngBytes = outStream.ToArray();

                return $"data:image/png;base64,{Convert.ToBase64String(pngBytes)}";
            }
            catch
            {
                // Any failure, such as bytes that are not a readable image, returns null instead
                // of throwing, so one bad icon does not stop the whole mapping.
                return null;
            }
        }
    }
}
