using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        private void Maps20(){
            #region DocTypeStatus
            // DocTypeAndStatus is display text only, for example status "A" and name "Open" give
            // "A - Open". The reverse map does not read it back.
            CreateMap<TPaSetDocTypeStat, PaDocTypeStatus>()
                .ForMember(s => s.Id, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(s => s.Verified, opt => opt.MapFrom(s => s.AcVerified))
                .ForMember(s => s.Status, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(s => s.DocTypeAndStatus, opt => opt.MapFrom(s => s.AcStatus + " - " + s.AcName));

            // The combined DocTypeAndStatus is not mapped back, so only the four separate fields
            // reach the stored record.
            CreateMap<PaDocTypeStatus, TPaSetDocTypeStat>()
                .ForMember(s => s.AcDocType, opt => opt.MapFrom(s => s.Id))
                .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(s => s.AcVerified, opt => opt.MapFrom(s => s.Verified))
                .ForMember(s => s.AcStatus, opt => opt.MapFrom(s => s.Status));
            #endregion

            #region DocumentItemCategory

            // IdName is display text built as classification and name, for example "01" and
            // "Goods" give "01 - Goods". AcSetOfItem, not AcName, feeds Name.
            CreateMap<THeSetItemCateg, PaSetItemCategory>()
            .ForMember(s => s.IdName, opt => opt.MapFrom(s => s.AcClassif + " - " + s.AcName))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcSetOfItem))
            .ForMember(s => s.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
            .ForMember(s => s.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(s => s.IsActive, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
                .ForMember(s => s.Code, opt => opt.MapFrom(s => s.AcClassif));

            #endregion

            #region Tax
            CreateMap<THeSetTax, PaTax>()
            .ForMember(s => s.Code, opt => opt.MapFrom(s => s.AcVatcode))
            .ForMember(s => s.PercentValue, opt => opt.MapFrom(s => s.AnVat))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(s => s.DigitalSign, opt => opt.MapFrom(s => s.AcEDocument))
            .ForMember(s => s.TaxNote, opt => opt.MapFrom(s => s.AcStatement))
            .ForMember(s => s.VatCode, opt => opt.MapFrom(s => s.AcVatcalcReceiver))
            .ForMember(s => s.FiscalCode, opt => opt.MapFrom(s => (!string.IsNullOrEmpty(s.AcFiscalCode) ? s.AcFiscalCode.Trim() : string.Empty)))
            .ForMember(s => s.Active, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
            .ForMember(s => s.IVJ, opt => opt.MapFrom(s => s.AcNameFisk));
            #endregion
            
            #region Invoice 
                // The procedure reports success only as Status "T". Any other value, including
                // null or lowercase "t", maps to Success = false.
                CreateMap<InvoiceProcedureResponse, InvoiceCreateDataResponse>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"));
                CreateMap<InvoiceProcedureResponse, InvoiceUpdateResponseData>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"));
                CreateMap<InvoiceProcedureResponse, InvoiceCancelResponseData>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"));
                CreateMap<InvoiceProcedureResponse, WholesaleRemoveResponseData>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"));
            #endregion

            #region DmsDocumentIntegration
            // This is not the exact reverse of the map above: Id goes back to AcClassif and Name
            // to AcName, and IsActive is turned back into a flag.
            CreateMap<PaSetItemCategory, LanreVex.WebApiDomain.Models.THeSetItemCateg>()
                .ForMember(s => s.AcClassif, opt => opt.MapFrom(s => s.Id))
                .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(s => s.AcVatcode, opt => opt.MapFrom(s => s.VATCode))
                .ForMember(s=> s.AcType, opt=> opt.MapFrom(s => s.Type))
                .ForMember(s=> s.AcActive, opt => opt.MapFrom(s => Helpers.BooleanHelper.BooleanToFlag(s.IsActive)));
            CreateMap<PaDocument, CreateDocumentRequest>()
                .ForMember(s => s.DocType, opt => opt.MapFrom(s => s.DocType))
                .ForMember(s => s.ClassificationId, opt => opt.MapFrom(s => s.ClassificationId))
                .ForMember(s => s.Subject, opt => opt.MapFrom(s => s.Subject))
                .ForMember(s => s.Date, opt => opt.MapFrom(s => s.Date));
            // The worker becomes the document subject. No Date is mapped, so it stays unset unless
            // TravelOrder has a member of the same name.
            CreateMap<TravelOrder, CreateDocumentRequest>()
                .ForMember(s => s.DocType, opt => opt.MapFrom(s => s.DocTypeDMS))
                .ForMember(s => s.ClassificationId, opt => opt.MapFrom(s => s.ClassificationId))
                .ForMember(s => s.Subject, opt => opt.MapFrom(s => s.Worker));
            #endregion

            #region CashRegJournal
            // Members not listed here are filled by AutoMapper's name convention. A missing
            // pay-method or document-type navigation yields an empty string instead of failing, so
            // the related rows need not be loaded.
            CreateMap<CashRegItemDto, PaCashRegJournal>()
                .ForMember(s => s.PayMethod, opt => opt.MapFrom(s => s.CashRegItem.AcPayMethodNavigation != null ? s.CashRegItem.AcPayMethodNavigation.AcName : string.Empty))
                .ForMember(s => s.DocType, opt => opt.MapFrom(s => s.CashReg.Acdoctype))
                .ForMember(s => s.DocTypeDescription, opt => opt.MapFrom(s => s.CashReg.AcdoctypeNavigation != null ? s.CashReg.AcdoctypeNavigation.AcName : string.Empty))
                .ForMember(s => s.Amount, opt => opt.MapFrom(s => s.CashRegItem.AnAmount))
                .ForMember(s => s.DocDate, opt => opt.MapFrom(s => s.CashReg.Addate))
                .ForMember(s => s.Year, opt => opt.MapFrom(s => s.CashReg.AnDocYear))
                .ForMember(opt => opt.AnDocYear, opt => opt.MapFrom(s => s.CashReg.AnDocNo))
                .ForMember(opt => opt.AcDocType, opt => opt.MapFrom(s => s.CashReg.Ackey))
                .ForMember(opt => opt.AcSubject, opt => opt.MapFrom(s => s.CashReg.Acsubject));
            #endregion
        }
    }
}
