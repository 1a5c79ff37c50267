/*
 * Reads country rows from the context's country set and answers lookups on them. List and filter
 * methods return IQueryable queries that run when enumerated; the typeahead filters sort
 * alphabetically and then cap the result at TypeaheadHelper.MaxFilterTake. The single-row lookups
 * match one column exactly. IsEUISOCode bypasses the set and calls a stored procedure on the
 * context's own connection, reading a one-character flag from an output parameter. The static
 * SupportedLocalizationCodes array is shared by every instance and is used only by
 * GetFilteredLocalizations.
 */
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;

namespace LanreVex.WebApiDomain.Managers
{
    public class CountryManager : BaseManager<VHeSetCountry>, ICountryManager
    {
        /// <summary>
        /// Filled once, when the class is first used; GetFilteredLocalizations compares each
        /// country's trimmed, upper-cased ISO code against this array.
        /// </summary>
        private static readonly string[] SupportedLocalizationCodes = SELTATIX.Contracts.Enums.Localization.GetAllIsoCodes();

        public CountryManager(PantheonDbContext context) : base(context) { }

        #region ICountryManager members

        IQueryable<VHeSetCountry> ICountryManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcCountry);
        }

        IQueryable<VHeSetCountry> ICountryManager.GetFiltered(string search)
        {
            // A null or empty search keeps every row. Otherwise both sides are lower-cased, so the
            // prefix match ignores case; for example, "ger" matches a country named "Germany".
            var result = DbEntitySet
                .Where(x => string.IsNullOrEmpty(search)
                    || x.AcCountry.ToLower().StartsWith(search.ToLower())
                    || x.AcIsocode.ToLower().StartsWith(search.ToLower()))
                .OrderBy(o => o.AcCountry);

            // Sorting before the cap means the alphabetically first matches are the ones kept.
            return result.Take(TypeaheadHelper.MaxFilterTake);
        }

        VHeSetCountry ICountryManager.GetByISOCode(string isoCode)
        {
            // SingleOrDefault returns null when no row matches and throws when more than one does,
            // and the VAT and name lookups below behave the same way.
            return DbEntitySet.SingleOrDefault(x => x.AcIsocode == isoCode);
        }

        VHeSetCountry ICountryManager.GetByVATCode(string vatCode)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcVatcodePrefix == vatCode);
        }

        VHeSetCountry ICountryManager.GetById(string country)
        {
            return DbEntitySet.SingleOrDefault(x => x.AcCountry == country);
        }

        VHeSetCountry ICountryManager.GetByPost(string post)
        {
            // The match runs in reverse: a country is picked when its ISO code appears anywhere
            // inside post, so "SI-1000" picks the row coded "SI". More than one hit throws, and no
            // hit gives null.
            return DbEntitySet.SingleOrDefault(
                    x => post.Contains(x.AcIsocode)
            );
        }

        IQueryable<VHeSetCountry> ICountryManager.GetCitizenships()
        {
            // Rows without citizenship text are dropped, so the list sorted by citizenship only
            // holds values that can be chosen.
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcCitizenship) && x.AcCitizenship != null)
                .OrderBy(o => o.AcCitizenship);
        }

        IQueryable<VHeSetCountry> ICountryManager.GetCitizenshipsByCountry(string country)
        {
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcCitizenship) && x.AcCitizenship != null && x.AcCountry == country)
                .OrderBy(o => o.AcCitizenship);
        }

        IQueryable<VHeSetCountry> ICountryManager.GetFilteredCitizenships(string searchTerm)
        {
            // Unlike the country filters, this one matches the search anywhere in the citizenship
            // text, ignoring case, and it applies neither an ordering nor a row cap.
            return DbEntitySet
                .Where(x => !string.IsNullOrEmpty(x.AcCitizenship) && 
                            x.AcCitizenship != null && 
                            (string.IsNullOrEmpty(searchTerm) ||
                             x.AcCitizenship.ToLower().Contains(searchTerm.ToLower()))
                );
        }

        IQueryable<VHeSetCountry> ICountryManager.GetFilteredLocalizations(string search)
        {
            // The first Where keeps only supported localizations; for example, a stored code " si
            // " is normalised to "SI" before the lookup. The second Where applies the same
            // case-insensitive prefix search as GetFiltered, with null guards on both columns.
            var result = DbEntitySet
                .Where(x => x.AcIsocode != null && SupportedLocalizationCodes.Contains(x.AcIsocode.Trim().ToUpper()))
                .Where(x => string.IsNullOrEmpty(search)
                            || (x.AcCountry != null && x.AcCountry.ToLower().StartsWith(search.ToLower()))
                            || (x.AcIsocode != null && x.AcIsocode.ToLower().StartsWith(search.ToLower())))
                .OrderBy(o => o.AcCountry);

            return result.Take(TypeaheadHelper.MaxFilterTake);
        }

        bool ICountryManager.IsEUISOCode(string vatCode)
        {
            string returnedString = string.Empty;

            // The connection is opened only if it is not already open, and it is closed once the
            // command has been disposed.
            var connection = Context.Database.GetDbConnection();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "pHE_DutySADIsEUISOCode";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@cISOKoda", vatCode));
                // The procedure writes a one-character flag into this output parameter, which is
                // read back after execution.
                cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cIsEU", SqlDbType.Char, 1, null, ParameterDirection.Output));

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();

                returnedString = cmd.GetParameterData<string>("@cIsEU");
            }

            connection.Close();

            // Only an exact "T" counts as true; any other value, including null or empty, returns
            // false.
            return returnedString == "T";
        }
        
        #endregion
    }
}
