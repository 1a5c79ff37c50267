/*
 * Registers, in the constructor of an AutoMapper profile, the maps from data-layer entity and view
 * types to the API's contract types for POS devices, POS settings, receipts, users, countries,
 * currencies and move items. Each map names its source column member by member, and some convert
 * "Y"/"N" flags with BooleanHelper.FlagToBoolean. Where a navigation property is null, several
 * maps put an empty string or zero in its place. Maps ending in ReverseMap also let AutoMapper map
 * the contract type back to the entity. The move-item map reads a localization code from the
 * mapping context's Items, so a call that maps a THeMoveItem must pass that item in its mapping
 * options.
 */
using System.Linq.Expressions;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Konfiguracija za automapper 
    /// </summary>
    public class AutoMapperPOSConfiguration : Profile
    {
        /// <summary>
        /// Kreiranje automapper konfiguracije 
        /// </summary>
        public AutoMapperPOSConfiguration()
        {
            // Maps a POS device entity to the PosDevice contract. CompanyUnitId is the work place
            // of the device's document-type record, or an empty string when the device has none.
            // DeviceType is the code of the related device-type record, and LastChangeTime comes
            // from VersionUts. Unlike the PaRefPosDevice map below, IsActivated and IsEnabled are
            // copied as they are, with no flag-to-boolean conversion. ReverseMap builds the
            // PosDevice-to-entity direction from these settings. A member set by a conditional
            // expression, such as CompanyUnitId, has no single source member to write back to.
            CreateMap<TRwRefPosDevice, PosDevice>()
                .ForMember(v => v.DeviceId, opt => opt.MapFrom(s => s.DeviceId))
                .ForMember(v => v.CompanyUnitId, opt => opt.MapFrom(s => s.TPaSetDocType != null ? s.TPaSetDocType.AcWorkPlace : string.Empty))
                .ForMember(v => v.Description, opt => opt.MapFrom(s => s.Description))
                .ForMember(v => v.DeviceNumber, opt => opt.MapFrom(s => s.DeviceNumber))
                .ForMember(v => v.IsActivated, opt => opt.MapFrom(s => s.IsActivated))
                .ForMember(v => v.IsEnabled, opt => opt.MapFrom(s => s.IsEnabled))
                .ForMember(v => v.IsFiscalCertDownloaded, opt => opt.MapFrom(s => s.IsFiskalCertDownloaded))
                .ForMember(v => v.DevicePassword, opt => opt.MapFrom(s => s.Password))
                .ForMember(v => v.IsMasterDevice, opt => opt.MapFrom(s => s.IsMasterDevice))
                .ForMember(v => v.LastChangeTime, opt => opt.MapFrom(s => s.VersionUts))
                .ForMember(v => v.DeviceType, opt => opt.MapFrom(s => s.TRwRefPosDeviceType.DeviceTypeCode))
                .ForMember(v => v.DocType, opt => opt.MapFrom(s => s.AcDocType))
                .IgnoreAllNonExisting()
                .ReverseMap();

            // The device lists of RefPosDeviceController: the key, and the enabled and activated
            // flags ("Y"/"N") as booleans. No column holds a site.
            CreateMap<TRwRefPosDevice, PaRefPosDevice>()
                .ForMember(v => v.Id, opt => opt.MapFrom(s => s.DeviceId))
                .ForMember(v => v.Enabled, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.IsEnabled)))
                .ForMember(v => v.Activated, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.IsActivated)))
                .IgnoreAllNonExisting();

            // A POS setting of a document type, projected and then looked up by DocType and Setting.
            CreateMap<THePosSetting, PosSetting>()
                .ForMember(v => v.DocType, opt => opt.MapFrom(s => s.AcDocType))
                .ForMember(v => v.SettingGroup, opt => opt.MapFrom(s => s.AcSettingGroup))
                .ForMember(v => v.Setting, opt => opt.MapFrom(s => s.AcSetting))
                .ForMember(v => v.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(v => v.Value, opt => opt.MapFrom(s => s.AcValue));

            // The POS receipt list: Amount is the amount for payment, as the list's SumAmount;
            // ChangeTime is the back office's formatting of Date, and no column holds the user.
            CreateMap<VHePosmoveReceipt, PosMoveReceiptListResponse>()
                .ForMember(v => v.Amount, opt => opt.MapFrom(s => s.AnForPay))
                .ForMember(v => v.Receiver, opt => opt.MapFrom(s => s.AcReceiver))
                .ForMember(v => v.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(v => v.IsPayment, opt => opt.MapFrom(s => s.AnIsPayment))
                .IgnoreAllNonExisting();

            // Maps a user row to PaUser. Username comes from AcUserId, UserId from AnUserId and
            // DisplayName from AcWorker. FullName joins first and last name with one space, so
            // AcName "X" and AcSurname "Y" give "X Y". A null part is formatted as empty, which
            // leaves a leading or trailing space. PaWeb reads the AcWeb flag of the related AnUser
            // record, and when that record is missing the flag is taken as "N".
            CreateMap<VPaSysUsersSelect, PaUser>()
                .ForMember(v => v.UserId, opt => opt.MapFrom(s => s.AnUserId))
                .ForMember(v => v.UserAnQId, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(v => v.Username, opt => opt.MapFrom(s => s.AcUserId))
                .ForMember(v => v.DisplayName, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(v => v.FullName, opt => opt.MapFrom(s => string.Format("{0} {1}", s.AcName, s.AcSurname)))
                .ForMember(v => v.PaWeb, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AnUser != null ? s.AnUser.AcWeb : "N")))
                .IgnoreAllNonExisting();

            // Maps the country view to PaCountry by renaming six columns one to one. Because each
            // of these members is a plain member path, ReverseMap can map a PaCountry back onto
            // the same six columns.
            CreateMap<VHeSetCountry, PaCountry>()
                .ForMember(v => v.Country, opt => opt.MapFrom(s => s.AcCountry))
                .ForMember(v => v.ISOCode, opt => opt.MapFrom(s => s.AcIsocode))
                .ForMember(v => v.VATCodePrefix, opt => opt.MapFrom(s => s.AcVatcodePrefix))
                .ForMember(v => v.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ForMember(v => v.Citizenship, opt => opt.MapFrom(s => s.AcCitizenship))
                .ForMember(v => v.Isocitizenship, opt => opt.MapFrom(s => s.AcIsocitizenship))
                .ReverseMap();

            // The country look-ups (CountryV2Contoller), under the names of the PaCountry map above.
            CreateMap<VHeSetCountry, CountryLookupItems>()
                .ForMember(v => v.Country, opt => opt.MapFrom(s => s.AcCountry))
                .ForMember(v => v.ISOCode, opt => opt.MapFrom(s => s.AcIsocode))
                .ForMember(v => v.Citizenship, opt => opt.MapFrom(s => s.AcCitizenship));


            // Maps a currency row to PaCurrency with its name and currency code. Both are plain
            // renames, so the reverse map writes them back unchanged.
            CreateMap<VHeSetCurrency, PaCurrency>()
                .ForMember(v => v.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(v => v.Currency, opt => opt.MapFrom(s => s.AcCurrency))
                .ReverseMap();

            // Maps a document line item to PaMoveItem. Several destination members share one
            // source, so changing one column's mapping may require changing its twins. AnRtprice
            // feeds PriceWithVAT, RTPrice and RetailPrice. AcUm feeds Unit and MeasurementUnit,
            // and AnRebate1 feeds Rabate and Rabate1. FiscalNum and InvoiceNumber both format the
            // parent move using the localization code taken from context.Items, and the lookup
            // throws when that item is absent. FiscalCode is the AcJir of the parent move's
            // fiscalisation, or empty when either is missing. Set-item fields fall back to 0 or
            // empty, and UnitName and UnitFiscalCode are left unset.
            CreateMap<THeMoveItem, PaMoveItem>()
                .ForMember(v => v.Qid, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(v => v.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(v => v.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(v => v.Price, opt => opt.MapFrom(s => s.AnPrice))
                .ForMember(v => v.PriceWithVAT, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(v => v.TotalPrice, opt => opt.MapFrom(s => s.AnPvvatbase))
                .ForMember(v => v.TotalPriceWithVAT, opt => opt.MapFrom(s => s.AnPvforPay))
                .ForMember(v => v.Quantity, opt => opt.MapFrom(s => s.AnQty))
                .ForMember(v => v.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(v => v.Rabate, opt => opt.MapFrom(s => s.AnRebate1))
                .ForMember(v => v.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(v => v.VAT, opt => opt.MapFrom(s => s.AnVat))
                .ForMember(v => v.VATPrice, opt => opt.MapFrom(s => s.AnPvvat))
                .ForMember(v => v.Unit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(v => v.PaMove, opt => opt.MapFrom(s => s.AcKeyNavigation))
                .ForMember(v => v.FiscalNum, opt => opt.MapFrom((s, dest, destMember, context) => InvoiceHelper.FormatInvoiceNumber(s.AcKeyNavigation, (SELTATIX.Contracts.Enums.Localization.Code)context.Items[LanreVex.WebApiDomain.Enums.AutomapperOptVariables.Localization])))
                .ForMember(v => v.FiscalCode, opt => opt.MapFrom(s => (s.AcKeyNavigation != null && s.AcKeyNavigation.THeMoveFiscalisation != null) ? s.AcKeyNavigation.THeMoveFiscalisation.AcJir : string.Empty))
                .ForMember(v => v.Discount, opt => opt.MapFrom(s => s.AnPvdiscount))
                .ForMember(v => v.DiscountPercentage, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(v => v.VATCode, opt => opt.MapFrom(s => s.AcVatcode))
                .ForMember(v => v.MeasurementUnit, opt => opt.MapFrom(s => s.AcUm))
                .ForMember(v => v.TaxPrice, opt => opt.MapFrom(s => s.AnPvocincVat))
                .ForMember(v => v.TaxPriceSale, opt => opt.MapFrom(s => s.AnPvocvat))
                .ForMember(v => v.BasisForTax, opt => opt.MapFrom(s => s.AnPvocvatbase))
                .ForMember(v => v.PriceForValue, opt => opt.MapFrom(s => s.AnStockPrice))
                .ForMember(v => v.VATCodeTR, opt => opt.MapFrom(s => s.AcVatcodeTr))
                .ForMember(v => v.TotalPriceForReceivedItem, opt => opt.MapFrom(s => s.AnPvocforPay))
                .ForMember(v => v.Description, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcDescr : string.Empty))
                .ForMember(v => v.TaxDescription, opt => opt.MapFrom(s => s.AcVatCodeNavigation != null && s.AcVatCodeNavigation.AcStatementNavigation != null ? s.AcVatCodeNavigation.AcStatementNavigation.Acname : string.Empty))
                .ForMember(v => v.TotalPriceRB, opt => opt.MapFrom(s => s.AnPvocvatbase))
                .ForMember(v => v.TotalPriceWithVATRB, opt => opt.MapFrom(s => s.AnPvocforPay))
                .ForMember(v => v.VATPriceRB, opt => opt.MapFrom(s => s.AnPvocincVat))
                .ForMember(v => v.WSPrice, opt => opt.MapFrom(s => s.AnWsprice))
                .ForMember(v => v.RTPrice, opt => opt.MapFrom(s => s.AnRtprice))
                .ForMember(v => v.RabateRetail, opt => opt.MapFrom(s => s.AnRebate))
                .ForMember(v => v.SalePrice, opt => opt.MapFrom(s => s.AnSalePrice))
                .ForMember(v => v.RTPriceP, opt => opt.MapFrom(s => s.AnInRtpriceP))
                .ForMember(v => v.Excise, opt => opt.MapFrom(s => s.AnPvocexcise))
                .ForMember(v => v.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(v => v.UnitName, opt => opt.Ignore())
                .ForMember(v => v.UnitFiscalCode, opt => opt.Ignore())
                .ForMember(v => v.VatFiscalCode, opt => opt.MapFrom(s => s.AcVatCodeNavigation != null && !string.IsNullOrEmpty(s.AcVatCodeNavigation.AcFiscalCode) ? s.AcVatCodeNavigation.AcFiscalCode.Trim() : string.Empty))
                .ForMember(v => v.PriceCurrency, opt => opt.MapFrom(s => s.AnPriceCurrency))
                .ForMember(v => v.SetItemRTPrice, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnRtprice : 0))
                .ForMember(v => v.SetItemWSPrice, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnWsprice : 0))
                .ForMember(v => v.SetItemWSPrice2, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnWsprice2 : 0))
                .ForMember(v => v.SetItemPrStPrice, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnPrStPrice : 0))
                .ForMember(v => v.SetItemQid, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AnQid : 0))
                .ForMember(v => v.Classif, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcClassif : string.Empty))
                .ForMember(v => v.Barcode, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcCode : string.Empty))
                .ForMember(v => v.SerialNo, opt => opt.MapFrom(s => s.TheSetItemNavigation != null ? s.TheSetItemNavigation.AcSerialNo : string.Empty))
                .ForMember(d => d.Rabate1, s => s.MapFrom(s => s.AnRebate1))
                .ForMember(d => d.InvoiceNumber, opt => opt.MapFrom((s, dest, destMember, context) => Helpers.InvoiceHelper.FormatInvoiceNumber(s.AcKeyNavigation, (SELTATIX.Contracts.Enums.Localization.Code)context.Items[LanreVex.WebApiDomain.Enums.AutomapperOptVariables.Localization])))
                .ForMember(d => d.RetailPrice, s => s.MapFrom(s => s.AnRtprice))
                .ForMember(v => v.Rabate2, opt => opt.MapFrom(s => s.AnRebate2))
                .ForMember(v => v.Rabate3, opt => opt.MapFrom(s => s.AnRebate3))
                .ForMember(v => v.ExemptFromVATSType, opt => opt.MapFrom(s => s.AcExemptFromVATSType))
                .ForMember(v => v.Duty, opt => opt.MapFrom(s => s.AnDuty))
                .ForMember(v => v.Value, opt => opt.MapFrom(s => s.AnPvvalue))
                .IgnoreAllNonExisting()
                .ReverseMap();
        }
    }
}
