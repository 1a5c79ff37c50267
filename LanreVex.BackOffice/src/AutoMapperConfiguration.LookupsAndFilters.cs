/*
 * Registers AutoMapper maps that turn lookup entities, API contracts and certificates into the
 * back office's filter, dropdown, select-list, grid and edit models. AConfig only adds maps to the
 * configuration expression it is given, so it must run while the mapper configuration is being
 * built, before any mapping happens. Several maps are same-type maps that copy an object while
 * filling its display fields, such as formatted dates, formatted keys and labels, from its other
 * fields. Date texts read Localizer.Loc formats each time a map runs, so they follow the current
 * localization.
 */
using System;
using System.Web.Mvc;
using AutoMapper;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice
{
    public static partial class AutoMapperConfiguration
    {

        /// <summary>
        /// Each ForMember overrides one destination member, and every other member is filled by
        /// AutoMapper's match on equal names. The two Classification types share a name, so their
        /// maps spell out both namespaces, because both namespaces are imported.
        /// </summary>
        public static void AConfig(IMapperConfigurationExpression cfg)
        {
            #region  PaSubjectNace

            // The filter model's Name comes from AcName, and the remaining members are matched by
            // name.
            cfg.CreateMap<PaSubjectNace, SubjectNaceFilterModel>()
                .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => x.AcName));

            // The dropdown Name is filled by the same AcName rule as the filter model.
            cfg.CreateMap<PaSubjectNace, DropdownModel>()
                .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => x.AcName));
            #endregion

            #region Post
            // FullName holds the post code itself, not a combined name.
            cfg.CreateMap<PaPost, PostFilterModel>()
                .ForMember(dest => dest.FullName, opt =>
                    opt.MapFrom(x => x.Post));

            // The list text is the code, with " - name" added only when Name has text, e.g. Post
            // "1000" and Name "Centre" give "1000 - Centre", while an empty or null Name gives
            // just "1000".
            cfg.CreateMap<PaPost, SelectListItem>()
                .ForMember(dest => dest.Text, opt =>
                    opt.MapFrom(x => x.Post + (string.IsNullOrEmpty(x.Name) ? string.Empty : " - " + x.Name)));

            // The post lookups send the code as the value.
            cfg.CreateMap<PaPost, PostCreateViewModel>()
                .ForMember(dest => dest.Id, opt =>
                    opt.MapFrom(x => x.Post));
            #endregion

            #region PaDeliveryType
            // A copy of a delivery type gets the delivery code in AcName, replacing the name it
            // had.
            cfg.CreateMap<PaDeliveryType, PaDeliveryType>()
                .ForMember(dest => dest.AcName, opt =>
                    opt.MapFrom(x => x.AcDelivery));
            // The text is always "code - name", with no check for an empty name, so an empty
            // AcName leaves a trailing "code - ".
            cfg.CreateMap<PaDeliveryType, SelectListItem>()
                .ForMember(dest => dest.Text, opt =>
                    opt.MapFrom(x => x.AcDelivery + " - " + x.AcName));
            #endregion

            #region Classification
            // The web contract's AnQid becomes Id and its AcType becomes Key.
            cfg.CreateMap<WebApi.Contracts.Classification, Contracts.DataContracts.Classification>()
                .ForMember(dest => dest.Id, opt =>
                    opt.MapFrom(x => x.AnQid))
                .ForMember(dest => dest.Key, opt =>
                    opt.MapFrom(x => x.AcType));

            // The list text joins type and type description as "type - description".
            cfg.CreateMap<WebApi.Contracts.Classification, SelectListItem>()
                .ForMember(dest => dest.Text, opt =>
                    opt.MapFrom(x => x.AcType + " - " + x.AcTypeDesc));
            // The name is the description cut to at most 50 characters, e.g. an 80-character
            // description keeps its first 50 and a 20-character one stays whole. Math.Min keeps
            // Substring inside the string's length, and a null or empty description falls back to
            // AcType.
            cfg.CreateMap<WebApi.Contracts.Classification, ClassificationItem>()
               .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => !string.IsNullOrEmpty(x.AcDescription) ? x.AcDescription.Substring(0, Math.Min(x.AcDescription.Length, 50)) : x.AcType));
            // Uses the same 50-character description rule as ClassificationItem, and also takes
            // AnQid as Id.
            cfg.CreateMap<WebApi.Contracts.Classification, DropdownModel>()
                .ForMember(dest => dest.Id, opt =>
                    opt.MapFrom(x => x.AnQid))
                .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => !string.IsNullOrEmpty(x.AcDescription) ? x.AcDescription.Substring(0, Math.Min(x.AcDescription.Length, 50)) : x.AcType));

            // As the classification lookup items are built: the Qid, and "description | type".
            cfg.CreateMap<ClassificationLookupItemsResult, DropdownModel>()
                .ForMember(dest => dest.Id, opt =>
                    opt.MapFrom(x => x.Qid))
                .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => x.TypeDesc + " | " + x.Type));
            #endregion
            
            #region PaEmployee
            // FullName is taken from Worker.
            cfg.CreateMap<PaEmployee, EmployeeFilterModel>()
                .ForMember(dest => dest.FullName, opt =>
                    opt.MapFrom(x => x.Worker));

            cfg.CreateMap<PaEmployee, PaEmployee>()
                .ForMember(dest => dest.FullName, opt =>
                    opt.MapFrom(x => x.FullName));
            #endregion

            #region FixedAsset
            // InventNum is mapped explicitly even though the names match.
            cfg.CreateMap<FixedAsset, AssetFilterModel>()
                .ForMember(dest => dest.InventNum, opt =>
                    opt.MapFrom(x => x.InventNum));

            // The text is "InventNum-Name" with the name trimmed, e.g. "A12" and " Desk " give
            // "A12-Desk".
            cfg.CreateMap<FixedAsset, SelectListItem>()
                .ForMember(dest => dest.Text, opt =>
                    opt.MapFrom(x => string.Format("{0}-{1}", x.InventNum, x.Name.Trim())));
            #endregion

            #region PaSetResurs
            // An entry with a null or empty AcKey is shown with the localized "All" text instead
            // of its own Name.
            cfg.CreateMap<PaSetResurs, SubjectFilterModel>()
                .ForMember(dest => dest.Key, opt =>
                    opt.MapFrom(x => x.AcKey))
                .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => string.IsNullOrEmpty(x.AcKey) ? Localizer.Loc.All : x.Name));
            #endregion

            #region FixedAssetStatusType
            // Key comes from SetOf and IsActive from Active. Name is "SetOf - Name", e.g. "2 -
            // Sold", or just Name when SetOf is empty.
            cfg.CreateMap<FixedAssetStatusType, StatusType>()
                 .ForMember(dest => dest.Key, opt =>
                    opt.MapFrom(x => x.SetOf))
                .ForMember(dest => dest.IsActive, opt =>
                    opt.MapFrom(x => x.Active))
                .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => string.IsNullOrEmpty(x.SetOf) ? x.Name : x.SetOf + " - " + x.Name));
            #endregion

            #region Storage
            // The storage's AnQid becomes Key.
            cfg.CreateMap<Storage, StorageFilterModel>()
               .ForMember(dest => dest.Key, opt =>
                    opt.MapFrom(x => x.AnQid));

            // Storage list items show Description as their text.
            cfg.CreateMap<Storage, SelectListItem>()
              .ForMember(dest => dest.Text, opt =>
                    opt.MapFrom(x => x.Description));
            #endregion

            #region Certificate
            // CertBinary holds the certificate's raw encoded bytes.
            cfg.CreateMap<System.Security.Cryptography.X509Certificates.X509Certificate2, CertificateFilterModel>()
               .ForMember(dest => dest.CertBinary, opt =>
                    opt.MapFrom(x => x.RawData));
            // ValidDue takes the certificate's NotAfter expiry, and the serial number and issuer
            // are copied as strings.
            cfg.CreateMap<System.Security.Cryptography.X509Certificates.X509Certificate2, CertificateCreateModel>()
               .ForMember(dest => dest.ValidDue, opt =>
                    opt.MapFrom(x => x.NotAfter))
               .ForMember(dest => dest.SerialNumber, opt =>
                    opt.MapFrom(x => x.SerialNumber))
               .ForMember(dest => dest.Issuer, opt =>
                    opt.MapFrom(x => x.Issuer))
               .ForMember(dest => dest.PrivateKey, opt =>
                    opt.MapFrom(x => x.PrivateKey.ToString()));
            #endregion

            #region PaFiscalWorkPlace
            // The copy's Name is replaced with the AcWorkPlace value.
            cfg.CreateMap<PaFiscalWorkPlace, PaFiscalWorkPlace>()
               .ForMember(dest => dest.Name, opt =>
                    opt.MapFrom(x => x.AcWorkPlace));

            // StreetName puts no space before the house number addition, e.g. "Main", "12", "a"
            // give "Main 12a". PostName is "City Post". string.Format turns a null Municip into an
            // empty string. MobileTypeName is set only for mobile workplaces and is otherwise
            // empty.
            cfg.CreateMap<PaFiscalWorkPlace, FiscalWorkplaceFilterModel>()
               .ForMember(dest => dest.StreetName, opt =>
                    opt.MapFrom(x => string.Format("{0} {1}{2}", x.Street, x.HouseNumber, x.HouseNumberAdditional)))
               .ForMember(dest => dest.PostName, opt =>
                    opt.MapFrom(x => string.Format("{0} {1}", x.City, x.Post)))
               .ForMember(dest => dest.MunicipName, opt =>
                    opt.MapFrom(x => string.Format("{0}", x.Municip)))
               .ForMember(dest => dest.MobileTypeName, opt =>
                    opt.MapFrom(x => x.IsMobile ? x.MobileType : string.Empty));

            // The show model's Label is the AcWorkPlace value.
            cfg.CreateMap<PaFiscalWorkPlace, FiscalWorkplaceShowModel>()
               .ForMember(dest => dest.Label, opt =>
                    opt.MapFrom(x => x.AcWorkPlace));

            // A workplace that is not mobile gets an empty MobileType. Municip receives MunicipId,
            // the id, not a display name.
            cfg.CreateMap<PaFiscalWorkPlace, FiscalWorkplaceEditModel>()
               .ForMember(dest => dest.MobileType, opt =>
                    opt.MapFrom(s => s.IsMobile ? s.MobileType : string.Empty))
               .ForMember(dest => dest.Municip, opt =>
                    opt.MapFrom(s => s.MunicipId))
               .ForMember(dest => dest.IsRegistered, opt =>
                    opt.MapFrom(x => x.IsRegistered));
            #endregion

            #region CompanyUnitCreateData
            // When IsMobile is false, MobileType is set to MovableType instead of being cleared,
            // which is unlike the edit model's rule.
            cfg.CreateMap<CompanyUnitCreateData, CompanyUnit>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.Id))
                .ForMember(dest => dest.MobileType, opt =>
                    opt.MapFrom(s => s.IsMobile ? s.MobileType : Enums.FiscalWorkplaceMobileType.MovableType));
            #endregion

            #region PaDepartment
            // Department shows AcSubject.
            cfg.CreateMap<PaDepartment, DepartmentFilterModel>()
                .ForMember(dest => dest.Department, opt => opt.MapFrom(x => x.AcSubject));

            // The copy's Name is replaced with the AcSubject code.
            cfg.CreateMap<PaDepartment, PaDepartment>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(x => x.AcSubject));

            // The department lookups send the subject code as the value.
            cfg.CreateMap<PaDepartment, DropdownModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.AcSubject));
            #endregion

            #region PaCountry
            // The prefix list shows the ISO code and sends it as the value.
            cfg.CreateMap<PaCountry, DropdownModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.ISOCode))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(x => x.ISOCode));
            #endregion

            #region PaCurrency
            // The dropdown value is the currency code.
            cfg.CreateMap<PaCurrency, DropdownModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.Currency));
            #endregion

            #region PaCostDrv
            // The dropdown value is the CostDrv code.
            cfg.CreateMap<PaCostDrv, DropdownModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.CostDrv));

            // The typeahead item carries the same CostDrv code as its Id.
            cfg.CreateMap<PaCostDrv, Models.Typeahead.CostDrvTypeaheadViewModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.CostDrv));
            #endregion

            #region PaPaymentMethod
            // The dropdown value is the PaymentMethod code.
            cfg.CreateMap<PaPaymentMethod, DropdownModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.PaymentMethod));
            #endregion

            #region PaOperators
            // The user's FullName is taken from Name, and Id is copied across.
            cfg.CreateMap<PaSysUser, Contracts.DataContracts.User>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.Id))
                .ForMember(dest => dest.FullName, opt => opt.MapFrom(x => x.Name));

            // The list text is "Code - Name".
            cfg.CreateMap<PaSysUser, SelectListItem>()
                .ForMember(dest => dest.Text, opt => opt.MapFrom(x => x.Code + " - " + x.Name));
            #endregion

            #region Journal
            // Filter values go to the journal request by matching names, with PaymentTypeId set
            // explicitly.
            cfg.CreateMap<JournalFilterModel, JournalRequest>()
                .ForMember(dest => dest.PaymentTypeId, opt => opt.MapFrom(x => x.PaymentTypeId));
            #endregion

            #region PosMoveReceiptListResponse

            // The copy's ChangeTime is Date written in the localized date format.
            cfg.CreateMap<PosMoveReceiptListResponse, PosMoveReceiptListResponse>()
             .ForMember(dest => dest.ChangeTime,
               opt => opt.MapFrom(x => x.Date.ToString(Localizer.Loc.DateFormat)));

            #endregion

            #region PosDevice

            // DeviceType is filled from DeviceId. LastChangeDate uses the localized date format,
            // and LastSyncDate stays empty when the device has no LastSync value.
            cfg.CreateMap<PosDevice, PosDevice>()
             .ForMember(dest => dest.DeviceType,
              opt => opt.MapFrom(x => x.DeviceId))
            .ForMember(dest => dest.LastChangeDate,
              opt => opt.MapFrom(x => x.LastChangeTime.ToString(Localizer.Loc.DateFormat)))
            .ForMember(dest => dest.LastSyncDate,
              opt => opt.MapFrom(x => x.LastSync.HasValue ? x.LastSync.Value.ToString(Localizer.Loc.DateFormat) : string.Empty));

            #endregion

            #region SELTATIXSetting

            // A device setting row keeps its raw key as DisplayName until the grid translates it.
            cfg.CreateMap<SELTATIXSetting, DeviceSettingsGridItemData>()
             .ForMember(dest => dest.DisplayName,
              opt => opt.MapFrom(x => x.Name))
             .ForMember(dest => dest.Value,
              opt => opt.MapFrom(x => x.TextValue));

            #endregion

            #region BillsChronologicallyByCopies

            // AcKey passes through InvoiceHelper.FormatAcKey. BillDate uses the date-only format,
            // while CopyDateString uses the date-time format and is empty when there is no copy
            // date.
            cfg.CreateMap<PaBillsChronologicallyByCopies, PaBillsChronologicallyByCopies>()
                .ForMember(dest => dest.AcKey, opt =>
               opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
            .ForMember(dest => dest.BillDate, opt =>
              opt.MapFrom(x => x.Date.ToString(Localizer.Loc.DateFormat)))
            .ForMember(dest => dest.CopyDateString, opt =>
              opt.MapFrom(x => x.CopyDate.HasValue ? x.CopyDate.Value.ToString(Localizer.Loc.DateTimeFormat) : string.Empty));


            #endregion

            #region PaUnconfirmedBills

            // AcKey is formatted for display, and BillDate shows FiscalDate with date and time, or
            // is empty when FiscalDate is null.
            cfg.CreateMap<PaUnconfirmedBills, PaUnconfirmedBills>()
               .ForMember(dest => dest.AcKey, opt =>
                  opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
                .ForMember(dest => dest.BillDate, opt =>
                  opt.MapFrom(x => x.FiscalDate.HasValue ? x.FiscalDate.Value.ToString(Localizer.Loc.DateTimeFormat) : String.Empty));


            #endregion

            #region FiscUnfiscalizedInvoices

            // The copy moves values into its display members: Error into Note, Value into
            // TurnOver, ForPay into BillValue and FiscalNumber into FiskUniqueNumber, with AcKey
            // formatted as for the other bill lists.
            cfg.CreateMap<FiscUnfiscalizedInvoice, FiscUnfiscalizedInvoice>()
                .ForMember(dest => dest.AcKey, opt =>
               opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
              .ForMember(dest => dest.Note, opt =>
               opt.MapFrom(x => x.Error))
              .ForMember(dest => dest.TurnOver, opt =>
               opt.MapFrom(x => x.Value))
              .ForMember(dest => dest.BillValue, opt =>
               opt.MapFrom(x => x.ForPay))
              .ForMember(dest => dest.FiskUniqueNumber, opt =>
               opt.MapFrom(x => x.FiscalNumber));
            #endregion
        }
    }
}
