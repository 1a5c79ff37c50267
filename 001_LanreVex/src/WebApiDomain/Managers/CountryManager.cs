/*
 * Serves country rows for lists, typeahead search, lookups by code and citizenship lists, and asks
 * a stored procedure whether an ISO code belongs to the EU. The single-row lookups use
 * SingleOrDefault, so they return null on no match and throw when more than one row matches. The
 * EU check runs on the context's own connection and closes it when done.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class CountryManager : BaseManager<VHeSetCountry>, ICountryManager
    {
        public CountryManager(PantheonDbContext context) : base(context) { }

        IQueryable<VHeSetCountry> ICountryManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcCountry);
        }
        IQueryable<VHeSetCountry> ICountryManager.GetFiltered(string search)
        {
            // Case-insensitive prefix match on country code or ISO code, e.g. "de" matches ISO
            // code "DE". An empty search returns all countries, still capped at
            // TypeaheadHelper.MaxFilterTake rows.
            return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcCountry.ToLower().StartsWith(search.ToLower())
                                                                     || x.AcIsocode.ToLower().StartsWith(search.ToLower()))
                                                                     .OrderBy(o => o.AcCountry)
                                                                     .Take(TypeaheadHelper.MaxFilterTake);
        }

        VHeSetCountry ICountryManager.GetByISOCode(string isoCode)
        {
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
            // Matches when the ISO code occurs anywhere inside post, e.g. post "SI-1000" matches
            // code "SI". A post containing several codes throws.
            return DbEntitySet.SingleOrDefault(x => post.Contains(x.AcIsocode));
        }

        IQueryable<VHeSetCountry> ICountryManager.GetCitizenships()
        {
            // Lists only countries with a non-empty citizenship text, sorted by that text.
            return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcCitizenship) && x.AcCitizenship != null).OrderBy(o => o.AcCitizenship);
        }
        IQueryable<VHeSetCountry> ICountryManager.GetCitizenshipsByCountry(string country)
        {
            // Same rule as GetCitizenships, narrowed to the one country code given.
            return DbEntitySet.Where(x => !string.IsNullOrEmpty(x.AcCitizenship) && x.AcCitizenship != null && x.AcCountry == country).OrderBy(o => o.AcCitizenship);
        }

        bool ICountryManager.IsEUISOCode(string vatCode)
        {
            var result = string.Empty;
            var conn = Context.Database.GetDbConnection();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pHE_DutySADIsEUISOCode";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Define the parameters
                cmd.Parameters.Add(new SqlParameter("@cISOKoda", vatCode)); //Input Parameter;
                // The EU flag comes back as a single char through this output parameter.
                cmd.Parameters.Add(ProcedureHelper.CreateParameter("@cIsEU", System.Data.SqlDbType.Char, 1, null, System.Data.ParameterDirection.Output)); // Output Parameter

                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();
                result = ProcedureHelper.GetParameterData<string>(cmd, "@cIsEU");
            }
            // The connection is closed here, whether this method opened it or found it already
            // open.
            conn.Close();

            // Only "T" counts as EU. "F", any other value or a null output returns false.
            if (result == "T")
            {
                return true;
            }

            return false;
        }
    }
}
