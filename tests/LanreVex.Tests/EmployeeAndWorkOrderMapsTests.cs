using System;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using LanreVex.WebApi;
using LanreVex.WebApiDomain.Models;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LanreVex.Tests
{
    public class EmployeeAndWorkOrderMapsTests
    {
        [Fact]
        public void AWorkOrderCardCarriesThePrefixedColumnsAndCountsFinishedAndExportedRegistrations()
        {
            using var host = WebApiStartTests.BuildHost();
            var row = new VHfWoexSetsItem { AcKey = "26-0001", AcIdent = "P1", AnPlanQty = 5 };
            foreach (var f in new[] { "F", "T", "F" }) row.AnWOExRegOper.Add(new THfWoexRegOper { AcFinished = f });
            row.AnWOExRegOperExp.Add(new THfWoexRegOperExp { AcExported = "F" });
            row.VHfDailyPlanItem.Add(new VHfDailyPlanItem { AcWorker = "W1", AcKeyView = "K1" });
            row.VHfDailyPlanItem.Add(new VHfDailyPlanItem { AcWorker = "W2", AcKeyView = "K1" });

            var card = host.Services.GetRequiredService<IMapper>().Map<LanreVex.WebApi.Contracts.WorkOrderCardItem>(row);

            Assert.Equal(("P1", 5m, 3, "K1"), (card.Ident, card.PlanQty, card.WoExOperRegCount, card.DPKeyList));
            Assert.Equal(new[] { "W1", "W2" }, card.AcWorkers);
        }

        [Fact]
        public void AJobRowMapsOntoTheV2ContractNames()
        {
            using var host = WebApiStartTests.BuildHost();
            var row = new VHrPrsnjobView { AcWorker = "0001", AnWrk01 = 2, AcFieldSh = "E1", AcFirstEmp = "T", AdDateDetached = new DateTime(2026, 3, 1) };

            var job = host.Services.GetRequiredService<IMapper>().Map<LanreVex.WebApi.Contracts.v2.EmployeeJob>(row);

            Assert.Equal(("0001", 2m, "E1", true, new DateTime(2026, 3, 1)), (job.Worker, job.Wrk01.Value, job.FieldSh, job.FirstEmp, job.DateDetached.Value));
        }

        [Fact]
        public void AnAuthorisedEmployeeRowGivesItsEmailNotItsCitizenship()
        {
            using var host = WebApiStartTests.BuildHost();
            var employee = host.Services.GetRequiredService<IMapper>().Map<LanreVex.WebApi.Contracts.v2.Employee>(new VHrPrsnAutho { AcEmail = "ana@example.com", AcCountryCitizenship = "SI" });

            Assert.Equal(("ana@example.com", "SI"), (employee.Email, employee.Citizenship));
        }

        [Fact]
        public void AnEmployeeRecordKeepsItsBirthSurnameApartFromItsBirthPlace()
        {
            using var host = WebApiStartTests.BuildHost();
            var employee = host.Services.GetRequiredService<IMapper>().Map<LanreVex.WebApi.Contracts.PaEmployee>(new THrPrsn { AcBirthSurname = "Horvat", AcBirthPost = "Celje" });

            Assert.Equal(("Horvat", "Celje"), (employee.BirthSurname, employee.BirthPlace));
        }

        [Fact]
        public void AWorkRowWithABeginButNoTimeIsSentWithoutAnEnd()
        {
            using var host = WebApiStartTests.BuildHost();
            var work = host.Services.GetRequiredService<IMapper>().Map<LanreVex.WebApi.Contracts.PaWoExItemWork>(new THfWoexItemWork { AdBeginTime = new DateTime(2026, 3, 2, 8, 0, 0) });

            Assert.Contains("\"endTime\":null", System.Text.Json.JsonSerializer.Serialize(work, new System.Text.Json.JsonSerializerOptions(System.Text.Json.JsonSerializerDefaults.Web)));
        }

        [Fact]
        public void TheItemBookletVacationAndJobProjectionsBuild()
        {
            using var host = WebApiStartTests.BuildHost();
            var config = host.Services.GetRequiredService<IConfigurationProvider>();
            void Project<TSource, TDestination>() => Assert.Empty(Enumerable.Empty<TSource>().AsQueryable().ProjectTo<TDestination>(config));

            Project<THeSetItem, LanreVex.WebApi.Contracts.PaSetItemInt>();
            Project<VHrPrsnAddDoc, LanreVex.WebApi.Contracts.EmployeeVariousBookletData>();
            Project<VHrPrsnAddDoc, LanreVex.WebApi.Contracts.v2.EmployeeVariousBooklet>();
            Project<VHrPrsnVacation, LanreVex.WebApi.Contracts.PrsnVacation>();
            Project<VHrPrsnjobView, LanreVex.WebApi.Contracts.v2.EmployeeJob>();
        }
    }
}
