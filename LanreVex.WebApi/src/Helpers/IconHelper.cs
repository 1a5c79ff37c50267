/*
 * Turns a base64-encoded image into a PNG data URI with pure black pixels made transparent,
 * returning null for empty input or for any decoding, loading or encoding failure.
 */
using System.Drawing.Imaging;
using System;
using System.Drawing;
using System.IO;
namespace LanreVex.WebApi.Helpers
{
    #nullable enable
    /// <summary>
    /// Icon Helper
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public static class IconHelper
    {
        #nullable disable
        /// <summary>
        /// Converts Base64 String to Image String
        /// </summary>
        /// <param name="base64String">Base64String to convert</param>
        /// <returns></returns>
        public static string ConvertIconToImageString(string base64String)
        {
            byte[] imageBytes;

            if (string.IsNullOrEmpty(base64String)) return null;

            try
            {
                // Decode Base 64 string to byte array
                imageBytes = Convert.FromBase64String(base64String);

                using (MemoryStream ms = new MemoryStream(imageBytes))
                {
                    // The source stream must stay open while the bitmap exists, which the nested
                    // using blocks ensure by disposing the bitmap first.
                    using (Bitmap ico = new Bitmap(ms))
                    {
                        // Every pixel of exactly Color.Black becomes transparent, and saving as
                        // PNG keeps that alpha channel.
                        ico.MakeTransparent(Color.Black);

                        using (MemoryStream iconWithTransparency = new MemoryStream())
                        {
                            ico.Save(iconWithTransparency, ImageFormat.Png);

                            // The prefix lets the result be used directly as an image source in
                            // HTML.
                            return "data:image/png;base64," + Convert.ToBase64String(iconWithTransparency.ToArray());
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
