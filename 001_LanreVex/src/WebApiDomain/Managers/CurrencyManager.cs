/*
 * Looks up currencies and exchange rates. Entity queries over the currency view serve lists,
 * lookups and typeahead; they are ordered by code or name and returned as IQueryable so callers
 * can compose them further. Rates come from the database in two ways: a resource SQL script run
 * through SpCall, and two stored procedures on the context's own connection that return the rate
 * in an output parameter. Change-print figures come from a table-valued function read row by row.
 * Each ADO.NET path opens the shared connection only when it is not already open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers
{
    public class CurrencyManager : BaseManager<VHeSetCurrency>, ICurrencyManager
    {
        public CurrencyManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Runs the SQL text stored under the resource key with bank, currency and date, and
        /// returns the first row's value; no row or a null value gives 0.
        /// </summary>
        public decimal GetFxRate(string bank, string currency, DateTime date)
        {
            const string sql = "TravelOrders.SearchFxRate";
            string rc = SqlResourceHelper.GetResourceContent(sql);

            var data = SpCall.WithContext(Context)

                .WithSql(rc)
                .WithParameter("@Bank", bank)
                .WithParameter("@Currency", currency)
                .WithParameter("@Date", date)
                .Execute<DecimalResult>()
                .FirstOrDefault();
            return data?.DecimalValue ?? 0;
        }

        IQueryable<VHeSetCurrency> ICurrencyManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcCurrency);
        }

        VHeSetCurrency ICurrencyManager.GetById(string id)
        {
            return DbEntitySet.FirstOrDefault(o => o.AcCurrency == id);
        }

        IQueryable<VHeSetCurrency> ICurrencyManager.GetLookupItems(string searchTerm)
        {
            // An empty or null term returns every currency; otherwise a row matches when its name
            // or code starts with the term, compared in lower case, so "eu" matches a code "EUR".
            return DbEntitySet.Where(x => string.IsNullOrEmpty(searchTerm) ||
                                          x.AcName.ToLower().StartsWith(searchTerm.ToLower()) ||
                                          x.AcCurrency.ToLower().StartsWith(searchTerm.ToLower()))
                .OrderBy(o => o.AcCurrency);
        }

        IQueryable<VHeSetCurrency> ICurrencyManager.GetFiltered(string search)
        {
            // Prefix match on name only, ordered by name and capped at
            // TypeaheadHelper.MaxFilterTake rows.
            return DbEntitySet.Where(x => x.AcName.StartsWith(search))
                .OrderBy(o => o.AcName).Take(TypeaheadHelper.MaxFilterTake);
        }

        public decimal GetCurrencyFxRate(string bank, string currency, DateTime date)
        {
            decimal result = 0;

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pPA_SearchFXRate";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cBanka", bank));
                command.Parameters.Add(new SqlParameter("@cValuta", currency));
                command.Parameters.Add(new SqlParameter("@dDatum", date));
                // The output parameter is declared as decimal(12,6), so the rate comes back with
                // up to six decimal places; it is read only after ExecuteNonQuery completes.
                var parameter = new SqlParameter("@nTecaj", SqlDbType.Decimal)
                {
                    Precision = 12,
                    Scale = 6,
                    Direction = ParameterDirection.Output
                };
                command.Parameters.Add(parameter);

                // The connection belongs to the EF context and may already be open from earlier
                // work, so it is opened only when needed.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                result = command.GetParameterData<decimal>("@nTecaj");
            }

            return result;
        }

        public decimal GetIdentCurrFXRate(string bank, string identCurrency, string currency, DateTime date)
        {
            decimal result = 0;

            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pPA_SearchCurrFXRate";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@cBankaIz", bank));
                command.Parameters.Add(new SqlParameter("@cValutaIz", identCurrency));
                command.Parameters.Add(new SqlParameter("@cBankaNa", bank));
                command.Parameters.Add(new SqlParameter("@cValutaNa", currency));
                // Only the date part is sent, so 14:30 on a day is queried as midnight of that
                // day.
                command.Parameters.Add(new SqlParameter("@dDatum", date.Date));
                var parameter = new SqlParameter("@nTecaj", SqlDbType.Float)
                {
                    Direction = ParameterDirection.Output
                };
                command.Parameters.Add(parameter);

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                command.ExecuteNonQuery();

                // The procedure returns a float, which is read as a double and converted to
                // decimal for callers.
                result = (decimal)command.GetParameterData<double>("@nTecaj");
            }

            return result;
        }

        public List<CurrencyChangePrintCalcResponse> GetCurrencyChangePrintCalc(string currency, decimal toPay, DateTime date)
        {
            var context = Context.Database.GetDbConnection();
                using (var command = context.CreateCommand())
                {
                    // The function takes currency, date, the fixed flag 'T' and the amount; a null
                    // currency is sent as an empty string.
                    command.CommandText = "select * from [dbo].[fPA_CurrencyChangePrintCalc](@currency, @date, 'T', @toPay)";
                    command.Parameters.Add(new SqlParameter("@currency", currency ?? string.Empty));
                    // Date and amount are sent as strings: the date as yyyy-MM-dd and the amount
                    // with any comma turned into a dot, so 12,50 under a comma culture becomes
                    // "12.50".
                    command.Parameters.Add(new SqlParameter("@date", date.Date.ToString("yyyy-MM-dd")));
                    command.Parameters.Add(new SqlParameter("@toPay", toPay.ToString().Replace(",", ".")));

                    if (command.Connection.State != ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }
                    var returnValue = new List<CurrencyChangePrintCalcResponse>();
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // Each row becomes one response; a null rate or amount column is
                                // returned as 0m rather than failing the read.
                                returnValue.Add(new CurrencyChangePrintCalcResponse
                                {
                                    Rate = !reader.IsDBNull(reader.GetOrdinal("anCPTRate")) ? reader.GetDecimal(reader.GetOrdinal("anCPTRate")) : 0m,
                                    ForPay = !reader.IsDBNull(reader.GetOrdinal("anCPTForPay")) ? reader.GetDecimal(reader.GetOrdinal("anCPTForPay")) : 0m
                                });
                            }
                        }
                    }

                    // An empty result set gives an empty list, not null.
                    return returnValue;
                }
        }
    }
}
