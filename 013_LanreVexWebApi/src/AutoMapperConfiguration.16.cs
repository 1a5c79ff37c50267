using AutoMapper;

using LanreVex.WebApi.Contracts.v1;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Globalization;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {

#pragma warning disable CS0162

        private void ConfigMappingSubjects()
        {
            // Mapping for Subject to SubjectDTO
            CreateMap<VHeSetSubj, Contracts.v2.Subject>()
                .ForMember(
                    s => s.Address1Full,
                    opt =>
                        opt.MapFrom(
                            s => s.AcPostNavigation != null && !string.IsNullOrWhiteSpace(s.AcPostNavigation.AcPost)
                                 && !string.IsNullOrWhiteSpace(s.AcPostNavigation.AcName)
                                ? s.AcPostNavigation.AcPost.Trim() + " - " + s.AcPostNavigation.AcName.Trim()
                                : string.Empty))
                .ForMember(
                    s => s.Address2Full,
                    opt =>
                        opt.MapFrom(
                            s => s.AcPostNavigation != null && !string.IsNullOrWhiteSpace(s.AcPostNavigation.AcName)
                                ? s.AcPostNavigation.AcName.Trim()
                                : string.Empty))
                .ForMember(
                    s => s.PayMethod,
                    opt =>
                        opt.MapFrom(s => !string.IsNullOrEmpty(s.AcPayMethod) ? s.AcPayMethod.Trim() : string.Empty))
                .ForMember(
                    s => s.PayMethodName,
                    opt =>
                        opt.MapFrom(
                            s => s.AcPayMethodNavigation != null && !string.IsNullOrEmpty(s.AcPayMethodNavigation.AcName)
                                ? s.AcPayMethodNavigation.AcName.Trim()
                                : string.Empty))
                .ForMember(
                    s => s.AnDaysForPayment,
                    opt =>
                        opt.MapFrom(s => s.AnDaysForPayment))
                .ForMember(
                    s => s.AnSuppPayDays,
                    opt =>
                        opt.MapFrom(s => s.AnSuppPayDays))
                .ForMember(
                    s => s.Code,
                    opt =>
                        opt.MapFrom(s => !string.IsNullOrEmpty(s.AcCode) ? s.AcCode.Trim() : string.Empty))
                .ForMember(
                    s => s.FisproVatcodePrefix,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrWhiteSpace(s.AcVatcodePrefix) ? s.AcVatcodePrefix.Trim() : string.Empty))
               
               .ForMember(
                    s => s.Pin,
                    opt =>
                        opt.MapFrom(s => !string.IsNullOrEmpty(s.AcPin) ? s.AcPin.Trim() : string.Empty))
               
               .ForMember(
                    s => s.FisproPincodePrefix,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrWhiteSpace(s.AcPincodePrefix) ? s.AcPincodePrefix.Trim() : string.Empty))
               
               .ForMember(
                    s => s.JifFisproCode,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrWhiteSpace(s.AcJibcode) ? s.AcJibcode.Trim() : string.Empty))

                .ForMember(
                    s => s.FisproActive,
                    opt =>
                        opt.MapFrom(s => s.AcActive))
                .ForMember(
                    s => s.FisproBuyer,
                    opt =>
                        opt.MapFrom(s => s.AcBuyer))
                .ForMember(
                    s => s.FisproSupplier,
                    opt =>
                        opt.MapFrom(s => s.AcSupplier))
                .ForMember(
                    s => s.FisproWarehouse,
                    opt =>
                        opt.MapFrom(s => s.AcWarehouse))
                .ForMember(
                    s => s.Department,
                    opt =>
                        opt.MapFrom(s => s.AcDept))
                .ForMember(
                    s => s.Bank,
                    opt =>
                        opt.MapFrom(s => s.AcBank))
                .ForMember(
                    s => s.Municipality,
                    opt =>
                        opt.MapFrom(s => s.AcMunicipality))
                .ForMember(
                    s => s.Institution,
                    opt =>
                        opt.MapFrom(s => s.AcInstitution))
                .ForMember(
                    s => s.Worker,
                    opt =>
                        opt.MapFrom(s => s.AcWorker))
                .ForMember(
                    s => s.Rebate,
                    opt =>
                        opt.MapFrom(s => s.AnRebate))
                .ForMember(
                    s => s.GlnFisproCode,
                    opt =>
                        opt.MapFrom(s => s.AcGln))
                .ForMember(
                    s => s.FisproWayOfSale,
                    opt =>
                        opt.MapFrom(
                            s => !string.IsNullOrEmpty(s.AcWayOfSale) ? s.AcWayOfSale.Trim() : string.Empty))
                .ForMember(
                    s => s.XmldocType,
                    opt =>
                        opt.MapFrom(s => s.AcXmldocType))
                .ForMember(
                    s => s.FisproSaleMethod,
                    opt =>
                        opt.MapFrom(s => s.AcSuppSaleMet))
                .ForMember(
                    s => s.Discount,
                    opt =>
                        opt.MapFrom(s => s.AnSuppDiscount))
              .ForMember(
                    s => s.FisproPaymentMethod,
                    opt =>
                        opt.MapFrom(s => s.AcSuppPayMet))
              .ForMember(
                    s => s.RegNo,
                    opt =>
                        opt.MapFrom(s => s.AcRegNo.Trim()))
              .ForMember(
                    s => s.FisproStatement,
                    opt =>
                        opt.MapFrom(
                            s =>
                                s.AcStatement))
              .ForMember(
                    s => s.FisproBank1AccountNo,
                    opt =>
                        opt.MapFrom(
                            s =>
                                s.THeSetSubjBank != null
                                    ? string.Join(", ", s.THeSetSubjBank.Select(x => x.AcBnkAcctNo1))
                                    : string.Empty))
                .ForMember(
                    s => s.CreatePayOrd,
                    opt =>
                        opt.MapFrom(s => s.AcCreatePayOrd))
                .ForMember(
                    s => s.FisproSuppStatement,
                    opt =>
                        opt.MapFrom(s => s.AcSuppStatement))
                .ForMember(
                    s => s.FisproKm,
                    opt =>
                        opt.MapFrom(s => s.AnKm))
                .ForMember(
                    s => s.Bank2AccountNo,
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
                    s => s.HttppathDnn,
                    opt =>
                        opt.MapFrom(s => s.AcHttppath.Trim()))
               .ForMember(
                    s => s.Fax,
                    opt =>
                        opt.MapFrom(s => s.AcFax.Trim()))
               .ForMember(
                    s => s.FisproDelivery,
                    opt =>
                        opt.MapFrom(s => s.AcDelivery))
               .ForMember(
                    s => s.SuppFisproDelivery,
                    opt =>
                         opt.MapFrom(s => s.AcSuppDelivery))
                .ForMember(
                     s => s.FisproParityPost,
                     opt =>
                        opt.MapFrom(s => s.AcParityPost))
                .ForMember(
                    s => s.SuppFisproParityPost,
                    opt =>
                         opt.MapFrom(s => s.AcSuppParityPost))
                .ForMember(opt => opt.PriceRate, s => s.MapFrom(s => s.AcPriceRate))
                .ForMember(opt => opt.StockManage, s => s.MapFrom(s => s.AcStockManage == "R"))
                .ForMember(opt => opt.StockInMinus, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcStockInMinus)))
                .ForMember(opt => opt.WarehouseStockNotInQty, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWarehouseStockNotInQty)))
                .ForMember(opt => opt.StockValue, s => s.MapFrom(s => s.AcStockValue))
                .ForMember(opt => opt.Currency, s => s.MapFrom(s => s.AcCurrency))
                .ForMember(opt => opt.Consignee, s => s.MapFrom(s => s.AcConsignee))
                .ForMember(opt => opt.Payer, s => s.MapFrom(s => s.AcPayer))
                .ForMember(opt => opt.PayerName, s => s.MapFrom(s => s.AcPayerNavigation != null ? s.AcPayerNavigation.AcName2 : string.Empty))
                .ForMember(opt => opt.IdentificationNumber, s => s.MapFrom(s => s.AcIdentList))
                .ForMember(opt => opt.SupCurr, s => s.MapFrom(s => s.AcSuppCurr))
                .ForMember(opt => opt.PermitLumpCompen, s => s.MapFrom(s => s.AcPermitLumpCompen))
                .ForMember(opt => opt.DateInvent, s => s.MapFrom(s => s.AdDateInvent))
                .ForMember(opt => opt.BudgetUser, s => s.MapFrom(s => s.AcBudgetUser.Trim()))
                .ForMember(opt => opt.RotationNumber, s => s.MapFrom(s => s.AcRotationNumber))
                .ForMember(opt => opt.Clerk, s => s.MapFrom(s => s.AnClerk))
                .ForMember(opt => opt.SuppClerk, s => s.MapFrom(s => s.AnSuppClerk))
                .ForMember(opt => opt.ClerkName, s => s.MapFrom(s => s.AnClerkNavigation != null ? s.AnClerkNavigation.AcWorker : string.Empty))
                .ForMember(opt => opt.JBKJS, s => s.MapFrom(s => s.AcJBKJS))
                .ForMember(opt => opt.SwiftCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcSwiftcode) ? s.AcSwiftcode.Trim() : string.Empty))
                .ForMember(opt => opt.BankCode, s => s.MapFrom(s => !string.IsNullOrEmpty(s.AcBankCode) ? s.AcBankCode.Trim() : string.Empty))
                .ForMember(opt => opt.SeparateSalesCalc, s => s.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSeparSaleCalc)));
        }
        #pragma warning restore CS0162
    }
}
