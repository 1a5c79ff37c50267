using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using Xunit;

namespace LanreVex.Tests
{
    public class AutoMapperPiecesTests
    {
        private static readonly IMapper Mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperConfiguration>()).CreateMapper();

        [Fact]
        public void AnOrderSerialNumberKeepsItsListedMembersBothWays()
        {
            var contract = Mapper.Map<OrderItemSerialNo>(new THeOrderItemSerialNo { AcIdent = "A1", AcSerialNo = "S9", AcIsReserved = "T", AnReserved = 2 });
            Assert.Equal(("A1", "S9", true, 2m), (contract.Ident, contract.SerialNo, contract.IsReserved, contract.Reserved));

            var record = Mapper.Map<THeOrderItemSerialNo>(contract);
            Assert.Equal(("A1", "S9", 2m), (record.AcIdent, record.AcSerialNo, record.AnReserved));
            Assert.True(LanreVex.WebApi.Helpers.BooleanHelper.FlagToBoolean(record.AcIsReserved));
        }

        [Fact]
        public void ATravelExpenseMappedBackToItsViewKeepsItsTwoFlags()
        {
            var travelMapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperTravelOrdersConfiguration>()).CreateMapper();

            var row = travelMapper.Map<VRwTrvlItemExp>(new TravelOrderExpense { AcKey = "K1", NotInCurrency = true, NotForPayment = false });
            Assert.Equal(("K1", "T", "F"), (row.AcKey, row.AcNotInCurrency, row.AcNotForPayment));
        }

        [Fact]
        public void AWarehousePriceRowKeepsEachPriceWithItsOwnColumn()
        {
            var price = Mapper.Map<PaSetItemPriceForWrh>(new VHeSetItemPriceForWrh { AnWsprice2P = 12, AnRtpriceP = 24 });
            Assert.Equal((0d, 12d, 24d), (price.Wsprice2, price.Wsprice2P, price.RtpriceP));
        }

        [Fact]
        public void ACostCentreCodeOfThirteenCharactersIsShownInFourGroups()
        {
            Assert.Equal("AB-1234-56789-01", Mapper.Map<PaCostDrv>(new THeCostDrv { AcCostDrv = "AB12345678901" }).CostDrvView);
            Assert.Equal("AB123", Mapper.Map<PaCostDrv>(new THeCostDrv { AcCostDrv = "AB123" }).CostDrvView);
        }

        [Fact]
        public void ACostCentreIsWrittenBackToTheColumnsItIsReadFrom()
        {
            var record = Mapper.Map<THeCostDrv>(new PaCostDrv { CostDrv = "AB12345678901", Name = "Case", Department = "D1", ResponsiblePersonId = 7 });

            Assert.Equal(("AB12345678901", "Case", "D1", 7, ""), (record.AcCostDrv, record.AcName, record.AcDept, record.AnClerk.Value, record.AcSuprCostDrv));
        }
    }
}
