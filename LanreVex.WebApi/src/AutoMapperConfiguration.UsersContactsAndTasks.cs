using AutoMapper;
using Microsoft.Extensions.Configuration;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Each CreateMap is one-directional: reading a type back needs its own CreateMap, as with the
    /// contact maps below. Destination members not named in ForMember are filled by AutoMapper's
    /// same-name convention. Renaming a property on either side can silently stop a value from
    /// being copied.
    /// The task and document maps at the end read back through ReverseMap instead.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        partial void MapUsersContactsAndTasks()
        {

            CreateMap<TPaUser, PaUser>().ForMember(d => d.UserId, s => s.MapFrom(c => c.AnUserId))
                                        .ForMember(d => d.DisplayName, s => s.MapFrom(c => c.AcTitle))
                                        .ForMember(d => d.Username, s => s.MapFrom(c => c.AcUserId))
                                        .ForMember(d => d.Language, s => s.MapFrom(c => c.AcLangId))
                                        .ForMember(d => d.PaWeb, s => s.MapFrom(c => BooleanHelper.FlagToBoolean(c.AcWeb)))
                                        .IgnoreAllNonExisting();

            // Granules is guarded explicitly, so a contact without a loaded or existing
            // system-user row yields null instead of a dereference. Email is ignored and keeps
            // whatever value the destination already holds; it is never taken from this source.
            CreateMap<THeSetSubjContact, SELTATIXUser>().ForMember(d => d.Active, s => s.MapFrom(c => BooleanHelper.FlagToBoolean(c.AcActive)))
                                              .ForMember(d => d.Id, s => s.MapFrom(c => c.AnQid))
                                              .ForMember(d => d.Prefix, s => s.MapFrom(c => c.AcPrefix))
                                              .ForMember(d => d.Name, s => s.MapFrom(c => c.AcName))
                                              .ForMember(d => d.Surname, s => s.MapFrom(c => c.AcSurname))
                                              .ForMember(d => d.MiddleName, s => s.MapFrom(c => c.AcMiddle))
                                              .ForMember(d => d.Username, s => s.MapFrom(c => c.AcCode))
                                              .ForMember(d => d.Subject, s => s.MapFrom(c => c.AcSubject))
                                              .ForMember(d => d.Granules, s => s.MapFrom(c => c.VPaSysUsersSelectNavigation != null ? c.VPaSysUsersSelectNavigation.Granules : null))
                                              .ForMember(d => d.Email, s => s.Ignore())
                                              .ForMember(d => d.TaxNo, s => s.MapFrom(c => c.AcTaxIdentificationIdTr))
                                              .ForMember(d => d.UserLicence, s => s.MapFrom(c => c.AcUserLicence));
            // The user's granules, each set by the member maps of the granule record.
            var memberMaps = new MemberMaps();
            CreateMap<TPaGranules, PaGranule>()
                .ForMember(d => d.Granule, memberMaps.MapGranuleGranule)
                .ForMember(d => d.Name, memberMaps.MapGranuleName)
                .ForMember(d => d.UserId, memberMaps.MapGranuleUserId)
                .ForMember(d => d.AnQid, s => s.Ignore());

            // The balance report types (BalancesController.GetBalanceTypes), by the member maps of
            // the report record.
            CreateMap<THeFinReport, PaFinReport>()
                .ForMember(d => d.Id, memberMaps.MapFinReportBalanceOfAcct)
                .ForMember(d => d.Name, memberMaps.MapFinReportName);
            // A null TaxNumber is stored as an empty string rather than null, so the tax column
            // always gets a value. AcActive and AcPaWeb go through BooleanHelper, so their stored
            // form is whatever flag format that helper produces. Keep it in step with
            // FlagToBoolean, which reads them back.
            CreateMap<SELTATIXUserCreate, THeSetSubjContact>(MemberList.None)
                .ForMember(d => d.AcActive, s => s.MapFrom(c => BooleanHelper.BooleanToFlag(c.IsActive)))
                .ForMember(d => d.AcName, s => s.MapFrom(c => c.Name))
                .ForMember(d => d.AcSurname, s => s.MapFrom(c => c.Surname))
                .ForMember(d => d.AcAdditPersonMark, s => s.MapFrom(c => c.DisplayName))
                .ForMember(d => d.AcTaxIdentificationIdTr, s => s.MapFrom(c => c.TaxNumber ?? string.Empty))
                .ForMember(d => d.AcPaWeb, s => s.MapFrom(c => BooleanHelper.BooleanToFlag(c.PaWeb)))
                .ForMember(d => d.AcCode, s => s.MapFrom(c => c.UserName))
                .ForMember(d => d.AcSubject, s => s.MapFrom(c => c.Subject))
                .ForMember(d => d.AnQid, s => s.MapFrom(c => c.ContactQId))
                .ForMember(d => d.AcComment, s => s.MapFrom(c => c.Contact))
                .ForMember(d => d.AcUserLicence, s => s.MapFrom(c => c.UserLicence));
            // Reading back sets fewer members than the write map above. DisplayName comes from
            // AcAdditPersonMark here, the same column it is written into (as ppa_user_save and
            // UsersController write it). Only these four members are set explicitly; any other
            // member is filled only where names match.
            CreateMap<THeSetSubjContact, SELTATIXUserCreate>(MemberList.None)
                .ForMember(d => d.IsActive, s => s.MapFrom(c => BooleanHelper.FlagToBoolean(c.AcActive)))
                .ForMember(d => d.Name, s => s.MapFrom(c => c.AcName))
                .ForMember(d => d.Surname, s => s.MapFrom(c => c.AcSurname))
                .ForMember(d => d.DisplayName, s => s.MapFrom(c => c.AcAdditPersonMark));

            // The contact as it stands, under its own names (SubjectContactController,
            // EmployeeController's worker contact).
            CreateMap<THeSetSubjContact, PaSubjectContact>()
                .IgnoreAllNonExisting();

            // Items are mapped element by element, using the map registered for the element
            // types. The supplier's bill number goes to the document-1 number (Order).
            CreateMap<ReceivedBillUpdateData, InvoiceUpdateData>(MemberList.None)
                .ForMember(s => s.Receiver, opt => opt.MapFrom(s => s.ReceivingWarehouse))
                .ForMember(d => d.ThirdParty, opt => opt.MapFrom(s => s.DriverId))
                .ForMember(d => d.Department, opt => opt.MapFrom(s => s.Department))
                .ForMember(d => d.InvoiceItems, opt => opt.MapFrom(s => s.Items))
                .ForMember(d => d.Order, opt => opt.MapFrom(s => s.BillNumber))
                .ForMember(d => d.Days, opt => opt.MapFrom(s => s.DateDueDays))
                .ForMember(d => d.InvoiceDate, opt => opt.MapFrom(s => s.IssueDate))
                .ForMember(d => d.Date, opt => opt.MapFrom(s => s.Received))
                .ForMember(d => d.TakeoverDate, opt => opt.MapFrom(s => s.TakeoverDate))
                .ForMember(d => d.Issuer, opt => opt.MapFrom(s => s.SupplierId));

            // The map that UserController, InventoryController and MoveController call, under the
            // names PaSysUser has.
            // Name is null when the contact navigation was not loaded.
            CreateMap<VPaSysUsersSelect, PaSysUser>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AnUserId))
                .ForMember(d => d.Code, opt => opt.MapFrom(s => s.AcUserId))
                .ForMember(d => d.Dept, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(d => d.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(d => d.Name, opt => opt.MapFrom(s => s.THeSetSubjContactNavigation == null ? null : s.THeSetSubjContactNavigation.AcSubject))
                .ForMember(d => d.SubjectId, opt => opt.Ignore());

            // The document metadata map, which TaskController,
            // TaskV2Service, DocumentV2Controller and CaseDocumentService call, under the names
            // PaTaskMetadata has; VarName and ClassificationMetaQId from the columns that carry them.
            CreateMap<VMnDocumentMetaData, PaTaskMetadata>()
                .ForMember(d => d.MetadataId, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(d => d.Message, opt => opt.MapFrom(s => s.AcHint))
                .ForMember(d => d.Obligatory, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMandatory)))
                .ForMember(d => d.Setter, opt => opt.MapFrom(s => s.AcSetter))
                .ForMember(d => d.OutputName, opt => opt.MapFrom(s => s.AcDisplayName))
                .ForMember(d => d.Type, opt => opt.MapFrom(s => s.AcSetterDataType))
                .ForMember(d => d.Value, opt => opt.MapFrom(s => s.AcValue))
                .ForMember(d => d.VarName, opt => opt.MapFrom(s => s.AcVarName))
                .ForMember(d => d.ClassificationMetaQId, opt => opt.MapFrom(s => s.AnClassificationMetaQid))
                .ForMember(d => d.InputName, opt => opt.Ignore())
                .ForMember(d => d.Display, opt => opt.Ignore());

            // The task list map, which TaskController and
            // TaskV2Controller project the task list with, under the names PaTask has; the key,
            // title, content and document key from the columns that carry them; the members no column
            // carries are ignored.
            // IsTaskCompleted is true for any positive AnTaskComplete, not just 1.
            CreateMap<TPaTask, PaTask>()
               .ForMember(d => d.IsTaskCompleted, opt => opt.MapFrom(s => s.AnTaskComplete > 0))
                 .ForMember(d => d.WorkInstId, opt => opt.MapFrom(s => s.AnWorkInstId))
                 .ForMember(d => d.InsertDate, opt => opt.MapFrom(s => s.AdTimeIns))
               .ForMember(d => d.SetOf, opt => opt.MapFrom(s => s.AcDocSetOf))
               .ForMember(d => d.Type, opt => opt.MapFrom(s => s.AcDocumentType))
                .ForMember(d => d.TypeOfDoc, opt => opt.MapFrom(s => s.AcDocTypeOfDoc))
                .ForMember(d => d.IsDoc, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDocIsDoc)))
                .ForMember(d => d.IsInternal, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDocIsInternal)))
                .ForMember(d => d.TaskOwner, opt => opt.MapFrom(s => s.AcOwnedBy))
                .ForMember(d => d.Subject, opt => opt.MapFrom(s => s.AcSubject))
                .ForMember(d => d.SubjectName, opt => opt.MapFrom(s => s.AcSubjectName))
                .ForMember(d => d.TaskType, opt => opt.MapFrom(x => x.AcTaskType))
                .ForMember(d => d.AssignedTo, opt => opt.MapFrom(x => x.AcAssignedTo))
                .ForMember(d => d.Priority, opt => opt.MapFrom(x => x.AnPriority))
                .ForMember(d => d.PriorityName, opt => opt.MapFrom(x => x.AcPriority))
                .ForMember(d => d.DateEnd, opt => opt.MapFrom(x => x.AdDateEnd))
                .ForMember(d => d.Icon, opt => opt.MapFrom(x => x.AcIcon))
                .ForMember(d => d.CalendarName, opt => opt.MapFrom(x => x.AcCalendarName))
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(d => d.Name, opt => opt.MapFrom(s => s.AcTaskTitle))
                .ForMember(d => d.TaskDescription, opt => opt.MapFrom(s => s.AcTaskContent))
                .ForMember(d => d.DocumentKey, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(d => d.DocumentKeyView, opt => opt.MapFrom(s => s.AcKeyView))
                .ForMember(d => d.DocumentQId, opt => opt.MapFrom(s => s.AnDocumentQId))
                .IgnoreAllNonExisting()
                    .ReverseMap();

            // The document map, which MoveController,
            // InventoryController, CashTransactionsController, WholesaleV2Controller and
            // PriceChangeV2Controller (a projection) call, under the names PaMove has: WorkId → Qid,
            // CreatorId → ClerkId, DateCreate → Date, DateContract → DateDue, DateApply →
            // InvoiceDate, DateCreateTo → AdvancePaymentDate, TypeName → DocType, DocumentType →
            // DocTypeDisplay; its DateExpire and Comment, which PaMove lacks, dropped. The other
            // members read the columns the VHeMove to PaMove map and the THeMove to PaMoveInvoice
            // and WholesaleGridData maps read for them; navigations to other contracts are left
            // unset.
            CreateMap<THeMove, PaMove>()
                .ForMember(d => d.Qid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(d => d.ClerkId, opt => opt.MapFrom(s => s.AnClerk))
                .ForMember(d => d.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(d => d.DateDue, opt => opt.MapFrom(s => s.AdDateDue))
                .ForMember(d => d.InvoiceDate, opt => opt.MapFrom(s => s.AdDateInv))
                .ForMember(d => d.AdvancePaymentDate, opt => opt.MapFrom(s => s.AdAdvancePayment))
               .ForMember(d => d.Department, opt => opt.MapFrom(s => s.AcDept))
               .ForMember(d => d.DocType, opt => opt.MapFrom(s => s.AcDocType))
               .ForMember(d => d.DocTypeDisplay, opt => opt.MapFrom(s => s.AcDocTypeNavigation == null ? null : s.AcDocTypeNavigation.AcDocTypeView + " - " + s.AcDocTypeNavigation.AcName + " (" + s.AcDocType + ")"))
               .ForMember(d => d.Reference, opt => opt.MapFrom(s => s.AcDoc1))
                .ForMember(d => d.IssuerId, opt => opt.MapFrom(s => s.AcIssuer))
                .ForMember(d => d.ReceiverId, opt => opt.MapFrom(s => s.AcReceiver))
                .ForMember(d => d.ThirdPartyId, opt => opt.MapFrom(s => s.AcPrsn3))
                .ForMember(d => d.DateVAT, opt => opt.MapFrom(s => s.AdDateVat))
                .ForMember(d => d.VAT, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(d => d.PriceWithVAT, opt => opt.MapFrom(s => s.AnForPay))
                .ForMember(d => d.Price, opt => opt.MapFrom(s => s.AnValue))
                .ForMember(d => d.CurrencyValue, opt => opt.MapFrom(s => s.AnCurrValue))
                .ForMember(d => d.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(d => d.FxRate, opt => opt.MapFrom(s => s.AnFxrate))
                .ForMember(d => d.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
                .ForMember(d => d.PaymentMethodId, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(d => d.Order, opt => opt.MapFrom(s => s.AcDoc1))
                .ForMember(d => d.OrderForm, opt => opt.MapFrom(s => s.AcDoc2))
                .ForMember(d => d.IssueDate, opt => opt.MapFrom(s => s.AdDateDoc1))
                .ForMember(d => d.OrderFormDate, opt => opt.MapFrom(s => s.AdDateDoc2))
                .ForMember(d => d.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(d => d.Status, opt => opt.MapFrom(s => s.AcVerifyStatus))
                .ForMember(d => d.StatusDisplay, opt => opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null))
                .ForMember(d => d.Protocol, opt => opt.MapFrom(s => s.AcProtocol))
                .ForMember(d => d.FiscalStatus, opt => opt.MapFrom(s => s.AcFiscStatus))
                .ForMember(d => d.FiscalDate, opt => opt.MapFrom(s => s.THeMoveFiscalisation != null ? s.THeMoveFiscalisation.AdFiscalDate : null))
                .ForMember(d => d.CanFiscalize, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
                .ForMember(d => d.FiscSalesBookDocNo, opt => opt.MapFrom(s => s.AcFiscSalesBookDocNo))
                .ForMember(d => d.FiscSalesBookSerNo, opt => opt.MapFrom(s => s.AcFiscSalesBookSerNo))
                .ForMember(d => d.FiscSalesBookSetNo, opt => opt.MapFrom(s => s.AcFiscSalesBookSetNo))
                .ForMember(d => d.RoundT, opt => opt.MapFrom(s => s.AnRoundItem))
                .ForMember(d => d.CorrType, opt => opt.MapFrom(s => s.AcCorrType))
                .ForMember(d => d.BuyerCostCenterId, opt => opt.MapFrom(s => s.AcBuyerCostCenterId))
                .ForMember(d => d.BuyerCostCenterIdDef, opt => opt.MapFrom(s => s.AnBuyerCostCenterIdDef))
                .ForMember(d => d.BuyerID, opt => opt.MapFrom(s => s.AcBuyerID))
                .ForMember(d => d.BuyerIdDef, opt => opt.MapFrom(s => s.AnBuyerIdDef))
                .ForMember(d => d.SpecPayment, opt => opt.MapFrom(s => s.AcSpecPayment))
                .IgnoreAllNonExisting()
                .ReverseMap();
        }
    }
}
