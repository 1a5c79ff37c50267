// Stand-in for iTextSharp 5's Phrase.Add(string), which the served iTextSharp.LGPLv2.Core lacks:
// only the member LanreVex.BackOffice calls.
using iTextSharp.text;

namespace LanreVex.BackOffice
{
    public static class PhraseExtensions
    {
        /// <summary>Adds the text as a chunk in the phrase's own font.</summary>
        public static bool Add(this Phrase phrase, string text)
        {
            return phrase.Add(new Chunk(text, phrase.Font));
        }
    }
}
