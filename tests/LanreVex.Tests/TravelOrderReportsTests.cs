using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Services.Implementation;
using LanreVex.BackOffice.Services.Implementations;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Xunit;

// The back office's reports on .NET 10, with the translations loaded (their headers read Loc).
[Collection("Translations")]
public class TravelOrderReportsTests
{
    // WebApiMiscTests' fake, answering the given method with the task given.
    private static T Stub<T>(string method, object result) => LanreVex.Tests.WebApiMiscTests.Create<T>((name, args) => name == method ? result : null);

    // The report's table as its private builder makes it for the given rows.
    private static PrintDocumentTable Table(object service, string builder, object items) =>
        (PrintDocumentTable)service.GetType().GetMethod(builder, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new[] { items });

    // A stored allowance whose number matches no leg stays as stored; one with a leg counts the
    // leg's hours, 08:00 to 13:30 giving 5.5.
    [Fact]
    public async Task TheDailyAllowances_LoadWithoutALegAndCountTheLegsHours()
    {
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("BoClaim/PantheonWebApiToken", "token") }));
        var stored = new List<TravelOrderDailyAllow> { new TravelOrderDailyAllow { AnNo = 1 }, new TravelOrderDailyAllow { AnNo = 2, TotalHours = "3" } };
        var leg = new TravelOrderDistance { OrdinalNumber = 1, DateHourFrom = new DateTime(2024, 5, 6, 8, 0, 0), DateHourTo = new DateTime(2024, 5, 6, 13, 30, 0) };
        var service = new TravelOrdersDailyAllowsService(
            Stub<IPantheonApiTravelOrdersDailyAllowsClient>("GetDailyAllows", Task.FromResult<IEnumerable<TravelOrderDailyAllow>>(stored)),
            null,
            Stub<ITravelOrdersDistancesService>("GetDistances", Task.FromResult<IEnumerable<TravelOrderDistance>>(new[] { leg })),
            Stub<IPantheonApiSysParamClient>("Get", Task.FromResult(new PaSysParams { CompanyCountryCode = "si" })),
            null);

        var rows = await service.GetDailyAllows("2410000000001");

        Assert.Equal(new[] { 5.5.ToString(), "3" }, rows.Select(r => r.TotalHours));
    }

    // The HR settlement (and the BA one, which takes its dates from it) prints an order whose legs
    // are all numbered 0, and carries the hour that minutes make into a whole day: 23 h 50 min
    // and 20 min make 1 day 0 hours.
    [Fact]
    public void TheHRTravelOrderInfo_TakesLegsNumberedZeroAndCarriesMinutesIntoDays()
    {
        var service = new TravelOrdersHRReportService(null, null);
        var start = new DateTime(2024, 5, 6, 0, 0, 0);
        TravelOrderAllDataResponse Order(int ordinal) => new TravelOrderAllDataResponse
        {
            Header = new TravelOrder { Date = start },
            DailyAllows = new List<TravelOrderDailyAllow>(),
            Distances = new[]
            {
                new TravelOrderDistance { OrdinalNumber = 0, DateHourFrom = start, DateHourTo = start.AddHours(23).AddMinutes(50) },
                new TravelOrderDistance { OrdinalNumber = ordinal, DateHourFrom = start.AddDays(1), DateHourTo = start.AddDays(1).AddMinutes(20) }
            }
        };

        var allZero = service.GetTravelOrderInfo(Order(0), null);
        var numbered = service.GetTravelOrderInfo(Order(1), null);

        Assert.Equal(("1", "0", "1", "0"), (allZero.Days, allZero.Hours, numbered.Days, numbered.Hours));
    }

    // Two partners with entries on one linked document: each partner's document total (08p) and
    // row (32q) count only that partner's entries.
    [Fact]
    public void TheOutstandingItemsReports_KeepEachPartnersEntriesOnASharedDocument()
    {
        var items = new List<OutstandingItem>
        {
            new OutstandingItem { SubjectId = "A", LinkDoc = "D1", Debit = 100m, Balance = 100m, Currency = "EUR" },
            new OutstandingItem { SubjectId = "B", LinkDoc = "D1", Debit = 50m, Balance = 50m, Currency = "EUR" }
        };
        var service = new OutstandingItemsReportService(null);

        var detailed = Table(service, "Get08pTable", items).Subtables.Select(s => s.Parts.Single().Totals.ElementAt(5));
        var byValue = Table(service, "Get32qTable", items).Subtables.Select(s => s.Parts.Single().Data.Single().ElementAt(3));

        var expected = new[] { string.Format("{0:n2}", 100m), string.Format("{0:n2}", 50m) };
        Assert.Equal(expected, detailed);
        Assert.Equal(expected, byValue);
    }

    // The account card's grand total ends with the debit and credit sums under the last two
    // headers, debit and credit.
    [Fact]
    public void TheAccountCardsGrandTotal_PutsTheSumsUnderTheirHeaders()
    {
        var items = new List<AccountCard> { new AccountCard { acSubject = "A", adDate = new DateTime(2024, 5, 6), anValDebit = 10m, anValCredit = 4m } };

        var table = Table(new AccountCardReportService(null), "GetTable", items);

        Assert.Equal(new[] { string.Format("{0:n2}", 10m), string.Format("{0:n2}", 4m) }, table.Totals.Skip(table.Headers.Count() - 2));
    }
}
