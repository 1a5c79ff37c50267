/*
 * Converts between Delphi-style TColor integers, System.Drawing.Color values and "#RRGGBB" hex
 * strings. DelphiColorToColor checks a fixed table of system-color constants, then high-byte
 * markers, and otherwise unpacks the low three bytes as blue-green-red. DelphiColorToHex chains
 * that with ColorToHex. HexToDelphiColor goes the other way, dropping any alpha digits and packing
 * the channels as 0x00BBGGRR.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LanreVex.WebApiDomain.Helpers
{
    public class TColorHelper
    {
        // System color constants from Delphi
        private static readonly Dictionary<int, Color> SystemColorMap = new Dictionary<int, Color>
        {
            { unchecked((int)0xFF00000A), Color.FromArgb(180, 180, 180) },
            { unchecked((int)0xFF000002), Color.FromArgb(153, 180, 209) },
            { unchecked((int)0xFF00000C), Color.FromArgb(171, 171, 171) },
            { unchecked((int)0xFF000001), Color.FromArgb(0, 0, 0) },
            { unchecked((int)0xFF00000F), Color.FromArgb(240, 240, 240) },
            { unchecked((int)0xFF000010), Color.FromArgb(160, 160, 160) },
            { unchecked((int)0xFF000012), Color.FromArgb(0, 0, 0) },
            { unchecked((int)0xFF000009), Color.FromArgb(0, 0, 0) },
            { unchecked((int)0xFF00001B), Color.FromArgb(185, 209, 234) },
            { unchecked((int)0xFF00001C), Color.FromArgb(215, 228, 242) },
            { unchecked((int)0xFF000011), Color.FromArgb(109, 109, 109) },
            { unchecked((int)0xFF00000D), Color.FromArgb(0, 120, 215) },
            { unchecked((int)0xFF00001A), Color.FromArgb(0, 102, 204) },
            { unchecked((int)0xFF00000B), Color.FromArgb(244, 247, 252) },
            { unchecked((int)0xFF000003), Color.FromArgb(191, 205, 219) },
            { unchecked((int)0xFF000013), Color.FromArgb(0, 0, 0) },
            { unchecked((int)0xFF000018), Color.FromArgb(255, 255, 225) },
            { unchecked((int)0xFF000017), Color.FromArgb(0, 0, 0) },
            { unchecked((int)0xFF000004), Color.FromArgb(240, 240, 240) },
            { unchecked((int)0xFF00001E), Color.FromArgb(240, 240, 240) },
            { unchecked((int)0xFF00001D), Color.FromArgb(0, 120, 215) },
            { unchecked((int)0xFF000007), Color.FromArgb(0, 0, 0) },
            { unchecked((int)0xFF000000), Color.FromArgb(200, 200, 200) },
            { unchecked((int)0xFF000015), Color.FromArgb(105, 105, 105) },
            { unchecked((int)0xFF000016), Color.FromArgb(227, 227, 227) },
            { unchecked((int)0xFF000005), Color.FromArgb(255, 255, 255) },
            { unchecked((int)0xFF000006), Color.FromArgb(100, 100, 100) },
            { unchecked((int)0xFF000008), Color.FromArgb(0, 0, 0) },
            { 0x1FFFFFFF, Color.FromArgb(240, 240, 240) }
        };

        /// <summary>
        /// The order of checks matters. The table lookup runs first, so a listed 0xFF-prefixed key
        /// gets its fixed color even though other 0xFF-prefixed values fall to Transparent further
        /// down; for example, 0xFF000099 is not listed and becomes Transparent. High byte 0x80
        /// passes the low 24 bits to FromKnownColor. Any other high byte is ignored and the low
        /// three bytes are unpacked. The mask keeps the high byte in 0..255 even for negative
        /// inputs.
        /// </summary>
        public static Color DelphiColorToColor(int delphiColor)
        {
            // Check if it's a system color constant
            if (SystemColorMap.ContainsKey(delphiColor))
                return SystemColorMap[delphiColor];

            // Check the high byte for special markers
            int highByte = (delphiColor >> 24) & 0xFF;
        
            switch (highByte)
            {
                case 0x01: // clNone marker
                return System.Drawing.Color.Transparent;
                
                case 0x80: // Named color
                return System.Drawing.Color.FromKnownColor((KnownColor)(delphiColor & 0xFFFFFF));
            }
            
            // Unknown system color constant
            if (highByte == 0xFF)
                return System.Drawing.Color.Transparent;

            // Delphi stores as 0x00BBGGRR, need to convert to 0xAARRGGBB
            int a = 0xFF;
            // Red sits in the lowest byte and blue in the third. For example, 0x00996633 unpacks
            // to R=0x33, G=0x66, B=0x99. Alpha is always fully opaque.
            int r = delphiColor & 0xFF;
            int g = (delphiColor >> 8) & 0xFF;
            int b = (delphiColor >> 16) & 0xFF;
            
            return System.Drawing.Color.FromArgb(a, r, g, b);
        }
        /// <summary>
        /// Writes only R, G and B as uppercase two-digit hex and drops alpha. Color.Transparent,
        /// which is white with zero alpha, therefore comes out as "#FFFFFF".
        /// </summary>
        public static string ColorToHex(Color color)
        {
            return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }

        public static string DelphiColorToHex(int delphiColor)
        {
            var color = DelphiColorToColor(delphiColor);
            return ColorToHex(color);
        }
        
        /// <summary>
        /// Null or whitespace input gives 0x00FFFFFF. One leading '#' is stripped, then lengths 3,
        /// 4, 6 and 8 are normalised to six digits and any other length throws ArgumentException.
        /// Characters that are not hex make Convert.ToInt32 throw FormatException. Example:
        /// "#1A2B3C" gives r=0x1A, g=0x2B, b=0x3C, packed as 0x003C2B1A.
        /// </summary>
        public static int HexToDelphiColor(string hex)
        {
            if (string.IsNullOrWhiteSpace(hex))
                return 0x00FFFFFF; // clWhite
            
            // Remove '#' if present
            if (hex.StartsWith("#"))
                hex = hex.Substring(1);
            
            // Handle 3-digit hex (RGB)
            if (hex.Length == 3)
            {
                hex = $"{hex[0]}{hex[0]}{hex[1]}{hex[1]}{hex[2]}{hex[2]}";
            }
            // Handle 4-digit hex (ARGB)
            else if (hex.Length == 4)
            {
                // The first digit is discarded as alpha and the rest are doubled, so "F123"
                // becomes "112233".
                hex = $"{hex[1]}{hex[1]}{hex[2]}{hex[2]}{hex[3]}{hex[3]}";
            }
            // Handle 8-digit hex (ARGB)
            else if (hex.Length == 8)
            {
                hex = hex.Substring(2); // Remove alpha, Delphi doesn't support alpha in color value
            }
            else if (hex.Length != 6)
            {
                throw new ArgumentException("Hex color must be in format #RGB, #RGBA, #RRGGBB, or #AARRGGBB");
            }
            
            // Parse RGB components
            int r = Convert.ToInt32(hex.Substring(0, 2), 16);
            int g = Convert.ToInt32(hex.Substring(2, 2), 16);
            int b = Convert.ToInt32(hex.Substring(4, 2), 16);
            
            // Convert to Delphi BGR format (0x00BBGGRR)
            return (b << 16) | (g << 8) | r;
        }
    }
}
