using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Helpers;

using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {

#pragma warning disable CS0162

        partial void ConfigMappingSubjects()
        {
            // Mapping for Subject to SubjectDTO, under the names Subject has (as
            // MapSubjectFromRecord reads the same columns); the members no column carries are
            // ignored.
            CreateMap<VHeSetSubj, Contracts.v2.Subject>()
                .ForMember(
                    s => s.PaymentMethodId,
                    opt =>
                        opt.MapFrom(s => !string.IsNullOrEmpty(s.AcPayMethod) ? s.AcPayMethod.Trim() : string.Empty))
                .ForMember(
                    s => s.PaymentMethod,
                    opt =>
                        opt.MapFrom(
                            s => s.AcPayMethodNavigation != null && !string.IsNullOrEmpty(s.AcPayMethodNavigation.AcName)
                                ? s.AcPayMethodNavigation.AcName.Trim()
                                : string.Empty))
                .ForMember(
                    s => s.DaysForPayment,
                    opt =>
                        opt.MapFrom(s => s.AnDaysForPayment))
                .ForMember(
                    s => s.DaysForPaymentSupplier,
                    opt =>
                        opt.MapFrom(s => s.AnSuppPayDays))
                .ForMember(
                    s => s.Code,
                    opt =>
                        opt.MapFrom(s => !string.IsNullOrEmpty(s.AcCode) ? s.AcCode.Trim() : string.Empty))
                .ForMember(
                    s => s.VATPrefix,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrWhiteSpace(s.AcVatcodePrefix) ? s.AcVatcodePrefix.Trim() : string.Empty))
               
               .ForMember(
                    s => s.Pin,
                    opt =>
                        opt.MapFrom(s => !string.IsNullOrEmpty(s.AcPin) ? s.AcPin.Trim() : string.Empty))
               
               .ForMember(
                    s => s.PinPrefix,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrWhiteSpace(s.AcPincodePrefix) ? s.AcPincodePrefix.Trim() : string.Empty))
               
               .ForMember(
                    s => s.Jib,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrWhiteSpace(s.AcJibcode) ? s.AcJibcode.Trim() : string.Empty))

                .ForMember(
                    s => s.IsActive,
                    opt =>
                        opt.MapFrom(s => s.AcActive))
                .ForMember(
                    s => s.IsBuyer,
                    opt =>
                        opt.MapFrom(s => s.AcBuyer))
                .ForMember(
                    s => s.IsSupplier,
                    opt =>
                        opt.MapFrom(s => s.AcSupplier))
                .ForMember(
                    s => s.IsWarehouse,
                    opt =>
                        opt.MapFrom(s => s.AcWarehouse))
                .ForMember(
                    s => s.IsDepartment,
                    opt =>
                        opt.MapFrom(s => s.AcDept))
                .ForMember(
                    s => s.IsBank,
                    opt =>
                        opt.MapFrom(s => s.AcBank))
                .ForMember(
                    s => s.IsMunicipality,
                    opt =>
                        opt.MapFrom(s => s.AcMunicipality))
                .ForMember(
                    s => s.IsInstitution,
                    opt =>
                        opt.MapFrom(s => s.AcInstitution))
                .ForMember(
                    s => s.IsEmployee,
                    opt =>
                        opt.MapFrom(s => s.AcWorker))
                .ForMember(
                    s => s.Rabate,
                    opt =>
                        opt.MapFrom(s => s.AnRebate))
                .ForMember(
                    s => s.Gln,
                    opt =>
                        opt.MapFrom(s => s.AcGln))
                .ForMember(
                    s => s.WayOfSale,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrEmpty(s.AcWayOfSale) ? s.AcWayOfSale.Trim() : string.Empty))
                .ForMember(
                    s => s.XmlDocType,
                    opt =>
                        opt.MapFrom(s => s.AcXmldocType))
                .ForMember(
                    s => s.WayOfSaleSupplier,
                    opt =>
                        opt.MapFrom(s => s.AcSuppSaleMet))
                .ForMember(
                    s => s.RabateSupplier,
                    opt =>
                        opt.MapFrom(s => s.AnSuppDiscount))
              .ForMember(
                    s => s.PaymentMethodIdSupplier,
                    opt =>
                        opt.MapFrom(s => s.AcSuppPayMet))
              .ForMember(
                    s => s.RegNo,
                    opt =>
                        opt.MapFrom(s => s.AcRegNo.Trim()))
              .ForMember(
                    s => s.Statement,
                    opt =>
                        opt.MapFrom(
                            s =>
                                s.AcStatement))
              .ForMember(
                    s => s.BankAccountNumbers,
                    opt =>
                        opt.MapFrom(
                            s =>
                                s.THeSetSubjBank != null
                                    ? string.Join(", ", s.THeSetSubjBank.Select(x => x.AcBnkAcctNo1))
                                    : string.Empty))
                .ForMember(
                    s => s.CreatePayOrder,
                    opt =>
                        opt.MapFrom(s => s.AcCreatePayOrd))
                .ForMember(
                    s => s.StatementSupplier,
                    opt =>
                        opt.MapFrom(s => s.AcSuppStatement))
                .ForMember(
                    s => s.Km,
                    opt =>
                        opt.MapFrom(s => s.AnKm))
                .ForMember(
                    s => s.BankAccountRefCode,
                    opt =>
                        opt.MapFrom(
                            s =>
                                s.THeSetSubjBank != null &&
                                s.THeSetSubjBank.Any(x => x.AcDefault == "T")
                                    ? s.THeSetSubjBank.FirstOrDefault(x => x.AcDefault == "T").AcBnkAcctNo2
                                    : "99"))          
                .ForMember(
                    s => s.Phone,
                    opt =>
                        opt.MapFrom(
                            s =>
                                s.AcPhone.Trim()))
               .ForMember(
                    s => s.Url,
                    opt =>
                        opt.MapFrom(s => s.AcHttppath.Trim()))
               .ForMember(
                    s => s.Fax,
                    opt =>
                        opt.MapFrom(s => s.AcFax.Trim()))
               .ForMember(
                    s => s.Delivery,
                    opt =>
                        opt.MapFrom(s => s.AcDelivery))
               .ForMember(
                    s => s.SuppDelivery,
                    opt =>
                         opt.MapFrom(s => s.AcSuppDelivery))
                .ForMember(
                     s => s.ParityPost,
                     opt =>
                        opt.MapFrom(s => s.AcParityPost))
                .ForMember(
                    s => s.SuppParityPost,
                    opt =>
                         opt.MapFrom(s => s.AcSuppParityPost))
                .ForMember(opt => opt.PriceRate, s => s.MapFrom(s => s.AcPriceRate))
                .ForMember(opt => opt.StockManage, s => s.MapFrom(s => s.AcStockManage == "R"))
                .ForMember(opt => opt.AllowStockInMinus, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcStockInMinus)))
                .ForMember(opt => opt.WarehouseStockNotInQty, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)))
                .ForMember(opt => opt.StockValue, s => s.MapFrom(s => s.AcStockValue))
                .ForMember(opt => opt.Currency, s => s.MapFrom(s => s.AcCurrency))
                .ForMember(opt => opt.Consignee, s => s.MapFrom(s => s.AcConsignee))
                .ForMember(opt => opt.Payer, s => s.MapFrom(s => s.AcPayer))
                .ForMember(opt => opt.PayerName, s => s.MapFrom(s => s.AcPayerNavigation != null ? s.AcPayerNavigation.AcName2 : string.Empty))
                .ForMember(opt => opt.IdentList, s => s.MapFrom(s => s.AcIdentList))
                .ForMember(opt => opt.SuppCurrency, s => s.MapFrom(s => s.AcSuppCurr))
                .ForMember(opt => opt.PermitLumpCompen, s => s.MapFrom(s => s.AcPermitLumpCompen))
                .ForMember(opt => opt.DateInventory, s => s.MapFrom(s => s.AdDateInvent))
                .ForMember(opt => opt.BudgedUser, s => s.MapFrom(s => s.AcBudgetUser.Trim()))
                .ForMember(opt => opt.RotationNumber, s => s.MapFrom(s => s.AcRotationNumber))
                .ForMember(opt => opt.Clerk, s => s.MapFrom(s => s.AnClerk))
                .ForMember(opt => opt.ClerkSupp, s => s.MapFrom(s => s.AnSuppClerk))
                .ForMember(opt => opt.ClerkWorker, s => s.MapFrom(s => s.AnClerkNavigation != null ? s.AnClerkNavigation.AcWorker : string.Empty))
                .ForMember(opt => opt.JBKJS, s => s.MapFrom(s => s.AcJBKJS))
                .ForMember(opt => opt.SwiftCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcSwiftcode) ? s.AcSwiftcode.Trim() : string.Empty))
                .ForMember(opt => opt.BankCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcBankCode) ? s.AcBankCode.Trim() : string.Empty))
                .ForMember(opt => opt.SeparSaleCalc, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSeparSaleCalc)))
                .ForMember(opt => opt.Id, s => s.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.Name, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcName2) ? s.AcName2.Trim() : string.Empty))
                .ForMember(opt => opt.Address, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcAddress) ? s.AcAddress.Trim() : string.Empty))
                .ForMember(opt => opt.ZipCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPost) ? s.AcPost.Trim() : string.Empty))
                .ForMember(opt => opt.Country, s => s.MapFrom(s => s.AcCountry))
                .ForMember(opt => opt.Region, s => s.MapFrom(s => s.AcRegion))
                .ForMember(opt => opt.City, s => s.MapFrom(s => s.AcCity))
                .ForMember(opt => opt.FiscalNumber, s => s.MapFrom(s => s.AcFiscalNo))
                .ForMember(opt => opt.ActivityCode, s => s.MapFrom(s => s.AcActivityCode))
                .ForMember(opt => opt.Note, s => s.MapFrom(s => s.AcNote))
                .IgnoreAllNonExisting();

            // The same view onto PaSubject, the v1 shape of Subject: the columns as in the map
            // above; Town from the post code, as the table's map onto PaSubject (MapSubjects)
            // reads it.
            CreateMap<VHeSetSubj, Contracts.PaSubject>()
                .ForMember(opt => opt.PaymentMethodId, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPayMethod) ? s.AcPayMethod.Trim() : string.Empty))
                .ForMember(opt => opt.PaymentMethod, s => s.MapFrom(s => s.AcPayMethodNavigation != null && !string.IsNullOrEmpty(s.AcPayMethodNavigation.AcName) ? s.AcPayMethodNavigation.AcName.Trim() : string.Empty))
                .ForMember(opt => opt.DaysForPayment, s => s.MapFrom(s => s.AnDaysForPayment))
                .ForMember(opt => opt.DaysForPaymentSupplier, s => s.MapFrom(s => s.AnSuppPayDays))
                .ForMember(opt => opt.Code, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcCode) ? s.AcCode.Trim() : string.Empty))
                .ForMember(opt => opt.VATPrefix, s => s.MapFrom(s => !string.IsNullOrWhiteSpace(s.AcVatcodePrefix) ? s.AcVatcodePrefix.Trim() : string.Empty))
                .ForMember(opt => opt.Pin, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPin) ? s.AcPin.Trim() : string.Empty))
                .ForMember(opt => opt.PinPrefix, s => s.MapFrom(s => !string.IsNullOrWhiteSpace(s.AcPincodePrefix) ? s.AcPincodePrefix.Trim() : string.Empty))
                .ForMember(opt => opt.IsActive, s => s.MapFrom(s => s.AcActive))
                .ForMember(opt => opt.IsBuyer, s => s.MapFrom(s => s.AcBuyer))
                .ForMember(opt => opt.IsSupplier, s => s.MapFrom(s => s.AcSupplier))
                .ForMember(opt => opt.IsWarehouse, s => s.MapFrom(s => s.AcWarehouse))
                .ForMember(opt => opt.IsDepartment, s => s.MapFrom(s => s.AcDept))
                .ForMember(opt => opt.Rabate, s => s.MapFrom(s => s.AnRebate))
                .ForMember(opt => opt.Gln, s => s.MapFrom(s => s.AcGln))
                .ForMember(opt => opt.WayOfSale, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcWayOfSale) ? s.AcWayOfSale.Trim() : string.Empty))
                .ForMember(opt => opt.XmlDocType, s => s.MapFrom(s => s.AcXmldocType))
                .ForMember(opt => opt.WayOfSaleSupplier, s => s.MapFrom(s => s.AcSuppSaleMet))
                .ForMember(opt => opt.RabateSupplier, s => s.MapFrom(s => s.AnSuppDiscount))
                .ForMember(opt => opt.PaymentMethodIdSupplier, s => s.MapFrom(s => s.AcSuppPayMet))
                .ForMember(opt => opt.RegNo, s => s.MapFrom(s => s.AcRegNo.Trim()))
                .ForMember(opt => opt.Statement, s => s.MapFrom(s => s.AcStatement))
                .ForMember(opt => opt.BankAccountNumbers, s => s.MapFrom(s => s.THeSetSubjBank != null ? string.Join(", ", s.THeSetSubjBank.Select(x => x.AcBnkAcctNo1)) : string.Empty))
                .ForMember(opt => opt.CreatePayOrder, s => s.MapFrom(s => s.AcCreatePayOrd))
                .ForMember(opt => opt.StatementSupplier, s => s.MapFrom(s => s.AcSuppStatement))
                .ForMember(opt => opt.Km, s => s.MapFrom(s => s.AnKm))
                .ForMember(opt => opt.BankAccountRefCode, s => s.MapFrom(s => s.THeSetSubjBank != null && s.THeSetSubjBank.Any(x => x.AcDefault == "T") ? s.THeSetSubjBank.FirstOrDefault(x => x.AcDefault == "T").AcBnkAcctNo2 : "99"))
                .ForMember(opt => opt.Phone, s => s.MapFrom(s => s.AcPhone.Trim()))
                .ForMember(opt => opt.Url, s => s.MapFrom(s => s.AcHttppath.Trim()))
                .ForMember(opt => opt.Fax, s => s.MapFrom(s => s.AcFax.Trim()))
                .ForMember(opt => opt.Delivery, s => s.MapFrom(s => s.AcDelivery))
                .ForMember(opt => opt.SuppDelivery, s => s.MapFrom(s => s.AcSuppDelivery))
                .ForMember(opt => opt.ParityPost, s => s.MapFrom(s => s.AcParityPost))
                .ForMember(opt => opt.SuppParityPost, s => s.MapFrom(s => s.AcSuppParityPost))
                .ForMember(opt => opt.PriceRate, s => s.MapFrom(s => s.AcPriceRate))
                .ForMember(opt => opt.StockManage, s => s.MapFrom(s => s.AcStockManage == "R"))
                .ForMember(opt => opt.AllowStockInMinus, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcStockInMinus)))
                .ForMember(opt => opt.WarehouseStockNotInQty, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)))
                .ForMember(opt => opt.StockValue, s => s.MapFrom(s => s.AcStockValue))
                .ForMember(opt => opt.Currency, s => s.MapFrom(s => s.AcCurrency))
                .ForMember(opt => opt.Consignee, s => s.MapFrom(s => s.AcConsignee))
                .ForMember(opt => opt.Payer, s => s.MapFrom(s => s.AcPayer))
                .ForMember(opt => opt.PayerName, s => s.MapFrom(s => s.AcPayerNavigation != null ? s.AcPayerNavigation.AcName2 : string.Empty))
                .ForMember(opt => opt.IdentList, s => s.MapFrom(s => s.AcIdentList))
                .ForMember(opt => opt.SuppCurrency, s => s.MapFrom(s => s.AcSuppCurr))
                .ForMember(opt => opt.PermitLumpCompen, s => s.MapFrom(s => s.AcPermitLumpCompen))
                .ForMember(opt => opt.DateInventory, s => s.MapFrom(s => s.AdDateInvent))
                .ForMember(opt => opt.BudgedUser, s => s.MapFrom(s => s.AcBudgetUser.Trim()))
                .ForMember(opt => opt.RotationNumber, s => s.MapFrom(s => s.AcRotationNumber))
                .ForMember(opt => opt.Clerk, s => s.MapFrom(s => s.AnClerk))
                .ForMember(opt => opt.ClerkSupp, s => s.MapFrom(s => s.AnSuppClerk))
                .ForMember(opt => opt.ClerkWorker, s => s.MapFrom(s => s.AnClerkNavigation != null ? s.AnClerkNavigation.AcWorker : string.Empty))
                .ForMember(opt => opt.JBKJS, s => s.MapFrom(s => s.AcJBKJS))
                .ForMember(opt => opt.SwiftCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcSwiftcode) ? s.AcSwiftcode.Trim() : string.Empty))
                .ForMember(opt => opt.BankCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcBankCode) ? s.AcBankCode.Trim() : string.Empty))
                .ForMember(opt => opt.SeparSaleCalc, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSeparSaleCalc)))
                .ForMember(opt => opt.Id, s => s.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.Name, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcName2) ? s.AcName2.Trim() : string.Empty))
                .ForMember(opt => opt.Address, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcAddress) ? s.AcAddress.Trim() : string.Empty))
                .ForMember(opt => opt.ZipCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcPost) ? s.AcPost.Trim() : string.Empty))
                .ForMember(opt => opt.Town, s => s.MapFrom(s => s.AcPostNavigation != null ? s.AcPostNavigation.AcName : string.Empty))
                .ForMember(opt => opt.Country, s => s.MapFrom(s => s.AcCountry))
                .ForMember(opt => opt.Region, s => s.MapFrom(s => s.AcRegion))
                .ForMember(opt => opt.City, s => s.MapFrom(s => s.AcCity))
                .ForMember(opt => opt.FiscalNumber, s => s.MapFrom(s => s.AcFiscalNo))
                .ForMember(opt => opt.ActivityCode, s => s.MapFrom(s => s.AcActivityCode))
                .ForMember(opt => opt.Note, s => s.MapFrom(s => s.AcNote))
                .IgnoreAllNonExisting();

            // The short form of the same view (SubjectController.GetByIdRedux).
            CreateMap<VHeSetSubj, Contracts.PaSubjectRedux>()
                .ForMember(opt => opt.Id, s => s.MapFrom(s => s.AcSubject))
                .ForMember(opt => opt.Name, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcName2) ? s.AcName2.Trim() : string.Empty))
                .ForMember(opt => opt.PriceRate, s => s.MapFrom(s => s.AcPriceRate))
                .ForMember(opt => opt.WarehouseStockNotInQty, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)));
        }
        #pragma warning restore CS0162
    }
}
