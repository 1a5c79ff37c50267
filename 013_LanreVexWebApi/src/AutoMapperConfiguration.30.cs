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
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        partial void Maps30()
        {

            CreateMap<TPaUser, PaUser>().ForMember(d => d.UserId, s => s.MapFrom(c => c.AnUserId))
                                        .ForMember(d => d.DisplayName, s => s.MapFrom(c => c.AcTitle))
                                        .ForMember(d => d.Username, s => s.MapFrom(c => c.AcUserId))
                                        .ForMember(d => d.Language, s => s.MapFrom(c => c.AcLangId))
                                        .ForMember(d => d.PaWeb, s => s.MapFrom(c => BooleanHelper.FlagToBoolean(c.AcWeb)))
                                        .ForMember(d => d.UserAnQId, s => s.Ignore())
                                        .ForMember(d => d.DomainName, s => s.Ignore())
                                        .ForMember(d => d.IsFirstUser, s => s.Ignore())
                                        .ForMember(d => d.IsAdmin, s => s.Ignore())
                                        .ForMember(d => d.FullName, s => s.Ignore());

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
            // A null TaxNumber is stored as an empty string rather than null, so the tax column
            // always gets a value. AcActive and AcPaWeb go through BooleanHelper, so their stored
            // form is whatever flag format that helper produces. Keep it in step with
            // FlagToBoolean, which reads them back.
            CreateMap<SELTATIXUserCreate, THeSetSubjContact>(MemberList.None)
                .ForMember(d => d.AcActive, s => s.MapFrom(c => BooleanHelper.BooleanToFlag(c.IsActive)))
                .ForMember(d => d.AcName, s => s.MapFrom(c => c.Name))
                .ForMember(d => d.AcSurname, s => s.MapFrom(c => c.Surname))
                .ForMember(d => d.AcMiddle, s => s.MapFrom(c => c.DisplayName))
                .ForMember(d => d.AcTaxIdentificationIdTr, s => s.MapFrom(c => c.TaxNumber ?? string.Empty))
                .ForMember(d => d.AcPaWeb, s => s.MapFrom(c => BooleanHelper.BooleanToFlag(c.PaWeb)))
                .ForMember(d => d.AcCode, s => s.MapFrom(c => c.UserName))
                .ForMember(d => d.AcSubject, s => s.MapFrom(c => c.Subject))
                .ForMember(d => d.AnQid, s => s.MapFrom(c => c.ContactQId))
                .ForMember(d => d.AcComment, s => s.MapFrom(c => c.Contact))
                .ForMember(d => d.AcUserLicence, s => s.MapFrom(c => c.UserLicence));
            // Reading back is not the mirror of the write map above. DisplayName comes from
            // AcAdditPersonMark here, but it is written into AcMiddle. A value saved and then read
            // back can therefore differ. Only these four members are set explicitly; any other
            // member is filled only where names match.
            CreateMap<THeSetSubjContact, SELTATIXUserCreate>(MemberList.None)
                .ForMember(d => d.IsActive, s => s.MapFrom(c => BooleanHelper.FlagToBoolean(c.AcActive)))
                .ForMember(d => d.Name, s => s.MapFrom(c => c.AcName))
                .ForMember(d => d.Surname, s => s.MapFrom(c => c.AcSurname))
                .ForMember(d => d.DisplayName, s => s.MapFrom(c => c.AcAdditPersonMark));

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

            // The map of AutoMapperConfiguration.cs.cs (a piece that stays out) that UserController,
            // InventoryController and MoveController call, its lines under the names PaSysUser has.
            // Name is null when the contact navigation was not loaded.
            CreateMap<VPaSysUsersSelect, PaSysUser>()
                .ForMember(d => d.Id, opt => opt.MapFrom(s => s.AnUserId))
                .ForMember(d => d.Code, opt => opt.MapFrom(s => s.AcUserId))
                .ForMember(d => d.Dept, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(d => d.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(d => d.Name, opt => opt.MapFrom(s => s.THeSetSubjContactNavigation == null ? null : s.THeSetSubjContactNavigation.AcSubject))
                .ForMember(d => d.SubjectId, opt => opt.Ignore());

            // The document metadata map of AutoMapperConfiguration.cs.cs (out), which TaskController,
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

            // The task list map of AutoMapperConfiguration.cs.cs (out), which TaskController and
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

            // The subject map of AutoMapperConfiguration.16.cs (out), which SubjectV2Controller's
            // GetById calls, under the names Subject has (as .17 reads the same columns); the post
            // labels (Address1Full, Address2Full) are dropped, as Subject has no member for them.
            // The key, name, address and the other members .17 fills come from the columns that
            // carry them; the members no column carries are ignored.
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

            // The order header map of AutoMapperConfiguration.8.cs (out), which OrderV2Controller's
            // list and GetById call, under the names PaOrder has (as .5 reads the same columns).
            // Items keeps only lines whose VAT code has all four flags AcIsVatcalc, AcIsVatcount,
            // AcVatcalcReceiver and AcActive equal to "T". Only the first refund row is used, its
            // date and time combined through ToDateWithTime. Lines whose member stands nowhere
            // (the deposit and tax roundings, the inserting worker, the totals and document ids
            // no column or member holds) are dropped; the roundings come from their columns.
            CreateMap<VHeOrder, PaOrder>()
                .ForMember(dst => dst.HRFiscalNumber, opt => opt.MapFrom(s => s.AcHRFiskalNumber))
                .ForMember(dst => dst.ZIK, opt => opt.MapFrom(s => s.AcZIK))
                .ForMember(dst => dst.JIR, opt => opt.MapFrom(s => s.AcJIR))
                .ForMember(dst => dst.FiscalDate, opt => opt.MapFrom(s => s.AdDateTimePrint))
                .ForMember(dst => dst.Items, opt => opt.MapFrom(s => s.THeOrderItem.Where(x => x.AcVatCodeNavigation.AcIsVatcalc == "T" && x.AcVatCodeNavigation.AcIsVatcount == "T" && x.AcVatCodeNavigation.AcVatcalcReceiver == "T" && x.AcVatCodeNavigation.AcActive == "T")))
                .ForMember(dst => dst.BuyerCostCenterId, opt => opt.MapFrom(s => s.AcBuyerCostCenterId))
                .ForMember(dst => dst.BuyerCostCenterIdDef, opt => opt.MapFrom(s => s.AnNoBuyerCostCenter))
                .ForMember(dst => dst.BuyerID, opt => opt.MapFrom(s => s.AcBuyerID))
                .ForMember(dst => dst.BuyerIdDef, opt => opt.MapFrom(s => s.AnNoBuyer))
                .ForMember(dst => dst.RefundRelatedDoc, opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? s.THeRefund.First().AcRelatedDoc : string.Empty))
                .ForMember(dst => dst.RefundRelatedDocDate, opt => opt.MapFrom(s => s.THeRefund != null && s.THeRefund.Count() > 0 ? DateTimeHelper.ToDateWithTime(s.THeRefund.First().AdDocDate, s.THeRefund.First().AdDocTime) : null))
                .ForMember(dst => dst.FiscalStatus, opt => opt.MapFrom(s => s.AcFiscStatus))
                .ForMember(dst => dst.CanFiscalize, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false))
                .ForMember(dst => dst.RoundValue, opt => opt.MapFrom(s => s.AnRoundValue))
                .ForMember(dst => dst.RoundValueOc, opt => opt.MapFrom(s => s.AnRoundValueOc))
                .ForMember(dst => dst.RoundPrice, opt => opt.MapFrom(s => s.AnRoundPrice))
                .ForMember(dest => dest.AcKey, opt => opt.MapFrom(s => s.AcKey))
                .ForMember(dest => dest.AcKeyDisplay, opt => opt.MapFrom(s => s.AcKeyView))
                .ForMember(dest => dest.ClerkId, opt => opt.MapFrom(s => s.AnClerk))
                .ForMember(dest => dest.NoteClerkId, opt => opt.MapFrom(s => s.AnNoteClerk))
                .ForMember(dest => dest.Clerk, opt => opt.MapFrom(s => s.AnClerkNavigation))
                .ForMember(dest => dest.ClerkName, opt => opt.MapFrom(s => s.AcClerkName))
                .ForMember(dest => dest.ConsigneeId, opt => opt.MapFrom(s => s.AcConsignee))
                .ForMember(dest => dest.ConsigneeName, opt => opt.MapFrom(s => s.AcConsigneeName2))
                .ForMember(dest => dest.Consignee, opt => opt.MapFrom(s => s.AcConsigneeNavigation))
                .ForMember(dest => dest.ReceiverId, opt => opt.MapFrom(s => s.AcReceiver))
                .ForMember(dest => dest.ReceiverName, opt => opt.MapFrom(s => s.AcReceiverName2))
                .ForMember(dest => dest.Receiver, opt => opt.MapFrom(s => s.AcReceiverNavigation))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.DeliveryDeadline, opt => opt.MapFrom(s => s.AdDeliveryDeadline))
                .ForMember(dest => dest.DateValid, opt => opt.MapFrom(s => s.AdDateValid))
                .ForMember(dest => dest.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.DocType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(dest => dest.DocTypeNavigation, opt => opt.MapFrom(s => s.AcDocTypeNavigation))
                .ForMember(dest => dest.PaymentMethodId, opt => opt.MapFrom(s => s.AcPayMethod))
                .ForMember(dest => dest.DaysForValid, opt => opt.MapFrom(s => s.AnDaysForValid))
                .ForMember(dest => dest.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(dest => dest.FXRate, opt => opt.MapFrom(s => s.AnFxRate))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.AnValue))
                .ForMember(dest => dest.DiscountPercent, opt => opt.MapFrom(s => s.AnCalcDiscPrc))
                .ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnDiscount))
                .ForMember(dest => dest.DaysForPayment, opt => opt.MapFrom(s => s.AnDaysForPayment))
                .ForMember(dest => dest.VAT, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(dest => dest.ForPay, opt => opt.MapFrom(s => s.AnForPay))
                .ForMember(dest => dest.CurrencyValue, opt => opt.MapFrom(s => s.AnCurrValue))
                .ForMember(dest => dest.WarehouseId, opt => opt.MapFrom(s => s.AcWarehouse))
                .ForMember(dest => dest.DeliveryType, opt => opt.MapFrom(s => s.AcDelivery))
                .ForMember(dest => dest.WayOfSale, opt => opt.MapFrom(s => s.AcWayOfSale))
                .ForMember(dest => dest.Note, opt => opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcNote)))
                .ForMember(dest => dest.Statement, opt => opt.MapFrom(s => s.AcStatement))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(dest => dest.StatusName, opt => opt.MapFrom(s => s.AcStatusNavigation != null ? s.AcStatusNavigation.AcName : string.Empty))
                .ForMember(dest => dest.Doc1, opt => opt.MapFrom(s => s.AcDoc1))
                .ForMember(dest => dest.Doc1Date, opt => opt.MapFrom(s => s.AdDateDoc1))
                .ForMember(dest => dest.Doc2, opt => opt.MapFrom(s => s.AcDoc2))
                .ForMember(dest => dest.Doc2Date, opt => opt.MapFrom(s => s.AdDateDoc2))
                .ForMember(x => x.RefNo4, opt => opt.MapFrom(s => s.AcRefNo4))
                .ForMember(x => x.DefaultNote, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDefNote : null))
                .ForMember(x => x.AutoInvoSerialNo, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcAutoInvoSerialNo == "T" : false))
                .ForMember(x => x.IsObligCostDrv, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcIsObligCostDrv == "T" : false))
                .ForMember(x => x.CalcSum, opt => opt.MapFrom(s => s.AnCalcSum))
                .ForMember(x => x.Taxes, opt => opt.MapFrom(s => s.THeOrderItem != null && s.THeOrderItem.FirstOrDefault() != null && s.THeOrderItem.FirstOrDefault().AcVatCodeNavigation != null ? s.THeOrderItem.GroupBy(o => o.AcVatCodeNavigation.AcVatcode).Select(t => new PaInvoiceTaxData
            {
                TaxCode = t.Key,
                TaxValue = t.FirstOrDefault() != null ? (decimal)t.First().AnVat : (decimal)0,
                TaxName = t.FirstOrDefault() != null ? t.First().AcVatCodeNavigation.AcName : string.Empty,
                BaseAmount = t.Sum(item => item.AnPvvatbase.HasValue? item.AnPvvatbase.Value : 0),
                TaxAmount = t.Sum(item => item.AnPvvat.HasValue ? item.AnPvvat.Value : 0),
                PayAmount = t.Sum(item => item.AnPvforPay.HasValue ? item.AnPvforPay.Value : 0)
            }) : null))
                .IgnoreAllNonExisting();

        }
    }
}
