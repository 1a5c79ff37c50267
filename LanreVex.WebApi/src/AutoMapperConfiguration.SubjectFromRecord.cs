using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile mapping the partner table onto the Subject contract; the partner view's
    /// map stands in ConfigMappingSubjects. Members not configured in a map fall back to
    /// AutoMapper's name matching.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Registers the map once, when the profile is loaded.
        /// </summary>
        partial void MapSubjectFromRecord()
        {

            // Code is configured twice here; AutoMapper keeps the last ForMember for a member, so
            // Code comes from AcCode and the AcSubject line has no effect. Moving or removing
            // either line changes which column feeds Code. Text columns behind a null-or-empty
            // check become string.Empty rather than null, and are trimmed otherwise. PinPrefix
            // alone tests for whitespace, so an all-blank prefix also yields string.Empty.
            // PaymentMethod is empty when the navigation is not loaded or its name is empty. Any
            // member not listed here is filled by AutoMapper's name matching.
            CreateMap<THeSetSubj, Subject>()
                .ForMember(opt => opt.Code, s => s.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.Name, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcName2) ? s.AcName2.Trim() : string.Empty))
                .ForMember(opt => opt.Address, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcAddress) ? s.AcAddress.Trim() : string.Empty))
                .ForMember(opt => opt.ZipCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPost) ? s.AcPost.Trim() : string.Empty))
                .ForMember(opt => opt.PaymentMethodId, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPayMethod) ? s.AcPayMethod.Trim() : string.Empty))
                .ForMember(opt => opt.Country, s => s.MapFrom(s => s.AcCountry))
                .ForMember(opt => opt.PaymentMethod, s => s.MapFrom(s => s.AcPayMethodNavigation != null && !string.IsNullOrEmpty(s.AcPayMethodNavigation.AcName) ? s.AcPayMethodNavigation.AcName.Trim() : string.Empty))
                .ForMember(opt => opt.DaysForPayment, s => s.MapFrom(s => s.AnDaysForPayment))
                .ForMember(opt => opt.Code, s => s.MapFrom(s => s.AcCode))
                .ForMember(opt => opt.VATPrefix, s => s.MapFrom(s => s.AcVatcodePrefix))
                .ForMember(opt => opt.Pin, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPin) ? s.AcPin.Trim() : string.Empty))
                .ForMember(opt => opt.PinPrefix, s => s.MapFrom(s => !string.IsNullOrWhiteSpace(s.AcPincodePrefix) ? s.AcPincodePrefix.Trim() : string.Empty))
                .ForMember(opt => opt.IsActive, s => s.MapFrom(s => s.AcActive))
                .ForMember(opt => opt.IsBuyer, s => s.MapFrom(s => s.AcBuyer))
                .ForMember(opt => opt.IsSupplier, s => s.MapFrom(s => s.AcSupplier))
                .ForMember(opt => opt.IsWarehouse, s => s.MapFrom(s => s.AcWarehouse))
                .ForMember(opt => opt.Gln, s => s.MapFrom(s => s.AcGln))
                .ForMember(opt => opt.IsDepartment, s => s.MapFrom(s => s.AcDept))
                .ForMember(opt => opt.RegNo, s => s.MapFrom(s => s.AcRegNo.Trim()))
                .ForMember(opt => opt.WayOfSale, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcWayOfSale) ? s.AcWayOfSale.Trim() : string.Empty))
                .ForMember(opt => opt.Rabate, s => s.MapFrom(s => s.AnRebate))
                .ForMember(opt => opt.WayOfSaleSupplier, s => s.MapFrom(s => s.AcSuppSaleMet))
                .ForMember(opt => opt.RabateSupplier, s => s.MapFrom(s => s.AnSuppDiscount))
                .ForMember(opt => opt.Id, s => s.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.VAT, s => s.MapFrom(s => s.AcVatno))
                .ForMember(opt => opt.Jib, s => s.Ignore())
                .ForMember(opt => opt.DaysForPaymentSupplier, s => s.MapFrom(s => s.AnSuppPayDays))
                .ForMember(opt => opt.Currency, s => s.MapFrom(s => s.AcCurrency))
                .ForMember(opt => opt.SuppCurrency, s => s.MapFrom(s => s.AcSuppCurr))
                .ForMember(opt => opt.Town, s => s.MapFrom(s => s.AcTown))
                .ForMember(opt => opt.Region, s => s.MapFrom(s => s.AcRegion))
                .ForMember(opt => opt.FiscalNumber, s => s.MapFrom(s => s.AcFiscalNo))
                .ForMember(opt => opt.XmlDocType, s => s.MapFrom(s => s.AcXmldocType))
                .ForMember(opt => opt.Email, s => s.MapFrom(s => s.AcEmail))
                .ForMember(opt => opt.Phone, s => s.MapFrom(s => s.AcPhone))
                .ForMember(opt => opt.Url, s => s.MapFrom(s => s.AcUrl))
                .ForMember(opt => opt.Fax, s => s.MapFrom(s => s.AcFax))
                .ForMember(opt => opt.PaymentMethodIdSupplier, s => s.MapFrom(s => s.AcPaymentMethodIdSupplier))
                .ForMember(opt => opt.Statement, s => s.MapFrom(s => s.AcStatement))
                .ForMember(opt => opt.StatementSupplier, s => s.MapFrom(s => s.AcSuppStatement))
                .ForMember(opt => opt.BankAccountNumbers, s => s.Ignore())
                .ForMember(opt => opt.CreatePayOrder, s => s.MapFrom(s => s.AcCreatePayOrd))
                .ForMember(opt => opt.Km, s => s.MapFrom(s => s.AnKm))
                .ForMember(opt => opt.City, s => s.MapFrom(s => s.AcCity))
                .ForMember(opt => opt.BankAccountRefCode, s => s.Ignore())
                .ForMember(opt => opt.Delivery, s => s.MapFrom(s => s.AcDelivery))
                .ForMember(opt => opt.SuppDelivery, s => s.MapFrom(s => s.AcSuppDelivery))
                .ForMember(opt => opt.ParityPost, s => s.MapFrom(s => s.AcParityPost))
                .ForMember(opt => opt.SuppParityPost, s => s.MapFrom(s => s.AcSuppParityPost))
                .ForMember(opt => opt.ActivityCode, s => s.MapFrom(s => s.AcActivityCode))
                .ForMember(opt => opt.Contact, s => s.Ignore())
                .ForMember(opt => opt.ContactEmail, s => s.Ignore())
                .ForMember(opt => opt.ContactPhone, s => s.Ignore())
                .ForMember(opt => opt.PriceRate, s => s.MapFrom(s => s.AcPriceRate))
                .ForMember(opt => opt.PermitLumpCompen, s => s.MapFrom(s => s.AcPermitLumpCompen))
                .ForMember(opt => opt.StockManage, s => s.MapFrom(s => s.AcStockManage == "R"))
                .ForMember(opt => opt.AllowStockInMinus, s => s.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcStockInMinus)))
                .ForMember(opt => opt.WarehouseStockNotInQty, s => s.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)))
                .ForMember(opt => opt.StockValue, s => s.MapFrom(s => s.AcStockValue))
                .IgnoreAllNonExisting()
                .ForMember(opt => opt.Note, s => s.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.BudgedUser, s => s.MapFrom(s => s.AcBudgetUser))
                .ForMember(opt => opt.JBKJS, s => s.Ignore())
                .ForMember(opt => opt.GoogleApiKey, s => s.Ignore())
                .ForMember(opt => opt.RotationNumber, s => s.MapFrom(s => s.AcRotationNumber))
                .ForMember(opt => opt.Consignee, s => s.MapFrom(s => s.AcConsignee))
                .ForMember(opt => opt.IdentList, s => s.MapFrom(s => s.AcIdentList))
                .ForMember(opt => opt.Payer, s => s.MapFrom(s => s.AcPayer))
                .ForMember(opt => opt.PayerName, s => s.Ignore())
                .ForMember(opt => opt.Clerk, s => s.MapFrom(s => s.AnClerk))
                .ForMember(opt => opt.ClerkSupp, s => s.MapFrom(s => s.AnSuppClerk))
                .ForMember(opt => opt.ClerkWorker, s => s.Ignore())
                .ForMember(opt => opt.SeparSaleCalc, s => s.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcSeparSaleCalc)))
                .ForMember(opt => opt.SwiftCode, s => s.MapFrom(s => s.AcSwiftcode))
                .ForMember(opt => opt.BankCode, s => s.MapFrom(s => s.AcBankCode))
                .ForMember(opt => opt.NationalClearingCode, s => s.Ignore())
                .ForMember(opt => opt.IsBank, s => s.Ignore())
                .ForMember(opt => opt.IsMunicipality, s => s.Ignore())
                .ForMember(opt => opt.IsInstitution, s => s.Ignore())
                .ForMember(opt => opt.IsEmployee, s => s.Ignore())
                .ForMember(opt => opt.SubjectBanks, s => s.Ignore())
                .ForMember(opt => opt.LumpContracts, s => s.Ignore());
        }
    }
}
