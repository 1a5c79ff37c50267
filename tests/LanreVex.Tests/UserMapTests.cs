using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using Xunit;

namespace LanreVex.Tests
{
    public class UserMapTests
    {
        private static readonly IMapper Mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperConfiguration>()).CreateMapper();

        [Fact]
        public void ASystemUserCarriesItsCodesAndTheContactNameWhereLoaded()
        {
            var row = new VPaSysUsersSelect { AnUserId = 4, AcUserId = "ANA", AcDept = "D1", AcWorker = "W7" };
            var user = Mapper.Map<PaSysUser>(row);
            Assert.Equal((4, "ANA", "D1", "W7", (string)null), (user.Id, user.Code, user.Dept, user.Worker, user.Name));

            row.THeSetSubjContactNavigation = new THeSetSubjContact { AcSubject = "Ana d.o.o." };
            Assert.Equal("Ana d.o.o.", Mapper.Map<PaSysUser>(row).Name);
        }
    }
}
