/*
 * Reads licence identifiers and builds lists of licence types. A valid identifier is 9 characters
 * long and starts with "PA". Its characters 4–5 give a two-letter id, which maps to a LicenceType.
 * For company licences, characters 6–8 give a named-user limit. Other helpers find a licence in a
 * list by id or by a fixed type priority. They also extend a fixed standard set of types.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApiDomain.Enums.LicenceTypes;

namespace LanreVex.WebApi.Enums
{
    public static class LicenceHelper
    {
        /// <summary>
        /// The standard set leaves out CompanyLicence and ObvoVoLicence but includes
        /// UnknownLicence. StandardLicences returns this same instance, so a caller that changes it
        /// changes it for every later caller.
        /// </summary>
        private static readonly List<LicenceType> StandardLicencesDef =
        [
            LicenceType.WorkLicence,
            LicenceType.WorkStandardLicence,
            LicenceType.WorkProLicence,
            LicenceType.WorkMedicLicence,
            LicenceType.WorkPrintLicence,
            LicenceType.WorkGroupLicence,
            LicenceType.WorkMinLicence,
            LicenceType.UnknownLicence
        ];

        /// <summary>
        /// An identifier that is not 9 characters or does not start with "PA" yields a null id,
        /// which maps to UnknownLicence. A null identifier throws when its Length is read.
        /// </summary>
        public static LicenceType GetType(string licenceIdent)
        {
            return GetTypeForId(GetLicenceId(licenceIdent));
        }

        public static LicenceType GetTypeForId(string licenceId)
        {
            // Any id not listed, null included, falls through to UnknownLicence.
            return licenceId switch
            {
                "WL" => LicenceType.WorkLicence,
                "CM" => LicenceType.CompanyLicence,
                "WT" => LicenceType.WorkMinLicence,
                "WG" => LicenceType.WorkStandardLicence,
                "WS" => LicenceType.WorkProLicence,
                "WM" => LicenceType.WorkMedicLicence,
                "WF" => LicenceType.WorkPrintLicence,
                "WR" => LicenceType.WorkGroupLicence,
                "WP" => LicenceType.ObvoVoLicence,
                _ => LicenceType.UnknownLicence
            };
        }

        /// <summary>
        /// Example: "PA00CM025" has id "CM", so it is a CompanyLicence, and Substring(6, 3) gives
        /// "025", which parses to 25. A company type implies a length of 9, so the substring is in
        /// range. Digits that don't parse, or any other type, give null.
        /// </summary>
        public static int? GetNamedUsersLimit(string licenceIdent)
        {
            var type = GetType(licenceIdent);

            if (type == LicenceType.CompanyLicence &&
                int.TryParse(licenceIdent.Substring(6, 3), out int result))
            {
                return result;
            }

            return null;
        }

        public static GetLicensesResponse GetLicenceForLicenceId(List<GetLicensesResponse> licenses, string licenceId)
        {
            // Returns the first match in list order, or null if none matches. A null licenceId
            // matches the first entry whose identifier is malformed.
            foreach (var l in licenses)
            {
                var lid = LicenceHelper.GetLicenceId(l.LicenseIdent);

                if (lid == licenceId)
                {
                    return l;
                }
            }

            return null;
        }

        /// <summary>
        /// Types are tried in fixed priority order, and the first licence of the first type found
        /// wins. With none of them present, the first element is returned, so a list holding only a
        /// company licence returns that. An empty list throws InvalidOperationException from First.
        /// </summary>
        public static GetLicensesResponse GetPrimaryLicense(List<GetLicensesResponse> licenses)
        {
            var result = ExtractLicencesByType(licenses, licenceType: LicenceType.WorkLicence);
            if (result != null) return result;

            result = ExtractLicencesByType(licenses, licenceType: LicenceType.WorkMinLicence);
            if (result != null) return result;

            result = ExtractLicencesByType(licenses, licenceType: LicenceType.WorkStandardLicence);
            if (result != null) return result;

            result = ExtractLicencesByType(licenses, licenceType: LicenceType.WorkProLicence);
            if (result != null) return result;

            result = ExtractLicencesByType(licenses, licenceType: LicenceType.WorkMedicLicence);
            if (result != null) return result;

            result = ExtractLicencesByType(licenses, licenceType: LicenceType.WorkPrintLicence);
            if (result != null) return result;

            result = ExtractLicencesByType(licenses, licenceType: LicenceType.WorkGroupLicence);
            if (result != null) return result;

            result = ExtractLicencesByType(licenses, licenceType: LicenceType.ObvoVoLicence);
            if (result != null) return result;

            return licenses.First();
        }

        public static string GetLicenceId(string licenceIdent)
        {
            // The length and prefix check keeps Substring(4, 2) in range. For example, "PA01WL000"
            // gives "WL".
            if (licenceIdent.Length == 9 && licenceIdent.Substring(0, 2) == "PA")
            {
                return licenceIdent.Substring(4, 2);
            }

            return null;
        }

        private static GetLicensesResponse ExtractLicencesByType(List<GetLicensesResponse> licenses, LicenceType licenceType)
        {
            return licenses.FirstOrDefault(l => LicenceHelper.GetType(l.LicenseIdent) == licenceType);
        }

        public static List<string> ExtractLicencesTypes(List<GetLicensesResponse> licenses)
        {
            // A null list gives null. Malformed identifiers add null entries, and duplicates are
            // kept in order.
            return licenses?.Select(x => GetLicenceId(x.LicenseIdent)).ToList();
        }

        public static List<LicenceType> StandardLicences()
        {
            return StandardLicencesDef;
        }

        public static List<LicenceType> StandardLicencesPlus(List<LicenceType> additionalLicences)
        {
            // Union drops duplicates and keeps the standard types first, then the new ones in the
            // order given.
            return StandardLicences().Union(additionalLicences).ToList();
        }

        public static List<LicenceType> StandardLicencesPlus(params LicenceType[] additionalLicences)
        {
            return StandardLicencesPlus(new List<LicenceType>(additionalLicences));
        }
    }
}
