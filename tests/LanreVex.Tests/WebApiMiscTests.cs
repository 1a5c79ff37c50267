using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApi.Contracts.v2.Email;
using LanreVex.WebApi.Controllers.Email;
using LanreVex.WebApi.Controllers.v2.Documentation;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApi.Services.v2.Implementations;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.v2;
using LanreVex.WebApiDomain.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Xunit;

namespace LanreVex.Tests
{
    [Collection("Port 1433")]
    public class WebApiMiscTests
    {
        // A service whose every call fails.
        public class FailingService : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args) => throw new InvalidOperationException("down");
        }

        [Fact]
        public void ACaseThatFailsToSaveAnswersWithAnErrorStatus()
        {
            var controller = new CostDrvController(DispatchProxy.Create<ICostDrvService, FailingService>(), NullLogger<AuthenticationController>.Instance, null, null, null, null, null, null, null, null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.Equal(500, Assert.IsType<StatusCodeResult>(controller.Create(new PaCostDrv()).Result).StatusCode);
            Assert.Equal(500, Assert.IsType<StatusCodeResult>(controller.Update(new PaCostDrv()).Result).StatusCode);
        }

        // A manager that answers every call with the first given value its return type takes.
        public class Fake : DispatchProxy
        {
            public object[] Answers;
            protected override object Invoke(MethodInfo targetMethod, object[] args) => Answers.FirstOrDefault(targetMethod.ReturnType.IsInstanceOfType);

            public static T Of<T>(params object[] answers)
            {
                var fake = Create<T, Fake>();
                ((Fake)(object)fake).Answers = answers;
                return fake;
            }
        }

        [Fact]
        public void ImportedProductsNotYetInTheItemTableAreSortedForInsert()
        {
            var controller = new SetItemController(Options.Create(new AppSettings()), Fake.Of<ISetItemManager>(new THeSetItem[0].AsQueryable()),
                null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            var sorted = controller.SortImportedProducts(new ProductImportData { Products = new List<ImportProduct> { new ImportProduct { AcIdent = "NEW" } } });

            Assert.Equal("NEW", Assert.Single(sorted.ProductsToInsert).AcIdent);
            Assert.Empty(sorted.ProductsToUpdate);
        }

        [Fact]
        public void ChangingTheRateOfAReceiveOnlyTaxCodeKeepsTheItemSalePrice()
        {
            var item = new THeSetItem { AcVatcode = "S", AcVatcodeReceive = "R", AnRtprice = 100, AnVat = 22, AnSalePrice = 122 };
            var controller = new TaxController(Options.Create(new AppSettings()), Fake.Of<ITaxManager>(new THeSetTax { AcVatcode = "R" }), null, null, null, null, null, null,
                Fake.Of<ISetItemManager>(new[] { item }.AsQueryable()), Fake.Of<IUnitOfWork>(), null, null)
            {
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext() }
            };

            Assert.IsType<OkResult>(controller.ChangeTaxPercent(new PaTax { VATCode = "R", VAT = 9.5m }));
            Assert.Equal((9.5m, 122m), (item.AnVatreceive, item.AnSalePrice));
        }

        [Fact]
        public async Task FtsSearchOfBlankContentAnswersWithoutCallingTheService()
        {
            var response = await new FtsController(null, null, null, null, null, null).SearchAsync(new FtsSearchRequest("  "), CancellationToken.None);

            Assert.False(response.Success);
            Assert.Empty(response.DocumentIds);
        }

        [Fact]
        public async Task SendingAFormReadsTheMailSettingsFromTheDatabase()
        {
            var options = new DbContextOptionsBuilder<PantheonDbContext>()
                .UseSqlServer("Server=127.0.0.1,1433;Database=Pantheon;User Id=sa;Password=x;Connect Timeout=1;ConnectRetryCount=0;TrustServerCertificate=True")
                .Options;
            using var context = new PantheonDbContext(options);
            var controller = new EmailV2Controller(null, new EmailSettingsService(new SettingsV2Manager(context)), null);

            await Assert.ThrowsAsync<SqlException>(() => controller.Send(new SendEmailFormRequest { To = new List<string> { "a@example.com" } }));
        }
    }
}
