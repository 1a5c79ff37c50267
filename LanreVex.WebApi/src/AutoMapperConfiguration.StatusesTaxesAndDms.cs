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
        partial void MapStatusesTaxesAndDms(){
            #region DocTypeStatus
            CreateMap<TPaSetDocTypeStat, PaDocTypeStatus>()
                .ForMember(s => s.Id, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(s => s.Verified, opt => opt.MapFrom(s => s.AcVerified))
                .ForMember(s => s.Status, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(s => s.TemplateValue, opt => opt.Ignore());

            CreateMap<PaDocTypeStatus, TPaSetDocTypeStat>()
                .ForMember(s => s.AcDocType, opt => opt.MapFrom(s => s.Id))
                .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(s => s.AcVerified, opt => opt.MapFrom(s => s.Verified))
                .ForMember(s => s.AcStatus, opt => opt.MapFrom(s => s.Status))
                .IgnoreAllNonExisting();

            // The price-change settings of a document type share the table's column names.
            CreateMap<TPaSetDocTypePrCh, PaSetDocTypePrCh>();
            #endregion

            #region DocumentItemCategory

            // AcSetOfItem, not AcName, feeds Name.
            CreateMap<THeSetItemCateg, PaSetItemCategory>()
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcSetOfItem))
            .ForMember(s => s.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
            .ForMember(s => s.Type, opt => opt.MapFrom(s => s.AcType))
            .ForMember(s => s.IsActive, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
                .ForMember(s => s.Id, opt => opt.MapFrom(s => s.AcClassif))
            .ForMember(s => s.SetOfItem, opt => opt.MapFrom(x => x.AcSetOfItem));

            #endregion

            #region Tax
            CreateMap<THeSetTax, PaTax>()
            .ForMember(s => s.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
            .ForMember(s => s.VAT, opt => opt.MapFrom(s => s.AnVat))
            .ForMember(s => s.Name, opt => opt.MapFrom(s => s.AcName))
            .ForMember(s => s.EDocument, opt => opt.MapFrom(s => s.AcEDocument))
            .ForMember(s => s.Statement, opt => opt.MapFrom(s => s.AcStatement))
            .ForMember(s => s.VatcalcReceiver, opt => opt.MapFrom(s => s.AcVatcalcReceiver))
            .ForMember(s => s.FiscalCode, opt => opt.MapFrom(s => (!string.IsNullOrEmpty(s.AcFiscalCode) ? s.AcFiscalCode.Trim() : string.Empty)))
            .ForMember(s => s.Active, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive)))
            .ForMember(s => s.NameFisk, opt => opt.MapFrom(s => s.AcNameFisk));

            CreateMap<PaTax, THeSetTax>(MemberList.None)
            .ForMember(s => s.AcVatcode, opt => opt.MapFrom(s => s.VATCode))
            .ForMember(s => s.AnVat, opt => opt.MapFrom(s => s.VAT))
            .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.Name))
            .ForMember(s => s.AcEDocument, opt => opt.MapFrom(s => s.EDocument))
            .ForMember(s => s.AcStatement, opt => opt.MapFrom(s => s.Statement))
            .ForMember(s => s.AcVatcalcReceiver, opt => opt.MapFrom(s => s.VatcalcReceiver))
            .ForMember(s => s.AcFiscalCode, opt => opt.MapFrom(s => s.FiscalCode))
            .ForMember(s => s.AcActive, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.Active.GetValueOrDefault())))
            .ForMember(s => s.AcNameFisk, opt => opt.MapFrom(s => s.NameFisk));
            #endregion
            
            #region Invoice 
                // The procedure reports success only as Status "T". Any other value, including
                // null or lowercase "t", maps to Success = false.
                CreateMap<InvoiceProcedureResponse, InvoiceCreateDataResponse>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"))
                    .IgnoreAllNonExisting();
                CreateMap<InvoiceProcedureResponse, InvoiceUpdateResponseData>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"))
                    .ForMember(x => x.ItemsCreateResponse, opt => opt.Ignore());
                CreateMap<InvoiceProcedureResponse, InvoiceCancelResponseData>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"))
                    .ForMember(x => x.AcKeyCopy, opt => opt.Ignore());
                CreateMap<InvoiceProcedureResponse, WholesaleRemoveResponseData>()
                    .ForMember(x => x.Success, opt => opt.MapFrom(s => s.Status == "T"));
                // The update responses given back as create responses (MoveController's invoice,
                // received bill and transfer): the members of the same names.
                CreateMap<InvoiceItemUpdateDataResponse, InvoiceItemCreateDataResponse>();
                CreateMap<InvoiceUpdateResponseData, InvoiceCreateDataResponse>()
                    .IgnoreAllNonExisting();
            #endregion

            #region DmsDocumentIntegration
            // This is not the exact reverse of the map above: Id goes back to AcClassif and Name
            // to AcName, and IsActive is turned back into a flag.
            CreateMap<PaSetItemCategory, LanreVex.WebApiDomain.Models.THeSetItemCateg>()
                .ForMember(s => s.AcClassif, opt => opt.MapFrom(s => s.Id))
                .ForMember(s => s.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(s => s.AcVatcode, opt => opt.MapFrom(s => s.VATCode))
                .ForMember(s=> s.AcType, opt=> opt.MapFrom(s => s.Type))
                .ForMember(s=> s.AcActive, opt => opt.MapFrom(s => Helpers.BooleanHelper.BooleanToFlag(s.IsActive)))
                .ForMember(s => s.AcSetOfItem, opt => opt.MapFrom(x => x.SetOfItem))
                .ForMember(s => s.AdTimeChg, opt => opt.Ignore())
                .ForMember(s => s.AnUserChg, opt => opt.Ignore())
                .ForMember(s => s.AnQid, opt => opt.Ignore());
            CreateMap<PaDocument, CreateDocumentRequest>()
                .ForMember(s => s.DocumentType, opt => opt.MapFrom(s => s.DocType))
                .ForMember(s => s.ClassificationId, opt => opt.MapFrom(s => s.ClassificationId))
                .ForMember(s => s.documentSubject, opt => opt.MapFrom(s => s.Subject))
                .ForMember(s => s.Date, opt => opt.MapFrom(s => s.Date))
                .ForMember(s => s.DocumentMetaData, opt => opt.Ignore());
            // The worker becomes the document subject. No Date is mapped, so it stays unset unless
            // TravelOrder has a member of the same name.
            CreateMap<TravelOrder, CreateDocumentRequest>()
                .ForMember(s => s.DocumentType, opt => opt.MapFrom(s => s.DocTypeDMS))
                .ForMember(s => s.ClassificationId, opt => opt.MapFrom(s => s.ClassificationId))
                .ForMember(s => s.documentSubject, opt => opt.MapFrom(s => s.Worker))
                .ForMember(s => s.DocumentMetaData, opt => opt.Ignore());
            // Onto the document row PAAS made from the request above (ManageAttachments of the
            // travel order controllers): the members that request sends, under the columns
            // PaDocument->TMnDocuments writes them to; the row's key stays as stored.
            CreateMap<TravelOrder, WebApiDomain.Models.DocumentSystem.TMnDocuments>()
                .ForMember(s => s.AcDocType, opt => opt.MapFrom(s => s.DocTypeDMS))
                .ForMember(s => s.AnClassificationQid, opt => opt.MapFrom(s => s.ClassificationId))
                .ForMember(s => s.AcSubject, opt => opt.MapFrom(s => s.Worker))
                .ForMember(s => s.AdDate, opt => opt.MapFrom(s => s.Date))
                .ForMember(s => s.AcKey, opt => opt.Ignore())
                .IgnoreAllNonExisting();
            CreateMap<CreateAttachmentPaasError, CreateAttachmentError>();
            // The database name is passed to RunWorkflowForDocuments on its own.
            CreateMap<SelectedDocumentationDocument, WorkflowForDocumentItems>()
                .IgnoreAllNonExisting();
            // A workflow run by its identifier answers with one instance key, which
            // RunDocumentWorkflow reads from WorkflowInstanceKeys.
            CreateMap<SendEInvoiceResponse, WorkflowForDocumentResponse>()
                .ForMember(s => s.WorkflowInstanceKeys, opt => opt.MapFrom(s => s.WorkflowInstanceKey))
                .IgnoreAllNonExisting();
            #endregion

            #region CashRegJournal
            // Members not listed here are filled by AutoMapper's name convention. A missing
            // pay-method or document-type navigation yields an empty string instead of failing, so
            // the related rows need not be loaded.
            CreateMap<CashRegItemDto, PaCashRegJournal>()
                .ForMember(s => s.PaymentType, opt => opt.MapFrom(s => s.CashRegItem.AcPayMethodNavigation != null ? s.CashRegItem.AcPayMethodNavigation.AcName : string.Empty))
                .ForMember(s => s.DocType, opt => opt.MapFrom(s => s.CashReg.Acdoctype))
                .ForMember(s => s.DocTypeName, opt => opt.MapFrom(s => s.CashReg.AcdoctypeNavigation != null ? s.CashReg.AcdoctypeNavigation.AcName : string.Empty))
                .ForMember(s => s.Amount, opt => opt.MapFrom(s => s.CashRegItem.AnAmount))
                .ForMember(s => s.Finished, opt => opt.MapFrom(s => s.CashReg.Addate))
                .ForMember(s => s.Year, opt => opt.MapFrom(s => s.CashReg.AnDocYear))
                .ForMember(opt => opt.DocNumber, opt => opt.MapFrom(s => s.CashReg.AnDocNo))
                .ForMember(opt => opt.JournalId, opt => opt.MapFrom(s => s.CashReg.Ackey))
                .ForMember(opt => opt.Subject, opt => opt.MapFrom(s => s.CashReg.Acsubject))
                .ForMember(s => s.DocTypeView, opt => opt.Ignore())
                .ForMember(s => s.YearNoDocType, opt => opt.Ignore())
                .ForMember(s => s.JournalIdView, opt => opt.Ignore());
            #endregion
        }
    }
}
