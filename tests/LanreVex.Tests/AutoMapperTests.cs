using AutoMapper;
using LanreVex.WebApi;
using Xunit;

namespace LanreVex.Tests
{
    public class AutoMapperTests
    {
        [Fact]
        public void TheProfilesStartupAddsMakeAValidConfiguration()
        {
            // The profile list of Startup.ConfigureServices.
            new MapperConfiguration(cfg =>
            {
                cfg.AddProfile(new AutoMapperConfiguration());
                cfg.AddProfile(new AutoMapperPOSConfiguration());
                cfg.AddProfile(new AutoMapperCompanyConfiguration());
                cfg.AddProfile(new AutoMapperEducationConfiguration());
                cfg.AddProfile(new AutoMapperTravelOrdersConfiguration());
                cfg.AddProfile(new AutoMapperVacationConfiguration());
                cfg.AddProfile(new AutoMapperEmployeesConfiguration());
                cfg.AddProfile(new AutoMapperClassificationConfiguration());
                cfg.AddProfile(new AutoMapperGranuleConfiguration());
                cfg.AddProfile(new AutoMapperMoveItemConfiguration());
                cfg.AddProfile(new AutoMapperThemisConfiguration());
                cfg.AddProfile(new AutoMapperManufacturingConfiguration());
                cfg.AddProfile(new AutoMapperAnnouncementConfiguration());
                cfg.AddProfile(new AutoMapperV2Configuration());
                cfg.AddProfile(new AutoMapperPOCConfiguration());
                cfg.AddProfile(new AutoMapperCashRegisterConfiguration());
                cfg.AddProfile(new AutoMapperReceivedBillConfiguration());
                cfg.AddProfile(new AutoMapperConfigurationInventoryFixedAssetsV2());
                cfg.AddProfile(new AutoMapperConfigurationUserV2());
            }).AssertConfigurationIsValid();
        }
    }
}
