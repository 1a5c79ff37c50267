// Stand-in for the Cyrillic.Convert package, which is not served here: only the member
// LanreVex.BackOffice calls (Latin to Serbian Cyrillic).
using System.Text;

namespace Cyrillic.Convert
{
    public static class Extensions
    {
        private static readonly string[] Latin = { "Lj", "LJ", "lj", "Nj", "NJ", "nj", "Dž", "DŽ", "dž",
            "A", "B", "V", "G", "D", "Đ", "E", "Ž", "Z", "I", "J", "K", "L", "M", "N", "O", "P", "R", "S", "T", "Ć", "U", "F", "H", "C", "Č", "Š",
            "a", "b", "v", "g", "d", "đ", "e", "ž", "z", "i", "j", "k", "l", "m", "n", "o", "p", "r", "s", "t", "ć", "u", "f", "h", "c", "č", "š" };
        private static readonly string[] Cyrillic = { "Љ", "Љ", "љ", "Њ", "Њ", "њ", "Џ", "Џ", "џ",
            "А", "Б", "В", "Г", "Д", "Ђ", "Е", "Ж", "З", "И", "Ј", "К", "Л", "М", "Н", "О", "П", "Р", "С", "Т", "Ћ", "У", "Ф", "Х", "Ц", "Ч", "Ш",
            "а", "б", "в", "г", "д", "ђ", "е", "ж", "з", "и", "ј", "к", "л", "м", "н", "о", "п", "р", "с", "т", "ћ", "у", "ф", "х", "ц", "ч", "ш" };

        public static string ToSerbianCyrilic(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length;)
            {
                int k = 0;
                while (k < Latin.Length && string.CompareOrdinal(text, i, Latin[k], 0, Latin[k].Length) != 0)
                    k++;
                if (k < Latin.Length) { sb.Append(Cyrillic[k]); i += Latin[k].Length; }
                else sb.Append(text[i++]);
            }
            return sb.ToString();
        }
    }
}
