using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers.MetaDataCriteriaHelper;
using LanreVex.WebApiDomain.Helpers.MetaDataSqlHelper;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Xunit;

namespace LanreVex.Tests
{
    public class ManagersTests
    {
        [Fact]
        public void ExecuteReportsTheItemThatFailedAndNullWhenAnItemThrows()
        {
            SpExecResult Run(string status, int user) =>
                status == "X" ? throw new InvalidOperationException() : new SpExecResult { Status = status, Error = status + user };

            var failed = BaseManager<string>.Execute(new[] { "T", "F" }, 7, Run);
            Assert.Equal("F", failed.Status);
            Assert.Equal("F7", failed.Error);
            Assert.Equal("F", BaseManager<string>.Execute(new[] { "T", "F", "T" }, 7, Run).Status);
            Assert.Equal("T", BaseManager<string>.Execute(new[] { "T", "T" }, 7, Run).Status);
            Assert.Null(BaseManager<string>.Execute(new[] { "T", "X" }, 7, Run));
        }

        [Fact]
        public void FixedAssetCountItemUpdateSetsTheRegisterFlagAndUserButKeepsTheInventoryNumber()
        {
            var manager = new THeFacountItemManager(null);
            var item = new THeFacountItem { AcKey = "K", AcInventNum = "0007" };

            manager.Update(item, new InventoryFixedAssetsItemModel { AnNo = "0009", Name = "Desk", Qty = 2, Register = true }, 5);
            Assert.Equal(("T", "Desk", 2m, 5, "0007"), (item.AcRegister, item.AcName, item.AnQty, item.AnUserChg, item.AcInventNum));
            manager.Update(item, new InventoryFixedAssetsItemModel { Register = false }, 6);
            Assert.Equal("F", item.AcRegister);
        }

        [Fact]
        public void AnIdentificationNumberWithCheckDigitZeroIsValidAndOneWithAnImpossibleBirthDateIsNot()
        {
            var manager = new ThrPrsnManager(null, null);

            Assert.Equal(new DateTime(1985, 6, 15), manager.GetUinInfo("1506985500007").Birthday);
            Assert.True(manager.GetUinInfo("1506985500040").IsValidUin);
            Assert.False(manager.GetUinInfo("3102985500019").IsValidUin);
        }

        [Fact]
        public void ANullCheckCriterionHasNoParameterAndALikeStartCriterionUsesLike()
        {
            var parser = new CriteriaParser("SELECT A, B FROM T").Parse();
            parser.Expression.Where(new CriteriaParam("A", CriteriaOperator.IS_NULL, null));
            parser.Expression.Where(new CriteriaParam("B", CriteriaOperator.LIKE_START, "x"));

            var sql = parser.RebuildSql();
            Assert.DoesNotContain("@A", sql);
            Assert.Contains("A IS NULL", sql);
            Assert.Contains("B LIKE @B", sql);
        }

        [Fact]
        public void ALowerAndAnUpperBoundOnOneFieldBindTwoParameters()
        {
            var parser = new CriteriaParser("SELECT A FROM T").Parse();
            parser.Expression.Where(new CriteriaParam("A", CriteriaOperator.GTE, 1));
            parser.Expression.Where(new CriteriaParam("A", CriteriaOperator.LTE, 9));

            Assert.Contains("A >= @A_0 AND A <= @A_1", parser.RebuildSql());
        }

        [Fact]
        public void TheFirstDocumentOfATypeGetsTheFirstNumberOfItsKey()
        {
            using var context = new PantheonDbContext(new DbContextOptionsBuilder<PantheonDbContext>()
                .UseSqlServer("Server=127.0.0.1,1433;Database=Pantheon;Connect Timeout=1").AddInterceptors(new NoDocumentsYet()).Options);

            var document = new TmnDocumentManager(context).Create(new TMnDocuments { AcDocType = "1300" }, 1);
            Assert.Equal(DateTime.Now.ToString("yy") + "1300000001", document.AcKey);
        }

        /// <summary>Answers every query with no rows, without a server.</summary>
        private class NoDocumentsYet : DbCommandInterceptor, IDbConnectionInterceptor
        {
            public InterceptionResult ConnectionOpening(DbConnection connection, ConnectionEventData eventData, InterceptionResult result) => InterceptionResult.Suppress();

            public override InterceptionResult<DbDataReader> ReaderExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<DbDataReader> result) =>
                InterceptionResult<DbDataReader>.SuppressWithResult(new DataTable().CreateDataReader());
        }

        [Fact]
        public void ActualAndPlannedTimeRecordsShowTheEntryTypeColourAlike()
        {
            var rows = new[] { new TimeRecordQuery { anColorBack = 0x00996633 } };

            Assert.Equal("#336699", rows.ToResponseModels().Single().BackgroundColor);
            Assert.Equal("#336699", rows.ToPlannedResponseModels().Single().BackgroundColor);
        }
    }
}
