using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using Xunit;

namespace LanreVex.Tests
{
    [Collection("Port 1433")]
    public class PantheonModelTests
    {
        [Fact]
        public void AQueryBuildsTheModelAndFailsAtTheConnectionToTheLocalServer()
        {
            using var context = SqlScriptCallersTests.Context();
            IVMnLinkMnemoOrderManager manager = new VMnLinkMnemoOrderManager(context);

            Assert.NotNull(context.Model.FindEntityType(typeof(THeMove)));
            Assert.Throws<SqlException>(() => manager.GetByAcLnkKey("2600000000001"));
        }

        [Fact]
        public void TheTravelOrderWorkersFunctionAndTheEmploymentRecordsReachTheConnection()
        {
            using var context = SqlScriptCallersTests.Context();

            Assert.Throws<SqlException>(() => new VhrPrsnManager(context).GetTrvlAutho().ToList());
            Assert.Throws<SqlException>(() => new THrPrsnEmplRecManager(context).Get("0001"));
        }

        [Fact]
        public void TravelOrderItemsAndOutstandingItemsAreKeyedByDocumentAndNumber()
        {
            using var context = SqlScriptCallersTests.Context();
            string[] Key<T>() => context.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties.Select(p => p.Name).ToArray();

            Assert.Equal(new[] { "AcKey", "AnNo" }, Key<VRwTrvlItem>());
            Assert.Equal(new[] { "AcKey", "AnNo" }, Key<VHeGLOutstandingItem>());
            Assert.Equal(new[] { "AcCountry" }, Key<THeSetCountry>());
        }

        // A filter with a node that no visitor handles (here an array) is still logged.
        [Fact]
        public void ALoggedReadWithAnArrayInItsFilterGoesAsFarAsTheConnection()
        {
            using var context = SqlScriptCallersTests.Context();

            Assert.Throws<SqlException>(() => new WorkOrderItemResourceManager(context, null).Get(out _, out _, r => new[] { "R1", "R2" }.Contains(r.AcResursId)));
        }

        [Fact]
        public void ADocumentNeighbourLeavesTheContextConnectionUsable()
        {
            using var context = SqlScriptCallersTests.Context();
            var manager = new TmnDocumentManager(context);

            Assert.Throws<SqlException>(() => manager.GetNeighbour("2613000000001", "1300", false));
            Assert.Throws<SqlException>(() => manager.GetNeighbourId("2613000000001", "1300", true));
            Assert.Throws<SqlException>(() => context.Set<TMnDocuments>().FirstOrDefault());
        }

        // An empty status list filters no worker, as a missing one does.
        [Fact]
        public void AnEmptyEmploymentStatusListFiltersNoWorker()
        {
            using var context = SqlScriptCallersTests.Context();
            var manager = new VhrPrsnManager(context);

            Assert.Equal(manager.GetAll(new LanreVex.WebApi.Contracts.EmployeePagedRequest()).ToQueryString(),
                manager.GetAll(new LanreVex.WebApi.Contracts.EmployeePagedRequest { EmploymentStatuses = new System.Collections.Generic.List<string>() }).ToQueryString());
        }

        [Fact]
        public void AWorkCommitThatFailsIsPassedOnToTheCaller()
        {
            using var context = SqlScriptCallersTests.Context();
            IThfWoExRegOperManager manager = new ThfWoExRegOperManager(context, null, null);

            Assert.Throws<SqlException>(() => manager.GetWoExRegOperAct(new LanreVex.WebApi.Contracts.PaWoExRegOper(), 1));
        }
    }
}
