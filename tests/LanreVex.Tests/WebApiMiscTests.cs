using System.Threading;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Controllers.v2.Documentation;
using Xunit;

namespace LanreVex.Tests
{
    public class WebApiMiscTests
    {
        [Fact]
        public async Task FtsSearchOfBlankContentAnswersWithoutCallingTheService()
        {
            var response = await new FtsController(null, null, null, null, null, null).SearchAsync(new FtsSearchRequest("  "), CancellationToken.None);

            Assert.False(response.Success);
            Assert.Empty(response.DocumentIds);
        }
    }
}
