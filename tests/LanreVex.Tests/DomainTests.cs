using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using SELTATIX.Contracts.Enums;
using Xunit;

namespace LanreVex.Tests
{
    public class DomainTests
    {
        public class Row
        {
            public string AcName { get; set; }
            public int AnQty { get; set; }
        }

        private static IQueryable<Row> Rows() => new List<Row>
        {
            new Row { AcName = "Apple", AnQty = 1 }, new Row { AcName = "Pear", AnQty = 5 }, new Row { AcName = "Grape", AnQty = 9 },
        }.AsQueryable();

        [Fact]
        public void FilterByCriteria()
        {
            Assert.Equal(new[] { "Apple", "Grape" }, Rows().Filter("AcName", "textContains", "AP", null).Select(r => r.AcName));
            Assert.Equal(new[] { "Pear" }, Rows().Filter("AnQty", "numberBetween", "2", "8").Select(r => r.AcName));
            Assert.Equal(3, Rows().Filter("AnQty", "unknown", "2", null).Count());
            Assert.Throws<ArgumentException>(() => Rows().Filter("Nope", "textEqual", "x", null).ToList());
        }

        [Fact]
        public void DateOutsideFilterKeepsTheDaysBeforeAndAfterTheRange()
        {
            var links = Enumerable.Range(1, 5).Select(d => new LanreVex.WebApiDomain.Models.VRwInventoryLink { AdDate = new DateTime(2024, 1, d) }).AsQueryable();
            Assert.Equal(new[] { 1, 5 }, links.Filter("AdDate", "dateTimeOutside", "2024-01-02", "2024-01-04").Select(l => l.AdDate.Value.Day));
        }

        [Fact]
        public void GraphPanelCountsAnEmptyValueCellAsZero()
        {
            List<RowCellData> Cells(string label, object amount) => new List<RowCellData> { new RowCellData { Column = "Label", Value = label }, new RowCellData { Column = "Amount", Value = amount } };
            var panel = new TZePanelResult { Qid = 1, ColLabel = "Label", ColValue = "Amount", FilterSort = "ASC" };
            var graph = new List<List<RowCellData>> { Cells("Jan", 5m), Cells("Feb", DBNull.Value) }.ToGraphModels(panel, new[] { panel });
            Assert.Equal(new[] { 5m, 0m }, graph.Values.Single().Value.Single());
        }

        [Fact]
        public void SearchNeedsPercentAndPicksMatchFromItsPlace()
        {
            var columns = new List<string> { "AcName" };
            Assert.Equal(3, Rows().Filter(columns, "ap").Count());
            Assert.Equal(new[] { "Apple" }, Rows().Filter(columns, "ap%").Select(r => r.AcName));
            Assert.Equal(new[] { "Apple", "Grape" }, Rows().Filter(columns, "%ap%").Select(r => r.AcName));
            Assert.Equal(new[] { "Apple", "Grape" }, Rows().Filter(columns, "%e").Select(r => r.AcName));
        }

        [Fact]
        public void SortAndPage()
        {
            var request = new PagedRequest { SortColumn = "AnQty", SortOrder = "desc", Start = 1, Length = 1 };
            Assert.Equal(new[] { "Pear" }, Rows().Sort(request).Paginate(request).Select(r => r.AcName));
            Assert.Equal(3, Rows().Paginate(new PagedRequest { TakeAll = true, Length = 1 }).Count());
            Assert.Throws<ArgumentException>(() => Rows().SortBy("Nope", "ASC"));
        }

        [Fact]
        public void InventoryDateFilter()
        {
            var links = Enumerable.Range(1, 12).Select(d => new LanreVex.WebApiDomain.Models.VRwInventoryLink { AdDate = new DateTime(2024, 1, d), AdTimeIns = new DateTime(2024, 2, d) }).AsQueryable();
            var lastTen = InventoryFilterHelper.DateFilter(links, new PaMoveListRequest { WholesaleFilterType = "LastTen" }).ToList();
            Assert.Equal(10, lastTen.Count);
            Assert.Equal(12, lastTen[0].AdTimeIns.Value.Day);
            var range = new PaMoveListRequest { WholesaleFilterType = "CustomDate", DateFrom = new DateTime(2024, 1, 3), DateTo = new DateTime(2024, 1, 5) };
            Assert.Equal(3, InventoryFilterHelper.DateFilter(links, range).Count());
            Assert.Equal(12, InventoryFilterHelper.DateFilter(links, new PaMoveListRequest { WholesaleFilterType = "customdate" }).Count());
        }

        [Fact]
        public void AcKeyFormat()
        {
            Assert.Equal("24AB000000042", AcKeyHelper.Format("2024-AB-42"));
            Assert.Equal("2410000000001", AcKeyHelper.Format("24-100-0000001"));
            Assert.Equal("24AB", AcKeyHelper.Format("24-AB"));
            Assert.Null(AcKeyHelper.Format(null));
        }

        [Fact]
        public void GeneratedPasswordHasRequiredKinds()
        {
            var password = PasswordGenerator.Generate(12, 4, true, true, true, true);
            Assert.Equal(12, password.Length);
            Assert.Contains(password, char.IsUpper);
            Assert.Contains(password, char.IsLower);
            Assert.Contains(password, char.IsDigit);
            Assert.Contains(password, c => "!@$?_-".Contains(c));
        }

        [Fact]
        public void SqlPasswordEncryption()
        {
            Assert.Null(SqlPasswordHelper.FullPasswordEncrypt(" ", false));
            var desktop = SqlPasswordHelper.FullPasswordEncrypt("secret", false);
            Assert.StartsWith("a", desktop);
            Assert.EndsWith("secret", desktop);
            Assert.True(desktop.Length <= 30);
            Assert.NotEqual(desktop, SqlPasswordHelper.FullPasswordEncrypt("secret", true));
            var enc = SqlPasswordHelper.GenerateEncString("SN1", 5, 4, "u", "c", "w", "db", "dbu");
            Assert.Equal(enc, SqlPasswordHelper.DecryptEncString(SqlPasswordHelper.EncryptEncString(enc)));
        }

        [Fact]
        public void SaleMetFollowsLocalization()
        {
            Assert.Equal("1", SaleMetHelper.GetSaleMet(true, Localization.Code.HR));
            Assert.Equal("D", SaleMetHelper.GetSaleMet(true, Localization.Code.SI));
            Assert.Equal("K", SaleMetHelper.GetSaleMet(false, Localization.Code.HR));
            Assert.True(SaleMetHelper.IsVATObligee("D", Localization.Code.SI));
            Assert.False(SaleMetHelper.IsVATObligee("D", Localization.Code.HR));
        }

        [Fact]
        public void TimeFormats()
        {
            Assert.Equal("01:05", TimeFormatHelper.MinutesToTimeString(24 * 60 + 65));
            Assert.Equal("7.30", AcTimeFormatHelper.DecimalHoursToAcTimeString(7.5m));
            Assert.Equal(7.5m, AcTimeFormatHelper.TryParseAcTimeToDecimalHours("7.30"));
            Assert.Equal(7.75m, AcTimeFormatHelper.TryParseAcTimeToDecimalHours("7.75"));
            Assert.Null(AcTimeFormatHelper.TryParseAcTimeToDecimalHours("x"));
        }

        [Fact]
        public void DelphiColoursAreBgr()
        {
            Assert.Equal("#336699", TColorHelper.DelphiColorToHex(0x00996633));
            Assert.Equal(0x996633, TColorHelper.HexToDelphiColor("#336699"));
            Assert.Equal(0xCCBBAA, TColorHelper.HexToDelphiColor("abc"));
            Assert.Equal(0xFFFFFF, TColorHelper.HexToDelphiColor(null));
            Assert.Throws<ArgumentException>(() => TColorHelper.HexToDelphiColor("#12345"));
        }

        [Fact]
        public void DateBoundsTakeTheWholeLastDayAndJoin()
        {
            var from = ExpressionHelper<Row>.FilterDateFromExpression(r => new DateTime(2024, 3, r.AnQty), new DateTime(2024, 3, 5));
            var to = ExpressionHelper<Row>.FilterDateToExpression(r => new DateTime(2024, 3, r.AnQty, 23, 0, 0), new DateTime(2024, 3, 5));
            Assert.Equal(new[] { "Pear" }, Rows().Where(ExpressionHelper<Row>.And(from, to)).Select(r => r.AcName));
            Assert.Equal(3, Rows().Where(ExpressionHelper<Row>.Or(from, to)).Count());
            Assert.Same(to, ExpressionHelper<Row>.And(null, to));
        }

        [Fact]
        public void LetterAvatarAndSearchValue()
        {
            Assert.Equal("JD", ImageHelper.GetWorkerLetterAvatar("ab12", "john", "doe"));
            Assert.Equal("AB", ImageHelper.GetWorkerLetterAvatar("ab12", "john"));
            Assert.Equal("", ImageHelper.GetWorkerLetterAvatar("a"));
            Assert.Equal("%ab%", SearchFilterHelper.GetSearchValue("%a-b%"));
            Assert.Equal("", SearchFilterHelper.GetSearchValue("a-b"));
        }
    }
}
