/*
 * Classifies licences from their ident strings and picks among them. A parsable ident is nine
 * characters starting with "PA", and characters at indexes 4 and 5 hold the two-letter type code.
 * GetParsedTypeFromIdent extracts that code and GetTypeForId maps it to a LicenseType; together
 * they form GetType. The other methods use this parsing to find a licence by code, choose a
 * primary licence by fixed priority, read a user limit and build lists of standard licence types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Helpers
{
    public static class LicenseHelper
    {
        /// <summary>
        /// StandardLicences returns this same instance, so a caller that modifies the list changes
        /// it for every later call.
        /// </summary>
        private static readonly List<LicenseType> StandardLicencesDef = new List<LicenseType>
        {
            LicenseType.SELTATIX,
            LicenseType.WG,
            LicenseType.WS,
            LicenseType.WM,
            LicenseType.WF,
            LicenseType.WR,
            LicenseType.WT,
            LicenseType.Unknown
        };

        public static LicenseType GetType(string licenceIdent)
        {
            var licenceId = GetParsedTypeFromIdent(licenceIdent);
            return GetTypeForId(licenceId);
        }

        /// <summary>
        /// "WL" is the ident code for the SELTATIX licence. Null or any other code gives Unknown.
        /// </summary>
        public static LicenseType GetTypeForId(string licenceId)
        {
            return licenceId switch
            {
                "WL" => LicenseType.SELTATIX,
                "CM" => LicenseType.CM,
                "WT" => LicenseType.WT,
                "WG" => LicenseType.WG,
                "WS" => LicenseType.WS,
                "WM" => LicenseType.WM,
                "WF" => LicenseType.WF,
                "WR" => LicenseType.WR,
                "WP" => LicenseType.WP,
                _ => LicenseType.Unknown
            };
        }

        public static int? GetNamedUsersLimit(this string licenceIdent)
        {
            // Only CM licences carry a limit, read from the characters at indexes 6 to 8. A CM
            // ident ending in "025" yields 25, and a non-numeric tail yields null.
            if (GetType(licenceIdent) == LicenseType.CM)
            {
                if (Int32.TryParse(licenceIdent.Substring(6, 3), out var limit))
                {
                    return limit;
                }
            }

            return null;
        }

        public static GetLicensesResponse GetLicenceForLicenceId(List<GetLicensesResponse> licenses, string licenceId)
        {
            // Compares the raw two-letter code, not the enum. A null licenceId matches the first
            // licence whose ident fails to parse.
            foreach (var licence in licenses)
            {
                if (GetParsedTypeFromIdent(licence.LicenseIdent) == licenceId)
                {
                    return licence;
                }
            }

            return null;
        }

        // 1. rangiraj po SELTATIX/WT/WG/WS/WM/WF/WR/WP
        // 2. ako ne postoji ni jedna, 
        //    uzmi prvi u listi
        public static GetLicensesResponse GetPrimaryLicense(this List<GetLicensesResponse> licenses)
        {
            // Each call rescans the whole list. CM and Unknown licences are never chosen by
            // priority, only through the final fallback.
            var lix = ExtractLicencesByType(licenses, LicenseType.SELTATIX);
            if (lix != null)
                return lix;

            lix = ExtractLicencesByType(licenses, LicenseType.WT);
            if (lix != null)
                return lix;

            lix = ExtractLicencesByType(licenses, LicenseType.WG);
            if (lix != null)
                return lix;

            lix = ExtractLicencesByType(licenses, LicenseType.WS);
            if (lix != null)
                return lix;

            lix = ExtractLicencesByType(licenses, LicenseType.WM);
            if (lix != null)
                return lix;

            lix = ExtractLicencesByType(licenses, LicenseType.WF);
            if (lix != null)
                return lix;

            lix = ExtractLicencesByType(licenses, LicenseType.WR);
            if (lix != null)
                return lix;

            lix = ExtractLicencesByType(licenses, LicenseType.WP);
            if (lix != null)
                return lix;

            // An empty list throws InvalidOperationException here.
            return licenses.First();
        }

        private static string GetParsedTypeFromIdent(string licenceIdent)
        {
            // A null ident throws on Length. Any other length or prefix gives null, which
            // GetTypeForId turns into Unknown.
            if (licenceIdent.Length == 9 && licenceIdent.Substring(0, 2) == "PA")
            {
                return licenceIdent.Substring(4, 2);
            }
            return null;
        }

        private static GetLicensesResponse ExtractLicencesByType(List<GetLicensesResponse> licenses, LicenseType licenceType)
        {
            return licenses.FirstOrDefault(l => GetType(l.LicenseIdent) == licenceType);
        }

        public static List<string> ExtractLicencesTypes(List<GetLicensesResponse> licenses)
        {
            if (licenses == null)
            {
                return null;
            }

            // Keeps one entry per licence, in order, with null for idents that do not parse.
            return licenses.Select(x => GetParsedTypeFromIdent(x.LicenseIdent)).ToList();
        }

        public static List<LicenseType> StandardLicences()
        {
            return StandardLicencesDef;
        }

        public static List<LicenseType> StandardLicencesPlus(List<LicenseType> additionalLicences)
        {
            // Union drops duplicates and keeps the standard order first. Adding CM and WT gives
            // the eight standard types followed by CM.
            return StandardLicences().Union(additionalLicences).ToList();
        }

        public static List<LicenseType> StandardLicencesPlus(params LicenseType[] additionalLicences)
        {
            // Copies the params array into a list so that both overloads share one path.
            return StandardLicencesPlus(new List<LicenseType>(additionalLicences));
        }
    }
}
