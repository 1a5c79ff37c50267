/*
 * Reads currency rows and exchange rates. Plain lookups go through the currency set as IQueryable
 * queries. Rates come from two routes: GetFxRate runs an embedded SQL resource through SpCall,
 * while GetCurrencyFxRate and GetIdentCurrFXRate call stored procedures directly on the context's
 * DbConnection and read the rate from an output parameter. GetCurrencyChangePrintCalc reads rows
 * from a table-valued function with a data reader. Every direct call shares the context's
 * connection and opens it only when it is not already open.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class CurrencyManager : BaseManager<VHeSetCurrency>, ICurrencyManager
    {
        public CurrencyManager(PantheonDbContext context) : base(context) { }

        public decimal GetFxRate(string bank, string currency, DateTime date)
        {
            // The query text is loaded by resource name, with bank, currency and date bound as
            // parameters, and only the first returned row is used.
            string sql = SqlResourceHelper.GetResourceContent("TravelOrders.SearchFxRate");

            var response = SpCall
                .WithContext(Context)
                .WithSql(sql)
                .WithParameter("@Bank", bank)
                .WithParameter("@Currency", currency)
                .WithParameter("@Date", date)
                .Execute<DecimalResult>().FirstOrDefault();

            // When the query returns no row, this yields 0, so a missing rate comes back as 0.
            return response?.DecimalValue ?? 0;
        }

        #region ICurrencyManager members

        IQueryable<VHeSetCurrency> ICurrencyManager.Get()
        {
            return DbEntitySet.OrderBy(o => o.AcCurrency);
        }

        VHeSetCurrency ICurrencyManager.GetById(string id)
        {
            // FirstOrDefault does not throw on duplicate codes, unlike the single-row country
            // lookups, and it returns null when nothing matches.
            return DbEntitySet.FirstOrDefault(o => o.AcCurrency == id);
        }

        IQueryable<VHeSetCurrency> ICurrencyManager.GetLookupItems(string searchTerm)
        {
            // A null or empty searchTerm returns every currency. Otherwise rows match on a
            // case-insensitive prefix of either the name or the code; results are ordered by code
            // and not capped.
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) ||
                            x.AcName.ToLower().StartsWith(searchTerm.ToLower()) ||
                            x.AcCurrency.ToLower().StartsWith(searchTerm.ToLower()))
                .OrderBy(o => o.AcCurrency);
        }

        IQueryable<VHeSetCurrency> ICurrencyManager.GetFiltered(string search)
        {
            var result = DbEntitySet
                .Where(x => x.AcName.StartsWith(search))
                .OrderBy(o => o.AcName);

            return result.Take(TypeaheadHelper.MaxFilterTake);
        }

        public decimal GetCurrencyFxRate(string bank, string currency, DateTime date)
        {
            decimal returnedFxRate = new();

            var connection = Context.Database.GetDbConnection();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "pPA_SearchFXRate";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@cBanka", bank));
                cmd.Parameters.Add(new SqlParameter("@cValuta", currency));
                cmd.Parameters.Add(new SqlParameter("@dDatum", date));
                // Precision 12 with scale 6 lets the output hold a rate with up to six decimal
                // places, such as 1.234567.
                cmd.Parameters.Add(new SqlParameter("@nTecaj", SqlDbType.Decimal)
                {
                    Direction = ParameterDirection.Output,
                    Precision = 12,
                    Scale = 6
                });

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();

                // The value is read only after ExecuteNonQuery, because output parameters are
                // filled once the procedure has run.
                returnedFxRate = cmd.GetParameterData<decimal>("@nTecaj");
            }

            return returnedFxRate;
        }

        public decimal GetIdentCurrFXRate(string bank, string identCurrency, string currency, DateTime date)
        {
            decimal returnedFxRate = new();

            var connection = Context.Database.GetDbConnection();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "pPA_SearchCurrFXRate";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@cBankaIz", bank));
                cmd.Parameters.Add(new SqlParameter("@cValutaIz", identCurrency));

                // The source and the target use the same bank argument; only the currencies
                // differ.
                cmd.Parameters.Add(new SqlParameter("@cBankaNa", bank));
                cmd.Parameters.Add(new SqlParameter("@cValutaNa", currency));

                // The time of day is dropped, so the rate is looked up by calendar date.
                cmd.Parameters.Add(new SqlParameter("@dDatum", date.Date));

                // This output is declared as float, so it is read as a double and then cast to
                // decimal.
                SqlParameter fxRateOutput = new SqlParameter("@nTecaj", SqlDbType.Float)
                {
                    Direction = ParameterDirection.Output
                };
                cmd.Parameters.Add(fxRateOutput);

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();

                returnedFxRate = (decimal)cmd.GetParameterData<double>("@nTecaj");
            }

            return returnedFxRate;
        }

        #endregion

        #region ICurrencyManager - STORED PROCEDURES
        public List<CurrencyChangePrintCalcResponse> GetCurrencyChangePrintCalc(string currency, decimal toPay, DateTime date)
        {
            DbConnection connection = Context.Database.GetDbConnection();
            {
                using (var cmd = connection.CreateCommand())
                {
                    // The third function argument is the literal 'T'; currency, date and amount
                    // are bound as parameters.
                    var query = "select * from [dbo].[fPA_CurrencyChangePrintCalc](@currency, @date, 'T', @toPay)";

                    cmd.CommandText = query;
                    // A null currency is sent as DBNull.Value, so the function receives SQL NULL
                    // rather than an unset parameter.
                    cmd.Parameters.Add(new SqlParameter("@currency", (object)currency ?? DBNull.Value));
                    // Only the date part is sent, formatted as a yyyy-MM-dd string.
                    cmd.Parameters.Add(new SqlParameter("@date", date.Date.ToString("yyyy-MM-dd")));
                    cmd.Parameters.Add(new SqlParameter("@toPay", toPay));

                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    List<CurrencyChangePrintCalcResponse> returnedData = new();
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        // When the function returns no rows, the list stays empty rather than
                        // null.
                        if (dataReader.HasRows)
                        {
                            while (dataReader.Read())
                            {
                                returnedData.Add(
                                    new CurrencyChangePrintCalcResponse
                                    {
                                        Rate = !dataReader.IsDBNull(dataReader.GetOrdinal("anCPTRate")) ? dataReader.GetDecimal(dataReader.GetOrdinal("anCPTRate")) : 0,
                                        ForPay = !dataReader.IsDBNull(dataReader.GetOrdinal("anCPTForPay")) ? dataReader.GetDecimal(dataReader.GetOrdinal("anCPTForPay")) : 0
                                    });
                            }
                        }
                    }

                    return returnedData;
                }
            }
        }
        #endregion
    }
}
