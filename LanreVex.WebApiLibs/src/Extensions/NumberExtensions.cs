/*
 * Converts colours between packed integers, "r,g,b" text and "#RRGGBB" hex strings, and tests
 * nullable ints for null or zero. Integer inputs go through GetHexColor, which pads the hex digits
 * to six. ToPaColor parses hex back to an integer, and ToHexColorSwapped reverses the order of the
 * three colour bytes.
 */
namespace LanreVex.WebApiLibs.Extensions;
using System;

public static class NumberExtensions
{
    public static string ToHexColor(this int rgbColor)
    {
        return GetHexColor(rgbColor);
    }

    public static string ToHexColor(this string rgbColor)
    {
        // Expects at least three comma-separated integers, so "255,128,0" gives "#FF8000".
        var rgb = rgbColor.Split(',');
        int r = Convert.ToInt32(rgb[0]);
        int g = Convert.ToInt32(rgb[1]);
        int b = Convert.ToInt32(rgb[2]);

        return $"#{r:X2}{g:X2}{b:X2}";
    }

    public static string ToHexColorNullable(this int? rgbColor)
    {
        if (rgbColor is not null)
        {
            return GetHexColor(rgbColor.Value);
        }
        return string.Empty;
    }

    public static int ToPaColor(this string hexColor)
    {
        if (string.IsNullOrEmpty(hexColor))
        {
            return 0;
        }

        // The # is stripped before hex parsing, so "#FF8000" gives 16744448; null or empty gives
        // 0.
        return int.Parse(hexColor.Replace("#", string.Empty), System.Globalization.NumberStyles.HexNumber);
    }

    /// <summary>
    /// Verifica se é Null ou Zero
    /// </summary>
    public static bool IsNullOrZero(this int? number)
    {
        return number is null ? true : number == 0;
    }

    /// <summary>
    /// r * 0x010000 + g * 0x000100 + b
    /// </summary>
    private static string GetHexColor(int rgbColor)
    {
        // Padding keeps leading zero bytes, so 255 becomes "#0000FF" rather than "#FF".
        var color = rgbColor.ToString("X").PadLeft(6, '0');

        return "#" + color;
    }

    /// <summary>
    /// r + g * 0x000100 + b * 0x010000
    /// </summary>
    public static string ToHexColorSwapped(this int rgbColor)
    {
        var color = rgbColor.ToString("X6"); // X indica hexadecimal, 6 é a quantidade de números
        var r = color.Substring(0, 2);
        var g = color.Substring(2, 2);
        var b = color.Substring(4, 2);
        // Reorders the byte pairs, so 255 ("0000FF") becomes "#FF0000".
        color = b + g + r;

        return "#" + color;
    }
}
