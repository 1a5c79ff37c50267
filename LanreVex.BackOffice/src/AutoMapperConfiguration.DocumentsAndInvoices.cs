/*
 * Registers the AutoMapper maps that turn stored tasks, documents, files and moves into
 * back-office display models, and invoice, wholesale, advance-payment and transfer form data into
 * web create, update and response contracts. Dates are written with Loc.DateFormat, and a missing
 * nullable date becomes an empty string. AcKey values pass through InvoiceHelper.FormatAcKey on
 * both the request and the response side. Notes are URL-decoded. Members that are not configured
 * here are left to AutoMapper's name matching.
 */
using AutoMapper;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using SELTATIX.Contracts.Helpers;
using System;
using LanreVex_Data.Localizations;
using static LanreVex_Data.Localizations.Localizer;
using Task = LanreVex.BackOffice.Models.Documents.Task;
using FileData = LanreVex.Contracts.DataContracts.FileData;

namespace LanreVex.BackOffice
{
    public static partial class AutoMapperConfiguration
    {
        /// <summary>
        /// Only adds map definitions to cfg, so no mapping can run until a mapper is built from
        /// this configuration.
        /// </summary>
        public static void Init(IMapperConfigurationExpression cfg)
        {
            
            // The IsDoc and IsInternal flags are passed to DocTypeHelper as "T" or "F", and a null
            // flag counts as "F".
            cfg.CreateMap<PaTask, Task>()
                .ForMember(opt => opt.InsertDateTranslated, m => m.MapFrom(x => x.InsertDate.ToString(Loc.DateFormat)))
                .ForMember(opt => opt.ChangeDateTranslated, m => m.MapFrom(x => x.ChangeDate.HasValue ? x.ChangeDate.Value.ToString(Loc.DateFormat) : string.Empty))
                .ForMember(opt => opt.ExpirationDateTranslated, m => m.MapFrom(x => x.ExpirationDate.HasValue ? x.ExpirationDate.Value.ToString(Loc.DateFormat) : string.Empty))
                .ForMember(opt => opt.DateEndTranslated, m => m.MapFrom(x => x.DateEnd.HasValue ? x.DateEnd.Value.ToString(Loc.DateFormat) : string.Empty))
                .ForMember(opt => opt.TaskOwnerTranslated, m => m.MapFrom(x => x.TaskOwner))
                .ForMember(opt => opt.TypeOfDocument, m => m.MapFrom(x => DocTypeHelper.GetTypeOfDocument(x.SetOf, x.Type, x.TypeOfDoc, (x.IsDoc == true ? "T" : "F"), (x.IsInternal == true ? "T" : "F"))))
            ;                       // Document
            // ClassificationTranslated joins the two parts with " - ", so "A" and "Contract" give
            // "A - Contract". A null part concatenates as empty, giving " - Contract". Several of
            // these members are mapped explicitly to the same-named source member, which gives the
            // same result that name matching would.
            cfg.CreateMap<PaDocument, DocumentCreateData>()
                .ForMember(opt => opt.AcKey, m => m.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
                .ForMember(opt => opt.Subject, m => m.MapFrom(x => x.Subject))
                .ForMember(opt => opt.ClassificationTranslated, m => m.MapFrom(x => x.ClassificationType + " - " + x.Classification))
                .ForMember(opt => opt.DateTranslated, m => m.MapFrom(x => x.Date.ToString(Loc.DateFormat)))
                .ForMember(opt => opt.DateDueTranslated, m => m.MapFrom(x => x.DateDue.HasValue ? x.DateDue.Value.ToString(Loc.DateFormat) : string.Empty))
                .ForMember(opt => opt.CaseTranslated, m => m.MapFrom(x => x.Case))
                .ForMember(opt => opt.FilesTranslated, m => m.MapFrom(x => x.Files))
                .ForMember(opt => opt.PermissionTranslated, m => m.MapFrom(x => x.Permission))
                .ForMember(opt => opt.Department, m => m.MapFrom(x => x.Department))
                .ForMember(opt => opt.CostDrv, m => m.MapFrom(x => x.CostDrv))
                .ForMember(opt => opt.RefNo, m => m.MapFrom(x => x.RefNo))
            ;

            // AttachmentId becomes Id and Name becomes FileName, because their names differ
            // between the two types. All other FileData members are matched by name.
            cfg.CreateMap<PaFile, FileData>()
                .ForMember(opt => opt.Id, m => m.MapFrom(x => x.AttachmentId))
                .ForMember(opt => opt.FileName, m => m.MapFrom(x => x.Name))
            ;


            // The create, update and response maps all format AcKey through the same helper, so a
            // key looks the same in what is sent and in what comes back.
            cfg.CreateMap<InvoiceCreateData, WebInvoiceCreateData>()
                .ForMember(opt => opt.AcKey, m => m.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
            ;

            //Wholesale Invoices
            cfg.CreateMap<WholesaleCreateFormData, WebInvoiceCreateData>()
                .ForMember(opt => opt.CanFiscalize, m => m.MapFrom(x => x.CanFiscalize))
                .ForMember(opt => opt.Note, m => m.MapFrom(x => System.Web.HttpUtility.UrlDecode(x.Note)))
            ;


            //Advance Payments
            cfg.CreateMap<AdvancePaymentCreateData, WebInvoiceCreateData>()
                .ForMember(opt => opt.CanFiscalize, m => m.MapFrom(x => x.CanFiscalize))
                .ForMember(opt => opt.Note, m => m.MapFrom(x => System.Web.HttpUtility.UrlDecode(x.Note)))
            ;

            // UrlDecode turns "%20" and "+" into spaces, so a note posted as "late+fee%21" is
            // stored as "late fee!". The same decoding is applied to every note in the maps that
            // follow.
            cfg.CreateMap<TransferCreateData, WebMoveData>()
                .ForMember(opt => opt.Note, m => m.MapFrom(x => System.Web.HttpUtility.UrlDecode(x.Note)))
            ;

            // In the wholesale update map below, DateDue takes its value from DateDueDays, which
            // is a differently named source member.
            cfg.CreateMap<InvoiceUpdateData, WebInvoiceUpdateData>()
                .ForMember(opt => opt.AcKey, m => m.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
            ;

            //Wholesale Invoices
            cfg.CreateMap<WholesaleCreateFormData, WebInvoiceUpdateData>()
                .ForMember(opt => opt.Note, m => m.MapFrom(x => System.Web.HttpUtility.UrlDecode(x.Note)))
                .ForMember(opt => opt.DateDue, m => m.MapFrom(x => x.DateDueDays))
            ;



            //Advance Payments
            cfg.CreateMap<AdvancePaymentCreateData, WebInvoiceUpdateData>()
                .ForMember(opt => opt.Note, m => m.MapFrom(x => System.Web.HttpUtility.UrlDecode(x.Note)))
            ;
            //Transfers
            cfg.CreateMap<TransferCreateData, WebMoveUpdateData>()
                .ForMember(opt => opt.Note, m => m.MapFrom(x => System.Web.HttpUtility.UrlDecode(x.Note)))
            ;






            // Only AcKey is reshaped in the response maps. Every other response member is copied
            // by name.
            cfg.CreateMap<InvoiceCreateDataResponse, WebInvoiceCreateDataResponse>()
                .ForMember(opt => opt.AcKey, m => m.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
            ;



            cfg.CreateMap<InvoiceUpdateResponseData, WebInvoiceUpdateResponseData>()
                .ForMember(opt => opt.AcKey, m => m.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
            ;




            // SubjectAddress joins address, zip code and VAT with ", ". Each part is trimmed, and
            // an empty or null part shows as "/". For example, " Main 1 ", "" and "123" give "Main
            // 1, /, 123". A null Receiver gives an empty address and name and an MdDisc of 0.
            // MdDisc is also 0 when Rabate has no value. SubjectCode always comes from ReceiverId,
            // even when Receiver is null.
            cfg.CreateMap<PaMove, PaInvoiceDner>()
                .ForMember(opt => opt.AcKey, m => m.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))

                .ForMember(opt => opt.SubjectAddress, m => m.MapFrom(x => x.Receiver != null ? (!string.IsNullOrEmpty(x.Receiver.Address) ? x.Receiver.Address.Trim() : "/") + ", " +
                (!string.IsNullOrEmpty(x.Receiver.ZipCode) ? x.Receiver.ZipCode.Trim() : "/") + ", " +
                (!string.IsNullOrEmpty(x.Receiver.VAT) ? x.Receiver.VAT.Trim() : "/") : string.Empty))


                .ForMember(opt => opt.SubjectCode, m => m.MapFrom(x => x.ReceiverId))

                .ForMember(opt => opt.SubjectName, m => m.MapFrom(x => x.Receiver != null ? x.Receiver.Name : string.Empty))

                .ForMember(opt => opt.MdDisc, m => m.MapFrom(x => x.Receiver != null && x.Receiver.Rabate.HasValue ? x.Receiver.Rabate.Value : 0))
            ;
        }
    }






}
