using AutoMapper;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using Xunit;

namespace LanreVex.Tests
{
    public class DutyAndTariffMapTests
    {
        private static readonly IMapper Mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperConfiguration>()).CreateMapper();

        [Fact]
        public void ADutyShowsItsFlagsAsBooleansAndAnUpdateWritesThemBack()
        {
            var duty = Mapper.Map<PaDuty>(new THeSetDuty { AcSetOfTax = "T1", AcIncBase = "T", AcHrdeposit = "F" });
            Assert.Equal(("T1", true, false), (duty.AcSetOfTax, duty.AcIncBase, duty.AcHrdeposit));

            var record = Mapper.Map(new PaDuty { AcSetOfTax = "T1", AcName = "Oil", AcIncBase = false, AcHrdeposit = true }, new THeSetDuty());
            Assert.Equal(("Oil", "F", "T"), (record.AcName, record.AcIncBase, record.AcHrdeposit));
        }

        [Fact]
        public void AnItemsExciseCarriesTheFourBases()
        {
            var excise = Mapper.Map<ItemExcises>(new Excise { AnIncBase = 1.5, AnNotIncBase = 2, AnIncBaseP = 3, AnNotIncBaseP = 4 });

            Assert.Equal((1.5m, 2m, 3m, 4m), (excise.IncBase, excise.NotIncBase, excise.IncBaseP, excise.NotIncBaseP));
        }

        [Fact]
        public void ATariffSaleExceptionAndAnInvoiceExciseLineCarryTheirDuty()
        {
            var duty = new THeSetDuty { AcSetOfTax = "T1", AcInCalcRvc = "T" };

            Assert.True(Mapper.Map<PaCustTariffSaleEx>(new THeSetCustTariffSaleEx { AcSetOfTax = "T1", AnRate = 2, AcSetOfTaxNavigation = duty }).Duty.AcInCalcRvc);
            Assert.Equal("T1", Mapper.Map<PaMoveItemExciseOut>(new THeMoveItemExciseOut { AcSetOfTax = "T1", AcSetOfTaxNavigation = duty }).AcSetOfTaxNavigation.AcSetOfTax);
        }

        [Fact]
        public void APriceChangeItemCarriesItsPriceDifferences()
        {
            var item = Mapper.Map<PaMoveItem>(new VHeMoveItemChgPrice { AcKey = "K", AnNo = 2, AnWsprice2P = 1.5, AnMarginAss = 3, AnDirectCost = 4 });

            Assert.Equal(("K", 2, 1.5m, 3m, 4m), (item.AcKey, item.AnNo, item.WSPrice2P, item.MarginAss, item.DirectCost));
        }

        [Fact]
        public void AnInventoryLinkShowsItsKeysFormattedAndItsInventoryValue()
        {
            var link = Mapper.Map<PaInventoryLink>(new VRwInventoryLink { AcKey = "2600000000002", AcKeyM = "26000", AcDocType = "I1", AcReceiver = "W1",
                AcVerifyStatusNavigation = new TPaSetDocTypeStat { AcName = "Open" }, AcKeyNavigation = new VHeMoveInventory { AnTotalInventoryValue = 9.5m } });

            Assert.Equal(("26-0000-0000002", "", "I1", "W1", "Open", 9.5m), (link.AcKeyDisplay, link.AcKeyMDisplay, link.DocType, link.Receiver, link.StatusDisplay, link.TotalInventoryValue));
        }
    }
}
