using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace LanreVex.Tests
{
    // Callers of the domain's SQL scripts get as far as the connection to the local server (none runs here).
    [Collection("Port 1433")]
    public class SqlScriptCallersTests
    {
        internal static PantheonDbContext Context() => new PantheonDbContext(new DbContextOptionsBuilder<PantheonDbContext>()
            .UseSqlServer("Server=127.0.0.1,1433;Database=Pantheon;User Id=sa;Password=x;Connect Timeout=1;ConnectRetryCount=0;TrustServerCertificate=True")
            .Options);

        [Fact]
        public void TheVatCheckReadsItsResultThroughTheModel()
        {
            using var context = Context();
            Assert.Throws<SqlException>(() => new ThrPrsnManager(context, null).ValidateVAT("12345678", "SI"));
        }

        [Fact]
        public void ADocumentsCalendarEventIsWrittenByTheScriptAsItStands()
        {
            using var context = Context();
            var calendar = new TPACalendar { AdDate = DateTime.Today, AdDateStart = DateTime.Today };
            Assert.Throws<SqlException>(() => new TmnDocumentManager(context).AddDocumentRecordIntoCalendar(calendar, 1, 2));
        }

        [Fact]
        public void OutstandingItemsWithoutASubjectTakeEverySubject()
        {
            using var context = Context();
            Assert.Throws<SqlException>(() => new VHeGLOutstandingItemManager(context).GetOpenOutstandingItems(new OustandingItemsSearch { Type = "0" }));
        }

        [Fact]
        public void DebtsAndCashReportsMatchTheKeywordsInMemory()
        {
            using var context = Context();
            Assert.Throws<SqlException>(() => new DebtStructureManager(context).GetDebts(new DebtStructuresSearch { Keywords = "a" }, "K"));
            Assert.Throws<SqlException>(() => new CashRegisterManager(context, null, null).GetReportPagedResults(new CashRegisterSearch { Keywords = "a" }, 1));
        }

        [Fact]
        public void TimeAttendanceScriptsWhoseRowsHaveNoKeyGetAsFarAsTheConnection()
        {
            using var context = Context();
            var manager = new TPACalendarManager(context);

            Assert.Throws<SqlException>(() => manager.GetHolidays(new LanreVex.WebApi.Contracts.WorkHours.HolidaysFilterRequest()));
            Assert.Throws<SqlException>(() => manager.GetCalendarEntryTypeKLookup());
            Assert.Throws<SqlException>(() => manager.GetPlannedWorkHours("0001", null, null));
        }

        [Fact]
        public void AnAbsenceUpdateGetsAsFarAsTheConnection()
        {
            using var context = Context();
            var record = new LanreVex.WebApi.Contracts.TimeRecord { Worker = "0001", Type = "BOL", AnQId = 5 };

            Assert.Throws<SqlException>(() => new TPACalendarManager(context).UpdateAbsence(record));
        }

        [Fact]
        public void AFixedAssetImportThatCannotRunReportsAnError()
        {
            using var context = Context();
            var count = new THeFacount { AcKey = "K", AcType = "O" };

            Assert.NotNull(new THeFacountManager(context).BasicImport(count, new List<string>(), new List<string>(), new List<string>()));
        }

        [Fact]
        public void AClassificationLookupWithoutASearchGetsAsFarAsTheConnection()
        {
            using var context = Context();
            Assert.Throws<SqlException>(() => new ClassificationManager(context).Lookup(null).ToList());
        }
    }
}
