using LanreVex.WebApi.Contracts.WorkHours;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace LanreVex.Tests
{
    public class TimeAttendanceScriptsTests
    {
        private static PantheonDbContext LocalContext() => new PantheonDbContext(new DbContextOptionsBuilder<PantheonDbContext>()
            .UseSqlServer("Server=127.0.0.1,1433;Database=Pantheon;User Id=sa;Password=x;Connect Timeout=1;ConnectRetryCount=0;TrustServerCertificate=True")
            .Options);

        [Fact]
        public void ScriptsWhoseRowsHaveNoKeyGetAsFarAsTheConnection()
        {
            using var context = LocalContext();
            var manager = new TPACalendarManager(context);

            Assert.Throws<SqlException>(() => manager.GetHolidays(new HolidaysFilterRequest()));
            Assert.Throws<SqlException>(() => manager.GetCalendarEntryTypeKLookup());
            Assert.Throws<SqlException>(() => manager.GetPlannedWorkHours("0001", null, null));
        }

        [Fact]
        public void AnAbsenceUpdateGetsAsFarAsTheConnection()
        {
            using var context = LocalContext();
            var record = new LanreVex.WebApi.Contracts.TimeRecord { Worker = "0001", Type = "BOL", AnQId = 5 };

            Assert.Throws<SqlException>(() => new TPACalendarManager(context).UpdateAbsence(record));
        }
    }
}
