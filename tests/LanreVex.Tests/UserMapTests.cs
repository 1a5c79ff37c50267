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

        [Fact]
        public void ADocumentMetadataRowKeepsItsKeyValueAndMandatoryFlag()
        {
            var row = new LanreVex.WebApiDomain.Models.DocumentSystem.VMnDocumentMetaData { AnQid = 9, AnClassificationMetaQid = 3, AcVarName = "DATE", AcValue = "1.1.2026", AcMandatory = "T", AcHint = "h" };
            var metadata = Mapper.Map<PaTaskMetadata>(row);
            Assert.Equal((9, 3, "DATE", "1.1.2026", true, "h"), (metadata.MetadataId, metadata.ClassificationMetaQId, metadata.VarName, metadata.Value, metadata.Obligatory, metadata.Message));
        }
    }
}
