using System;
using LanreVex.WebApiDomain.Managers;
using LanreVex.WebApiDomain.Models;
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
            Assert.Equal("T", BaseManager<string>.Execute(new[] { "T", "T" }, 7, Run).Status);
            Assert.Null(BaseManager<string>.Execute(new[] { "T", "X" }, 7, Run));
        }
    }
}
