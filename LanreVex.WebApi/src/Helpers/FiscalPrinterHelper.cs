namespace LanreVex.WebApi.Helpers
{
    public static class FiscalPrinterHelper
    {
        /// <summary>
        /// Extracts the number in parentheses from a code built by GenerteDeviceCode, e.g. "Fisc 12
        /// - Main (7)" gives 7.
        /// </summary>
        public static int? GetFiscalDeviceIdFromDefaultPrinter(string defaultPrinterString)
        {
            string id = BetweenStrings(defaultPrinterString, "(", ")");

            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            // A non-numeric value in the parentheses yields 0, not null.
            int.TryParse(id, out int result);

            return result;
        }

        /// <summary>
        /// Produces the form parsed back by GetFiscalDeviceIdFromDefaultPrinter; the id must stay
        /// last, in parentheses.
        /// </summary>
        public static string GenerteDeviceCode(int Qid, string code, string name)
            => $"Fisc {code} - {name} ({Qid})";
        /// <summary>
        /// Returns the text from a string between start and end delimiters.
        /// </summary>
        /// <param name="text">Source string.</param>
        /// <param name="start">Start delimiter, not part of the result.</param>
        /// <param name="end">End delimiter, not part of the result.</param>
        /// <remarks>If the end delimiter is not present, the entire string is used.</remarks>
        private static string BetweenStrings(string text, string start, string end)
        {
            // The last start delimiter is used; when start is missing the result is empty.
            int startIndex = text.LastIndexOf(start);
            if (startIndex == -1) return string.Empty;
            int pFrom = startIndex + start.Length;
            int pTo = text.IndexOf(end, pFrom);
            if (pFrom == -1 || pTo == -1) return text;
            if (end == "") return text.Substring(pFrom); //Rest of string.
            return text.Substring(pFrom, pTo - pFrom);
        }
    }
}
