/*
 * Reads the value rows of one travel order through a table-valued database function and reshapes
 * each row into a TravelOrderValue response. The order key is passed as a bound parameter, rows
 * arrive sorted by acSequence, and two payment amounts are derived in memory from the row's
 * calculated columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts.TravelOrders.v2;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.TravelOrders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class TravelOrderValuesV2Service : ITravelOrderValuesV2Service
    {
        private readonly ILogger<TravelOrderValuesV2Service> _logger;
        private readonly PantheonDbContext _context;

        public TravelOrderValuesV2Service(ILogger<TravelOrderValuesV2Service> logger, PantheonDbContext context)
        {
            _logger = logger;
            _context = context;
        }

        public List<TravelOrderValue> GetTravelOrderValues(string travelOrderAcKey)
        {
            // The key goes in through @acKey rather than being joined into the SQL text. ORDER BY
            // acSequence fixes the order of the returned list, and ToList runs the query before
            // mapping.
            List<VHrTrvlValue> acValues = SpCall
                .WithContext(_context)
                .WithSql("Select * from dbo.fHR_TrvlValues(@acKey) order by acSequence")
                .WithParameter("@acKey", travelOrderAcKey)
                .ExecuteScript<VHrTrvlValue>()
                .ToList();
            // Mapping is one row to one object. AnExpensesPay is CalcZaIzplacilo converted to
            // decimal, and AnExpensesNoPay is CalcSKUPAJ minus that amount. For example,
            // CalcSKUPAJ 120 and CalcZaIzplacilo 80.5 give 80.5 and 39.5. If either source is
            // null, the derived value stays null.
            return acValues.Select(v => new TravelOrderValue
            {
                AcKey = v.AcKey,
                AcCurrency = v.AcCurrency,
                AnMileage = v.AnMileage,
                AnDailyAllow = v.AnDailyAllow,
                AnExpenses = v.AnExpenses,
                AnReturned = v.AnReturned,
                AnValue = v.CalcSKUPAJ,
                AnExpensesPay = v.CalcZaIzplacilo != null ? Convert.ToDecimal(v.CalcZaIzplacilo.Value) : null,
                AnExpensesNoPay = v.CalcSKUPAJ != null && v.CalcZaIzplacilo != null ? v.CalcSKUPAJ.Value - Convert.ToDecimal(v.CalcZaIzplacilo.Value) : null,
                CalcDokument = v.CalcDokument,
                AcSequence = v.AcSequence
            }).ToList();
        }
    }
}
