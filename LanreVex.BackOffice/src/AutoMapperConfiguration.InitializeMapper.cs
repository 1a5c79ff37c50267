/*
 * Builds the application's AutoMapper configuration through the static Mapper API and returns the
 * mapper it produces. The configuration lambda first passes the same configuration expression to
 * four helper methods, then adds maps for subjects, files, users, stock and storage journal rows,
 * grid filters, lookup items, sales journal rows and price changes. Several maps format values
 * while mapping, using the current localization's date format, translations or country code, so
 * their output can differ from one call to the next. Code that reads Mapper.Instance needs
 * InitializeMapper to have run first.
 */
using System;
using System.Linq;
using System.Security.AccessControl;
using System.Web;
using AutoMapper;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using PaSubject = LanreVex.WebApi.Contracts.PaSubject;
using LanreVex_Data.Localizations;
using LanreVex.WebClient;

namespace LanreVex.BackOffice
{
    public static partial class AutoMapperConfiguration
    {
        /// <summary>
        /// Returns Mapper.Instance, so callers of the returned IMapper and callers of the static
        /// Mapper share the one configuration built here.
        /// </summary>
        public static IMapper InitializeMapper()  
        {
            Mapper.Initialize(cfg =>
            {
                // Pairs without a CreateMap get an inline map at their first call, which maps the members that match by name.
                cfg.ValidateInlineMaps = false;
                // These helpers get the same cfg, so any maps they register belong to the same
                // configuration as the maps declared below.
                Init(cfg);
                Configure(cfg);
                AConfig(cfg);
                MappingsPerform(cfg);

                // LookupExpr keeps at most 20 characters of the name, and Math.Min stops Substring
                // from throwing on shorter names. For example, Id 7 with Name "Northwind Trading
                // Company" gives "7 - Northwind Trading Co".
                cfg.CreateMap<PaSubject, SubjectViewModel>()
                    .ForMember(dest => dest.LookupExpr, opt =>
                        opt.MapFrom(x => x.Id + " - " + x.Name.Substring(0, Math.Min(x.Name.Length, 20))));

                // Only ObjectName is set explicitly, from the formatted DocumentAcKey. Every other
                // member is matched by name.
                cfg.CreateMap<PaFile, FileViewModel>()
                .ForMember(dest => dest.ObjectName, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.DocumentAcKey)));

                // Name joins prefix, name and surname with single spaces after trimming trailing
                // whitespace. A null part becomes an empty string but still takes its slot, so a
                // null prefix with "Ann" and "Lee" gives " Ann Lee". AccessRights is the
                // translated granules joined with ", ".
                cfg.CreateMap<SELTATIXUser, SELTATIXUserViewModel>()
                    .ForMember(dest => dest.Name, opt => opt.MapFrom(s => String.Join(" ",
                        (s.Prefix ?? string.Empty).TrimEnd(new char[0]),
                        (s.Name ?? string.Empty).TrimEnd(new char[0]),
                        (s.Surname ?? string.Empty).TrimEnd(new char[0]))))
                    .ForMember(dest => dest.Bulstat, opt => opt.MapFrom(s => s.TaxNo))
                    .ForMember(dest => dest.Username, opt => opt.MapFrom(s => s.Username.Trim()))
                    .ForMember(dest => dest.Enabled, opt => opt.MapFrom(s => s.Active))
                    .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.Id))
                    .ForMember(dest => dest.AccessRights, opt => opt.MapFrom(s => string.Join(", ", s.Granules.Select(x => Localizer.Loc.GetTranslation(x.Granule)))))
                     ;

                // Enabled comes from PaWeb here. In the user list map above it comes from Active.
                cfg.CreateMap<SELTATIXUserCreate, CreateUserViewModel>()
                    .ForMember(dest => dest.Username, opt => opt.MapFrom(s => s.UserName.Trim()))
                    .ForMember(dest => dest.Enabled, opt => opt.MapFrom(s => s.PaWeb))
                    .ForMember(dest => dest.AccessRights, opt => opt.MapFrom(s => string.Join(", ", s.Granules.Select(x => Localizer.Loc.GetTranslation(x.Granule)))))
                    .ForMember(dest => dest.ContactQId, opt => opt.MapFrom(s => s.ContactQId))
                    .ForMember(dest => dest.Contact, opt => opt.MapFrom(s => s.Contact))
                    .ForMember(dest => dest.UserLicence, opt => opt.MapFrom(s => s.UserLicence))
                    .ForMember(dest => dest.CanConnectToExistingSqlLogin, opt => opt.MapFrom(s => s.CanConnectToExistingSqlLogin));

                // Maps the edit form back to the create-or-update contract. Prefix is ignored, so
                // it keeps whatever value the destination already has.
                cfg.CreateMap<CreateUserViewModel, SELTATIXUserCreateOrUpdate>()
                    .ForMember(dest => dest.PaWeb, opt => opt.MapFrom(s => s.EncryptPasswordPaWeb))
                    .ForMember(dest => dest.UserRights, opt =>
                    {
                        // Only checked rights are sent. Rights with ids 3 (checked), 5 (unchecked)
                        // and 8 (checked) give the array [3, 8].
                        opt.MapFrom(s => s.UserRights.Where(r => r.Checked).Select(r => r.Id).ToArray());
                        // With AllowNull a null result is left as null, not replaced by
                        // AutoMapper's default empty array.
                        opt.AllowNull();
                    })
                    .ForMember(dest => dest.Prefix, opt => opt.Ignore())
                    .ForMember(dest => dest.ContactQId, opt => opt.MapFrom(s => s.ContactQId))
                    .ForMember(dest => dest.Contact, opt => opt.MapFrom(s => s.Contact))
                    .ForMember(dest => dest.UserLicence, opt => opt.MapFrom(s => s.UserLicence))
                    .ForMember(dest => dest.CanConnectToExistingSqlLogin, opt => opt.MapFrom(s => s.CanConnectToExistingSqlLogin));

                // Every member is listed explicitly, with names identical on both sides.
                cfg.CreateMap<PaMovePrtActStockPrt, PaMovePageActStockPrt>()
                    .ForMember(dest => dest.AcIdent, opt => opt.MapFrom(x => x.AcIdent))
                    .ForMember(dest => dest.AcCurrency, opt => opt.MapFrom(x => x.AcCurrency))
                    .ForMember(dest => dest.AnStockQty, opt => opt.MapFrom(x => x.AnStockQty))
                    .ForMember(dest => dest.AnRetailPrice, opt => opt.MapFrom(x => x.AnRetailPrice))
                    .ForMember(dest => dest.AnSalePrice, opt => opt.MapFrom(x => x.AnSalePrice))
                    .ForMember(dest => dest.AnLastPrice, opt => opt.MapFrom(x => x.AnLastPrice))
                    .ForMember(dest => dest.IdentUnit, opt => opt.MapFrom(x => x.IdentUnit))
                    .ForMember(dest => dest.IdentName, opt => opt.MapFrom(x => x.IdentName))
                    .ForMember(dest => dest.AnValue, opt => opt.MapFrom(x => x.AnValue))
                    .ForMember(dest => dest.AcWarehouse, opt => opt.MapFrom(x => x.AcWarehouse))
                    .ForMember(dest => dest.AnWSPrice, opt => opt.MapFrom(x => x.AnWSPrice))
                    .ForMember(dest => dest.AnWSPrice2, opt => opt.MapFrom(x => x.AnWSPrice2));

                // AdDate becomes a string in the current localization's date format, so a change
                // of localization changes the output of later calls.
                cfg.CreateMap<PaMoveStorJournalPrt, PaMoveStorJournalPage>()
                    .ForMember(dest => dest.AcIdent, opt => opt.MapFrom(x => x.AcIdent))
                    .ForMember(dest => dest.AcStockEndValue, opt => opt.MapFrom(x => x.AcStockEndValue))
                    .ForMember(dest => dest.AnPrice, opt => opt.MapFrom(x => x.AnPrice))
                    .ForMember(dest => dest.AcUM, opt => opt.MapFrom(x => x.AcUM))
                    .ForMember(dest => dest.AcIdentName, opt => opt.MapFrom(x => x.AcIdentName))
                    .ForMember(dest => dest.AcSubject, opt => opt.MapFrom(x => x.AcSubject))
                    .ForMember(dest => dest.AcSubjectId, opt => opt.MapFrom(x => x.AcSubjectId))
                    .ForMember(dest => dest.AcWarehouse, opt => opt.MapFrom(x => x.AcWarehouse))
                    .ForMember(dest => dest.AdDate, opt => opt.MapFrom(x => x.AdDate.ToString(Localizer.Loc.DateFormat)))
                    .ForMember(dest => dest.AcStockValue, opt => opt.MapFrom(x => x.AcStockValue))
                    .ForMember(dest => dest.AnValue, opt => opt.MapFrom(x => x.AnValue));

                // Status 'inactive only' becomes "Z" and 'active only' becomes "F". Any other
                // status gives null, so the filter parameter is left unset.
                cfg.CreateMap<CompanyUnitsFilterModel, CompanyUnitFilterParams>()
                    .ForMember(dest => dest.PinVatActive,
                        opt => opt.MapFrom(x =>
                            x.Status == ActiveStatusHelper.InactiveOnly.Id ? "Z"
                                : x.Status == ActiveStatusHelper.ActiveOnly.Id ? "F" : null));

                // This filter uses "F" for inactive and "T" for active, which is a different code
                // pair from the company unit filter above. Any other status again gives null.
                cfg.CreateMap<UsersGridFilterModel, UsersFilterParams>()
                    .ForMember(dest => dest.StatusActive, opt => opt.MapFrom(x =>
                        x.Status == ActiveStatusHelper.InactiveOnly.Id ? "F"
                            : x.Status == ActiveStatusHelper.ActiveOnly.Id ? "T" : null));


                // CurrentUser's localization is read each time a subject is mapped. BG takes Pin
                // and PinPrefix, and every other localization takes VAT and VATPrefix.
                cfg.CreateMap<PaSubject, CompanyUnit>()
                    .ForMember(x => x.TaxRegNo,
                        opt => opt.MapFrom(x => CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.BG ? x.Pin : x.VAT))
                    .ForMember(x => x.TaxRegNoPrefix,
                        opt => opt.MapFrom(x =>
                            CurrentUser.Localization == SELTATIX.Contracts.Enums.Localization.Code.BG ? x.PinPrefix : x.VATPrefix));
                                // A plain string is turned into a CompanyUnit only by this
                                // converter, with no member-by-member mapping.
                                cfg.CreateMap<String, CompanyUnit>()
                    .ConvertUsing(new CreateCompanyUnitConvertFromString());
                // The lookup item's Name is the worker name.
                cfg.CreateMap<EmpLookupItemsResult, EmpLookupItem>()
                    .ForMember(d => d.Name, opt => opt.MapFrom(x => x.AcWorker));

                // A missing SetItemType or Name becomes an empty string instead of null. Discount
                // dates use the fixed yyyy-MM-dd pattern, not the localized date format, and a
                // missing date gives an empty string.
                cfg.CreateMap<PaSetItem, PaLookupItem>()
                    .ForMember(dest => dest.ObjectType, opt => opt.MapFrom(x => x.SetItemType != null ? x.SetItemType.Type : string.Empty))
                    .ForMember(dest => dest.ObjectName, opt => opt.MapFrom(x => x.Name ?? string.Empty))
                    .ForMember(dest => dest.DiscountBegin, opt => opt.MapFrom(x => x.DiscountBegin.HasValue ? x.DiscountBegin.Value.ToString("yyyy-MM-dd") : string.Empty))
                    .ForMember(dest => dest.DiscountEnd, opt => opt.MapFrom(x => x.DiscountEnd.HasValue ? x.DiscountEnd.Value.ToString("yyyy-MM-dd") : string.Empty));

                // A product's Id is its ident, as the product lookup builds it.
                cfg.CreateMap<PaSetItem, SetItemEditViewModel>()
                    .ForMember(dest => dest.Id, opt => opt.MapFrom(x => x.Ident));

                // Date uses the localized format, and a null date gives an empty string. Receiver
                // is filled with the receiver's id. Clerk becomes the clerk's name, or an empty
                // string when there is no clerk.
                cfg.CreateMap<PaMove, SalesJournalRow>()
                    .ForMember(dest => dest.AcKey, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
                    .ForMember(dest => dest.Date, opt => opt.MapFrom(x => x.Date.HasValue ? x.Date.Value.ToString(Localizer.Loc.DateFormat) : string.Empty))
                    .ForMember(dest => dest.Receiver, opt => opt.MapFrom(x => x.ReceiverId))
                    .ForMember(dest => dest.AcKey, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)))
                    .ForMember(dest => dest.Order, opt => opt.MapFrom(x => x.Order))
                    .ForMember(dest => dest.OrderDate, opt => opt.MapFrom(x => x.OrderDate))
                    .ForMember(dest => dest.OrderForm, opt => opt.MapFrom(x => x.OrderForm))
                    .ForMember(dest => dest.OrderFormDate, opt => opt.MapFrom(x => x.OrderFormDate))
                    .ForMember(dest => dest.PriceVat, opt => opt.MapFrom(x => x.PriceWithVAT))
                    .ForMember(dest => dest.Price, opt => opt.MapFrom(x => x.Price))
                    .ForMember(dest => dest.Clerk, opt => opt.MapFrom(x => x.Clerk != null ? x.Clerk.Name : string.Empty));

                // The same create view model feeds both the init contract here and the update
                // contract below. In both maps Items and Doc1 are copied through whatever maps
                // exist for their own types.
                cfg.CreateMap<PriceChangeCreateViewModel, PriceChangeInit>()
                    
                    .ForMember(dest => dest.Items, opt => opt.MapFrom(x => x.Items))
                    .ForMember(dest => dest.Doc1, opt => opt.MapFrom(x => x.Doc1));

                cfg.CreateMap<PriceChangeCreateViewModel, PriceChangeUpdate>()
                    .ForMember(dest => dest.Items, opt => opt.MapFrom(x => x.Items))
                    .ForMember(dest => dest.Doc1, opt => opt.MapFrom(x => x.Doc1));

            });
            // Reads the mapper built by the Initialize call above.
            var mapper = Mapper.Instance;

            return mapper;
        }
    }
}
