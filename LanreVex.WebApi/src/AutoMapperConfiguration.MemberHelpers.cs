/*
 * Holds AutoMapper member-option helpers for the AutoMapperConfiguration profile. Each helper
 * takes the configuration for one destination member and does one of four things: points it at a
 * source member, converts a flag through BooleanHelper.FlagToBoolean, swaps a null for a default,
 * or ignores the member. The generic arguments fix the source, destination and member types a
 * helper fits, so it compiles only against a member of matching type. The helpers share no state.
 * Each one only registers a rule, and that rule runs later, whenever the mapper maps an object.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Mapper configuration.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Copies the turnover quantity unchanged into the decimal destination member of a shortage
        /// request, with no rounding or conversion.
        /// </summary>
        private static void MapTurnoverQuantity(IMemberConfigurationExpression<InvoiceItemUpdateData, InventoryGetAllowedShortageRequest, decimal> opt)
        {
            opt.MapFrom(s => s.TurnoverQuantity);
        }

        /// <summary>
        /// The three bank-table flags below each pass their raw source flag through
        /// BooleanHelper.FlagToBoolean, so the destination bool is whatever that helper decides for
        /// the stored value.
        /// </summary>
        private static void MapBankActive(IMemberConfigurationExpression<THeSetSubjBank, SubjectBank, bool> opt)
        {
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive));
        }

        private static void MapBankDefault(IMemberConfigurationExpression<THeSetSubjBank, SubjectBank, bool> opt)
        {
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDefault));
        }

        private static void MapBankBlocked(IMemberConfigurationExpression<THeSetSubjBank, SubjectBank, bool> opt)
        {
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcBlocked));
        }

        /// <summary>
        /// Ignore leaves the destination bool out of mapping entirely. A new SubjectBank keeps
        /// false, and a mapping onto an existing object keeps its current value. Unlike the table
        /// mapping above, this view mapping sets no active flag.
        /// </summary>
        private static void IgnoreViewBankFlag(IMemberConfigurationExpression<VHeSetSubjBank, SubjectBank, bool> opt)
        {
            opt.Ignore();
        }

        /// <summary>
        /// The view type's default and blocked flags go through the same FlagToBoolean conversion
        /// as the table type, so both sources give matching bools.
        /// </summary>
        private static void MapViewBankDefault(IMemberConfigurationExpression<VHeSetSubjBank, SubjectBank, bool> opt)
        {
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDefault));
        }

        private static void MapViewBankBlocked(IMemberConfigurationExpression<VHeSetSubjBank, SubjectBank, bool> opt)
        {
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcBlocked));
        }

        /// <summary>
        /// The IBAN, IBAN prefix and UPN strings are copied as they are. A null in the view stays
        /// null in SubjectBank, because no empty-string default is applied here.
        /// </summary>
        private static void MapViewBankIbanPrefix(IMemberConfigurationExpression<VHeSetSubjBank, SubjectBank, string> opt)
        {
            opt.MapFrom(s => s.AcIBANprefix);
        }

        private static void MapViewBankIban(IMemberConfigurationExpression<VHeSetSubjBank, SubjectBank, string> opt)
        {
            opt.MapFrom(s => s.AcIBAN);
        }

        private static void MapViewBankUpnReference(IMemberConfigurationExpression<VHeSetSubjBank, SubjectBank, string> opt)
        {
            opt.MapFrom(s => s.AcUPNReference);
        }

        private static void MapViewBankUpnRfCode(IMemberConfigurationExpression<VHeSetSubjBank, SubjectBank, string> opt)
        {
            opt.MapFrom(s => s.AcUpnRFCode);
        }

        /// <summary>
        /// Clerk maps to a nullable int, so a move with no clerk gives a null destination value
        /// rather than zero.
        /// </summary>
        private static void MapMoveClerk(IMemberConfigurationExpression<THeMove, PaDocument, int?> opt)
        {
            opt.MapFrom(s => s.AnClerk);
        }

        private static void MapMoveDate(IMemberConfigurationExpression<THeMove, PaDocument, DateTime> opt)
        {
            opt.MapFrom(s => s.AdDate);
        }

        /// <summary>
        /// The due date stays nullable end to end, while the document date below it maps to a
        /// non-nullable DateTime.
        /// </summary>
        private static void MapMoveDateDue(IMemberConfigurationExpression<THeMove, PaDocument, DateTime?> opt)
        {
            opt.MapFrom(s => s.AdDateDue);
        }

        private static void MapMoveVerifyStatus(IMemberConfigurationExpression<THeMove, PaDocument, string> opt)
        {
            opt.MapFrom(s => s.AcVerifyStatus);
        }

        private static void MapMoveNote(IMemberConfigurationExpression<THeMove, PaDocument, string> opt)
        {
            opt.MapFrom(s => s.AcNote);
        }

        /// <summary>
        /// The inserting user is a plain int here, so the source value is carried over directly
        /// with no null handling.
        /// </summary>
        private static void MapMoveUserIns(IMemberConfigurationExpression<THeMove, PaDocument, int> opt)
        {
            opt.MapFrom(s => s.AnUserIns);
        }

        private static void MapMoveReceiver(IMemberConfigurationExpression<THeMove, PaDocument, string> opt)
        {
            opt.MapFrom(s => s.AcReceiver);
        }

        /// <summary>
        /// The same PaMunicip code and name feed both the table type and the view type. These two
        /// pairs must change together to keep both targets consistent.
        /// </summary>
        private static void MapMunicipCode(IMemberConfigurationExpression<PaMunicip, THrSetMunicip, string> opt)
        {
            opt.MapFrom(s => s.MunicipCode);
        }

        private static void MapMunicipName(IMemberConfigurationExpression<PaMunicip, THrSetMunicip, string> opt)
        {
            opt.MapFrom(s => s.Name);
        }

        private static void MapViewMunicipCode(IMemberConfigurationExpression<PaMunicip, VHrSetMunicip, string> opt)
        {
            opt.MapFrom(s => s.MunicipCode);
        }

        private static void MapViewMunicipName(IMemberConfigurationExpression<PaMunicip, VHrSetMunicip, string> opt)
        {
            opt.MapFrom(s => s.Name);
        }

        /// <summary>
        /// A null backup flag becomes false, so the non-nullable destination never receives null.
        /// For example, null maps to false and true maps to true.
        /// </summary>
        private static void MapFiscDeviceBackup(IMemberConfigurationExpression<THeFiscDevice, PaFiscDevice, bool> opt)
        {
            opt.MapFrom(s => s.AbBackup ?? false);
        }

        /// <summary>
        /// When the template navigation is absent, for example because it was not loaded, the name
        /// becomes an empty string rather than null.
        /// </summary>
        private static void MapFiscDeviceTemplateName(IMemberConfigurationExpression<THeFiscDevice, PaFiscDevice, string> opt)
        {
            opt.MapFrom(s => s.AnTemplateQidNavigation != null ? s.AnTemplateQidNavigation.AcTemplateName : string.Empty);
        }

        /// <summary>
        /// These three directory helpers run in the opposite direction, from PaFiscDevice back to
        /// THeFiscDevice, and turn a null directory into an empty string before it reaches the
        /// stored entity.
        /// </summary>
        private static void MapFiscDeviceBackupDir(IMemberConfigurationExpression<PaFiscDevice, THeFiscDevice, string> opt)
        {
            opt.MapFrom(s => s.AcBackupDir ?? string.Empty);
        }

        private static void MapFiscDeviceInputDir(IMemberConfigurationExpression<PaFiscDevice, THeFiscDevice, string> opt)
        {
            opt.MapFrom(s => s.AcInputDir ?? string.Empty);
        }

        private static void MapFiscDeviceOutputDir(IMemberConfigurationExpression<PaFiscDevice, THeFiscDevice, string> opt)
        {
            opt.MapFrom(s => s.AcOutputDir ?? string.Empty);
        }

        /// <summary>
        /// The item list is passed through as the same type, List of PaTransferStatistic, with no
        /// per-item conversion.
        /// </summary>
        private static void MapOrderCreateItems(IMemberConfigurationExpression<OrderCreateDocumentProcedureResponse, OrderCreateDocumentResponseData, List<PaTransferStatistic>> opt)
        {
            opt.MapFrom(s => s.Items);
        }

        /// <summary>
        /// Success is true only when Status equals "T" exactly, by ordinal comparison. A null, "F",
        /// "t" or any other value gives false.
        /// </summary>
        private static void MapOrderCreateSuccess(IMemberConfigurationExpression<OrderCreateDocumentProcedureResponse, OrderCreateDocumentResponseData, bool> opt)
        {
            opt.MapFrom(s => s.Status == "T");
        }

        /// <summary>
        /// The ternary form in these four helpers has the same effect as the ?? form below it: a
        /// null becomes an empty string, and any other value, including an empty one, is copied.
        /// </summary>
        private static void MapImportPin(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcPin != null ? s.AcPin : string.Empty);
        }

        private static void MapImportPincodePrefix(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcPincodePrefix != null ? s.AcPincodePrefix : string.Empty);
        }

        private static void MapImportCode(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcCode != null ? s.AcCode : string.Empty);
        }

        private static void MapImportVatCodePrefix(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcVatCodePrefix != null ? s.AcVatCodePrefix : string.Empty);
        }

        /// <summary>
        /// From here on, each imported text field defaults to an empty string when null, so none of
        /// the THeSetSubj string members this list covers end up null.
        /// </summary>
        private static void MapImportName2(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcName2 ?? string.Empty);
        }

        private static void MapImportAddress(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcAddress ?? string.Empty);
        }

        private static void MapImportPost(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcPost ?? string.Empty);
        }

        private static void MapImportCountry(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcCountry ?? string.Empty);
        }

        private static void MapImportWayOfSale(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcWayOfSale ?? string.Empty);
        }

        private static void MapImportSuppSaleMet(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcSuppSaleMet ?? string.Empty);
        }

        private static void MapImportRegNo(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcRegNo ?? string.Empty);
        }

        private static void MapImportPhone(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcPhone ?? string.Empty);
        }

        private static void MapImportFax(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => s.AcFax ?? string.Empty);
        }

        /// <summary>
        /// Ignores the source entirely and always writes an empty string, whatever the imported
        /// subject holds.
        /// </summary>
        private static void MapImportEmpty(IMemberConfigurationExpression<ImportSubject, THeSetSubj, string> opt)
        {
            opt.MapFrom(s => string.Empty);
        }
    }
}
