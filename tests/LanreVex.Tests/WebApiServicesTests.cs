using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LanreVex.WebApi;
using LanreVex.WebApi.Services.Implementations;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.Extensions.Options;
using Xunit;
using static LanreVex.Tests.WebApiMiscTests;

namespace LanreVex.Tests
{
    public class WebApiServicesTests
    {
        [Fact]
        public void AnActiveUserWithoutAContactRecordGetsTheNoContactDataAnswer()
        {
            var users = Create<ISysUserManager>((name, args) => new[] { new VPaSysUsersSelect { AcUserId = "ana", AnUserId = 7, AcActive = "T" } }.AsQueryable());
            var service = new MFAService(Options.Create(new AppSettings()), users, null, Create<ITHeSetSubjContactManager>((name, args) => null), null, null);

            var data = service.GetMfaUserData(7);

            Assert.Equal((false, "NO_MFA_CONTACT_DATA"), (data.IsSuccess, data.Message));
        }

        [Fact]
        public void AnEntryWithoutACalendarKeepsItsOwnItemWhenItsIdIsAnotherEntrysCalendarId()
        {
            var service = new CostSheetService(null,
                Create<ISetItemManager>((name, args) => new[] { new THeSetItem { AnQid = 2, AcIdent = "SRV", AcName = "Service" } }.AsQueryable()),
                Create<ICalendarLinkManager>((name, args) => new Dictionary<int, CalendarLinkedItemInfo> { [5] = new CalendarLinkedItemInfo { ItemQId = 1, ItemIdent = "CAL", ItemName = "Calendar" } }),
                null, null, null, null);
            var entries = new List<THeChronos> { new THeChronos { AnId = 1, AnCalendarQId = 5 }, new THeChronos { AnId = 5, AcDescr = "SRV" } };

            var linked = service.GetLinkedItemsForEntries(entries);

            Assert.Equal(new[] { "CAL", "SRV" }, entries.Select(e => linked[service.GetLinkedItemKey(e)].ItemIdent));
        }

        [Fact]
        public void AnImportedPriceWithADecimalCommaIsNotReadAsThousands()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("Sheet1");
                sheet.Cells["A1"].Value = "Ident";
                sheet.Cells["A2"].Value = "P1";
                sheet.Cells["H2"].Value = "1,5";
                package.Save();
            }
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var read = typeof(AppSettings).Assembly.GetType("LanreVex.WebApi.Helpers.ExcelProductsHelper")
                    .GetMethod("GetImportProductsDataFromExcelFile").Invoke(null, new object[] { path });
                var product = Assert.Single(((System.Collections.IEnumerable)read).Cast<object>());

                Assert.Equal(1.5, (double)product.GetType().GetProperty("AnRtprice").GetValue(product));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                File.Delete(path);
            }
        }

        // A contract price that is no number leaves its row to the import's validation; the
        // other rows are read.
        [Fact]
        public void AContractPriceThatIsNoNumberIsReadAsMissingAndTheOtherRowsAreKept()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("Sheet1");
                sheet.Cells["A1"].Value = "Ident";
                sheet.Cells["A2"].Value = "I1";
                sheet.Cells["D2"].Value = "ten";
                sheet.Cells["A3"].Value = "I2";
                sheet.Cells["D3"].Value = 10;
                package.Save();
            }
            try
            {
                var read = (System.Collections.IEnumerable)typeof(AppSettings).Assembly.GetType("LanreVex.WebApi.Helpers.ExcelProductContractPricesHelper")
                    .GetMethod("GetImportProductContractPricesDataFromExcelFile").Invoke(null, new object[] { path });

                Assert.Equal(new decimal?[] { null, 10m }, read.Cast<object>().Select(row => (decimal?)row.GetType().GetProperty("AnContractPrice").GetValue(row)));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
