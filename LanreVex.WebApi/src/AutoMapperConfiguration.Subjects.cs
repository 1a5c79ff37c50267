using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi;

/// <summary>
/// Profile holding both directions of the partner mapping. Members not named here are left to
/// AutoMapper's matching by name, so renaming a property on either type can silently change what
/// gets copied.
/// </summary>
public partial class AutoMapperConfiguration : Profile
{
    partial void MapSubjects()
    {
        // Entity to contract. AcRegNo, AcPhone, AcHttppath and AcFax are trimmed without a null
        // check, so a null in any of them throws during mapping; AcSwiftcode, AcBankCode, AcNcc
        // and AcWayOfSale are guarded and become empty text instead. Town falls back to empty
        // text when the post navigation is not loaded. StockManage is true only for the exact
        // flag "R", so "r" or " R" map to false.
        CreateMap<THeSetSubj, PaSubject>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.AcRegNo.Trim()))
            .ForMember(dest => dest.Phone, opt => opt.MapFrom(s => s.AcPhone.Trim()))
            .ForMember(dest => dest.Url, opt => opt.MapFrom(s => s.AcHttppath.Trim()))
            .ForMember(dest => dest.Fax, opt => opt.MapFrom(s => s.AcFax.Trim()))
            .ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
            .ForMember(dest => dest.StatementSupplier, opt => opt.MapFrom(s => s.AcSuppStatement))
            .ForMember(dest => dest.Town, opt => opt.MapFrom(s => s.AcPostNavigation != null ? s.AcPostNavigation.AcName : string.Empty))
            .ForMember(dest => dest.PriceRate, opt => opt.MapFrom(s => s.AcPriceRate))
            .ForMember(dest => dest.PaymentMethodIdSupplier, opt => opt.MapFrom(s => s.AcSuppPayMet))
            .ForMember(dest => dest.StockValue, opt => opt.MapFrom(s => s.AcStockValue))
            .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
            .ForMember(dest => dest.Payer, opt => opt.MapFrom(s => s.AcPayer))
            .ForMember(dest => dest.Consignee, opt => opt.MapFrom(s => s.AcConsignee))
            .ForMember(dest => dest.IdentList, opt => opt.MapFrom(s => s.AcIdentList))
            .ForMember(dest => dest.SuppCurrency, opt => opt.MapFrom(s => s.AcSuppCurr))
            .ForMember(dest => dest.PermitLumpCompen, opt => opt.MapFrom(s => s.AcPermitLumpCompen))
            .ForMember(dest => dest.RotationNumber, opt => opt.MapFrom(s => s.AcRotationNumber))
            .ForMember(dest => dest.SwiftCode, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcSwiftcode) ? s.AcSwiftcode.Trim() : string.Empty))
            .ForMember(dest => dest.BankCode, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcBankCode) ? s.AcBankCode.Trim() : string.Empty))
            .ForMember(dest => dest.NationalClearingCode, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcNcc) ? s.AcNcc.Trim() : string.Empty))
            .ForMember(dest => dest.DateInventory, opt => opt.MapFrom(s => s.AdDateInvent))
            .ForMember(dest => dest.StockManage, opt => opt.MapFrom(s => s.AcStockManage == "R"))
            .ForMember(dest => dest.AllowStockInMinus, opt => opt.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcStockInMinus)))
            .ForMember(dest => dest.WarehouseStockNotInQty, opt => opt.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)))
            .ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcWayOfSale) ? s.AcWayOfSale.Trim() : string.Empty))
            .ForMember(dest => dest.Rabate, opt => opt.MapFrom(s => s.AnRebate))
            .ForMember(dest => dest.WayOfSaleSupplier, opt => opt.MapFrom(s => s.AcSuppSaleMet))
            .ForMember(dest => dest.RabateSupplier, opt => opt.MapFrom(s => s.AnSuppDiscount))
            .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AcSubject))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(dest => dest.VAT, opt => opt.MapFrom(s => s.AcVatno))
            .ForMember(dest => dest.VATPrefix, opt => opt.MapFrom(s => s.AcVatregno))
            .ForMember(dest => dest.Pin, opt => opt.MapFrom(s => s.AcPin))
            .ForMember(dest => dest.PinPrefix, opt => opt.MapFrom(s => s.AcPinprefix))
            .ForMember(dest => dest.Address, opt => opt.MapFrom(s => s.AcAddress))
            .ForMember(dest => dest.ZipCode, opt => opt.MapFrom(s => s.AcZipcode))
            .ForMember(dest => dest.PaymentMethodId, opt => opt.MapFrom(s => s.AcPaymentMethodId))
            .IgnoreAllNonExisting()
            .ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AnDaysForPayment))
            .ForMember(dest => dest.DaysForPaymentSupplier, opt => opt.MapFrom(s => s.AnSuppPayDays))
            .ForMember(dest => dest.IsActive, opt => opt.MapFrom(s => s.AcActive))
            .ForMember(dest => dest.IsBuyer, opt => opt.MapFrom(s => s.AcBuyer))
            .ForMember(dest => dest.IsSupplier, opt => opt.MapFrom(s => s.AcSupplier))
            .ForMember(dest => dest.IsWarehouse, opt => opt.MapFrom(s => s.AcWarehouse))
            .ForMember(dest => dest.IsDepartment, opt => opt.MapFrom(s => s.AcDept))
            .ForMember(dest => dest.Region, opt => opt.MapFrom(s => s.AcRegion))
            .ForMember(dest => dest.FiscalNumber, opt => opt.MapFrom(s => s.AcFiscalNo))
            .ForMember(dest => dest.XmlDocType, opt => opt.MapFrom(s => s.AcXmldocType))
            .ForMember(dest => dest.Country, opt => opt.MapFrom(s => s.AcCountry))
            .ForMember(dest => dest.Email, opt => opt.MapFrom(s => s.AcEmail))
            .ForMember(dest => dest.RegNo, opt => opt.MapFrom(s => s.AcRegno))
            .ForMember(dest => dest.BankAccountNumbers, opt => opt.Ignore())
            .ForMember(dest => dest.CreatePayOrder, opt => opt.MapFrom(s => s.AcCreatePayOrd))
            .ForMember(dest => dest.Km, opt => opt.MapFrom(s => s.AnKm))
            .ForMember(dest => dest.City, opt => opt.MapFrom(s => s.AcCity))
            .ForMember(dest => dest.BankAccountRefCode, opt => opt.Ignore())
            .ForMember(dest => dest.Delivery, opt => opt.MapFrom(s => s.AcDelivery))
            .ForMember(dest => dest.SuppDelivery, opt => opt.MapFrom(s => s.AcSuppDelivery))
            .ForMember(dest => dest.ParityPost, opt => opt.MapFrom(s => s.AcParityPost))
            .ForMember(dest => dest.SuppParityPost, opt => opt.MapFrom(s => s.AcSuppParityPost))
            .ForMember(dest => dest.ActivityCode, opt => opt.MapFrom(s => s.AcActivityCode))
            .ForMember(dest => dest.Contact, opt => opt.Ignore())
            .ForMember(dest => dest.ContactEmail, opt => opt.Ignore())
            .ForMember(dest => dest.ContactPhone, opt => opt.Ignore())
            .ForMember(dest => dest.Gln, opt => opt.MapFrom(s => s.AcGln))
            .ForMember(dest => dest.GenerSubjNoLen, opt => opt.Ignore())
            .ForMember(dest => dest.GenerSubjNoFieldLen, opt => opt.Ignore())
            .ForMember(dest => dest.GenerSubjNoConst, opt => opt.Ignore())
            .ForMember(dest => dest.GenerSubjNoField, opt => opt.Ignore())
            .ForMember(dest => dest.ErrorGeneratingId, opt => opt.Ignore())
            .ForMember(dest => dest.ErrorGeneratingValue, opt => opt.Ignore())
            .ForMember(dest => dest.ErrorGeneratingProperty, opt => opt.Ignore())
            .ForMember(dest => dest.Note, opt => opt.MapFrom(s => s.AcNote))
            .ForMember(dest => dest.BudgedUser, opt => opt.MapFrom(s => s.AcBudgetUser))
            .ForMember(dest => dest.JBKJS, opt => opt.Ignore())
            .ForMember(dest => dest.GoogleApiKey, opt => opt.Ignore())
            .ForMember(dest => dest.PayerName, opt => opt.Ignore())
            .ForMember(dest => dest.Clerk, opt => opt.MapFrom(s => s.AnClerk))
            .ForMember(dest => dest.ClerkSupp, opt => opt.MapFrom(s => s.AnSuppClerk))
            .ForMember(dest => dest.ClerkWorker, opt => opt.Ignore())
            .ForMember(dest => dest.SeparSaleCalc, opt => opt.MapFrom(s => Helpers.BooleanHelper.FlagToBoolean(s.AcSeparSaleCalc)))
            .ForMember(dest => dest.SubjectBanks, opt => opt.Ignore())
            .ForMember(dest => dest.LumpContracts, opt => opt.Ignore());

        // Contract to entity. Text fields get empty text in place of null before writing back, but
        // Gln and Pin are copied as they are and can stay null. AcRegNo is filled from Id while
        // AcRegno is filled from RegNo; the two names differ only in case, so keep them apart when
        // editing. Nothing is trimmed in this direction, so padding sent by a client is stored as
        // given.
        CreateMap<PaSubject, THeSetSubj>(MemberList.None)
            .ForMember(dest => dest.AcRegNo, opt => opt.MapFrom(s => s.Id))
            .ForMember(dest => dest.AcVatno, opt => opt.MapFrom(s => s.VAT ?? string.Empty))
            .ForMember(dest => dest.AcName, opt => opt.MapFrom(s => s.Name ?? string.Empty))
            .ForMember(dest => dest.AcAddress, opt => opt.MapFrom(s => s.Address ?? string.Empty))
            .ForMember(dest => dest.AcZipcode, opt => opt.MapFrom(s => s.ZipCode ?? string.Empty))
            .ForMember(dest => dest.AcCountry, opt => opt.MapFrom(s => s.Country ?? string.Empty))
            .ForMember(dest => dest.AcVatregno, opt => opt.MapFrom(s => s.VATPrefix ?? string.Empty))
            .ForMember(dest => dest.AcActive, opt => opt.MapFrom(s => s.IsActive))
            .ForMember(dest => dest.AcBuyer, opt => opt.MapFrom(s => s.IsBuyer))
            .ForMember(dest => dest.AcSupplier, opt => opt.MapFrom(s => s.IsSupplier))
            .ForMember(dest => dest.AcWarehouse, opt => opt.MapFrom(s => s.IsWarehouse))
            .ForMember(dest => dest.AcGln, opt => opt.MapFrom(s => s.Gln))
            .ForMember(dest => dest.AcDept, opt => opt.MapFrom(s => s.IsDepartment))
            .ForMember(dest => dest.AnRebate, opt => opt.MapFrom(s => s.Rabate))
            .ForMember(dest => dest.AcWayOfSale, opt => opt.MapFrom(s => s.WayOfSale ?? string.Empty))
            .ForMember(dest => dest.AcWayOfSaleSupplier, opt => opt.MapFrom(s => s.WayOfSaleSupplier ?? string.Empty))
            .ForMember(dest => dest.AnSuppDiscount, opt => opt.MapFrom(s => s.RabateSupplier))
            .ForMember(dest => dest.AcRegno, opt => opt.MapFrom(s => s.RegNo ?? string.Empty))
            .ForMember(dest => dest.AcPin, opt => opt.MapFrom(s => s.Pin))
            .ForMember(dest => dest.AcPhone, opt => opt.MapFrom(s => s.Phone ?? string.Empty))
            .ForMember(dest => dest.AcHttppath, opt => opt.MapFrom(s => s.Url ?? string.Empty))
            .ForMember(dest => dest.AcFax, opt => opt.MapFrom(s => s.Fax ?? string.Empty))
            .ForMember(dest => dest.AcPinprefix, opt => opt.MapFrom(s => s.PinPrefix !=null ? s.PinPrefix : string.Empty))
            .ForMember(dest => dest.AcPaymentMethodId, opt => opt.MapFrom(s => s.PaymentMethodId != null? s.PaymentMethodId: string.Empty))
            .ForMember(dest => dest.AcPaymentMethodIdSupplier, opt => opt.MapFrom(s => s.PaymentMethodIdSupplier != null ? s.PaymentMethodIdSupplier : string.Empty));

        // Imported partner row to entity (SubjectController and SubjectV2Controller import), with
        // the member helpers of AutoMapperConfiguration.MemberHelpers.cs; the other columns go by
        // name.
        CreateMap<ImportSubject, THeSetSubj>(MemberList.None)
            .ForMember(dest => dest.AcPin, MapImportPin)
            .ForMember(dest => dest.AcPincodePrefix, MapImportPincodePrefix)
            .ForMember(dest => dest.AcCode, MapImportCode)
            .ForMember(dest => dest.AcVatcodePrefix, MapImportVatCodePrefix)
            .ForMember(dest => dest.AcName2, MapImportName2)
            .ForMember(dest => dest.AcAddress, MapImportAddress)
            .ForMember(dest => dest.AcPost, MapImportPost)
            .ForMember(dest => dest.AcCountry, MapImportCountry)
            .ForMember(dest => dest.AcWayOfSale, MapImportWayOfSale)
            .ForMember(dest => dest.AcSuppSaleMet, MapImportSuppSaleMet)
            .ForMember(dest => dest.AcRegNo, MapImportRegNo)
            .ForMember(dest => dest.AcPhone, MapImportPhone)
            .ForMember(dest => dest.AcFax, MapImportFax);

        // Excel row to import row: the same names. AcActive keeps its default "T".
        CreateMap<ExcelImportSubjectData, ImportSubject>()
            .IgnoreAllNonExisting();

        // View row to table row for the updates that write the view's columns back. The related
        // rows the view was read with are not written with it.
        CreateMap<VHeSetSubj, THeSetSubj>(MemberList.None)
            .ForMember(dest => dest.AcPostNavigation, opt => opt.Ignore())
            .ForMember(dest => dest.AcPayerNavigation, opt => opt.Ignore())
            .ForMember(dest => dest.AcPayMethodNavigation, opt => opt.Ignore());

        // Bank accounts of a partner, from the table and from the view, with the member helpers of
        // AutoMapperConfiguration.MemberHelpers.cs (flags to bool; the view's names of the IBAN
        // and UPN columns).
        CreateMap<THeSetSubjBank, SubjectBank>()
            .ForMember(dest => dest.AcActive, MapBankActive)
            .ForMember(dest => dest.AcDefault, MapBankDefault)
            .ForMember(dest => dest.AcBlocked, MapBankBlocked)
            .IgnoreAllNonExisting();

        CreateMap<VHeSetSubjBank, SubjectBank>()
            .ForMember(dest => dest.AcActive, IgnoreViewBankFlag)
            .ForMember(dest => dest.AcDefault, MapViewBankDefault)
            .ForMember(dest => dest.AcBlocked, MapViewBankBlocked)
            .ForMember(dest => dest.AcIbanPrefix, MapViewBankIbanPrefix)
            .ForMember(dest => dest.AcIban, MapViewBankIban)
            .ForMember(dest => dest.AcUpnreference, MapViewBankUpnReference)
            .ForMember(dest => dest.AcUpnRfcode, MapViewBankUpnRfCode)
            .IgnoreAllNonExisting();

        // Lump contracts, under the names SubjectV2Controller writes them back with.
        CreateMap<THeSetSubjBc, SubjectLumpContract>()
            .ForMember(dest => dest.Contract, opt => opt.MapFrom(s => s.AcContractNo))
            .ForMember(dest => dest.DateFrom, opt => opt.MapFrom(s => s.AdDateFrom))
            .ForMember(dest => dest.DateTo, opt => opt.MapFrom(s => s.AdDateTo));

        CreateMap<THeSetSubjCis, PaSubjectCis>();

        CreateMap<THeSetSubjNace, PaSubjectNace>();
    }
}
