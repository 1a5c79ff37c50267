/*
 * Maps one-letter education type codes to fixed Slovene display labels in a static dictionary;
 * lookups use the default case-sensitive string comparer.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Enums
{
    public class EducationType
    {
        public static readonly Dictionary<String, String> Types = new Dictionary<String, String> {
            {"F", "Funkcionalna znanja"},
            {"T", "Tečaji"},
            {"U", "Usposabljanja"},
            {"D", "Dodatno izobraževanje"},
            {"Z", "Izpiti"},
            {"N", "Interno izobraževanje"},
            {"S", "Strokovni izpit"}
        };
    }
}
