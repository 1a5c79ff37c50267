using System.Linq;
using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using Xunit;

namespace LanreVex.Tests
{
    public class DocumentMapTests
    {
        private static readonly IMapper Mapper = new MapperConfiguration(c => c.AddProfile(new AutoMapperConfiguration())).CreateMapper();

        [Fact]
        public void ADocumentCarriesItsTypeStatusClassificationAndTheCallersPermission()
        {
            var document = Mapper.Map<PaDocument>(new TMnDocumentsAuth { AnQid = 7, AcDocType = "M01", AcStatus = "1", AcDeleted = "T", AcPermission = "3", AnClassification = new TMnSetClassification { AcType = "0521", AcTypeDesc = "Contracts" } });
            Assert.Equal((7, "M01", "1", true, Permissions.DocumentPermission.Delete), (document.Id, document.DocType, document.Status, document.IsDeleted, document.Permission));
            Assert.Equal(("0521", "Contracts"), (document.ClassificationType, document.Classification));
            Assert.Empty(Mapper.ProjectTo<PaDocument>(Enumerable.Empty<TMnDocuments>().AsQueryable()).ToList());
        }

        [Fact]
        public void AnOrderLineShowsItsItemQuantityUnitTaxAndAmountToPay()
        {
            var line = Mapper.Map<PaOrderItem>(new VHeOrderItem { AcKey = "2600000000001", AnNo = 2, AcIdent = "A1", AnQty = 3, AcUm = "kos", AcVatcode = "S", AnForPay = 12.5, AnRebate1 = 5 });
            Assert.Equal(("2600000000001", 2, "A1", 3m, "kos"), (line.AcKey, line.AnNo, line.Ident, line.Quantity, line.UM));
            Assert.Equal(("S", 12.5m, 5m), (line.VATCode, line.TotalPrice, line.Rabate1));
        }
    }
}
