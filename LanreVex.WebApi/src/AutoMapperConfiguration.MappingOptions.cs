/*
 * Supplies AutoMapper member options, mostly for the map from TPaSetDocType to DocumentType and
 * two for InvoiceItemUpdateData to InventoryGetAllowedShortageRequest. Each method takes the
 * member configuration expression that ForMember hands to an option callback and registers one
 * MapFrom source expression; the class holds no fields, so the order of calls does not matter.
 * Most members copy a column unchanged. Others turn flag columns into bool through
 * BooleanHelper.FlagToBoolean or compare set-of codes directly. The rest read related rows
 * (working places, fiscal settings, classification, DMS document type) and fall back to empty
 * string, null or false when those are missing.
 */
using System;
using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        [Serializable]
        private sealed partial class MappingOptions
        {
            /// <summary>
            /// Plain copy; the destination member keeps the source string as is, including null.
            /// </summary>
            internal void MapName3(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcName3);
            }

            /// <summary>
            /// The rounding members here and below copy the decimal columns unchanged; no rounding
            /// happens during mapping.
            /// </summary>
            internal void MapRoundPrice(IMemberConfigurationExpression<TPaSetDocType, DocumentType, decimal> opt)
            {
                opt.MapFrom(s => s.AnRoundPrice);
            }

            internal void MapRoundT(IMemberConfigurationExpression<TPaSetDocType, DocumentType, decimal> opt)
            {
                opt.MapFrom(s => s.AnRoundT);
            }

            internal void MapRoundValue(IMemberConfigurationExpression<TPaSetDocType, DocumentType, decimal> opt)
            {
                opt.MapFrom(s => s.AnRoundValue);
            }

            internal void MapRoundTfc(IMemberConfigurationExpression<TPaSetDocType, DocumentType, decimal> opt)
            {
                opt.MapFrom(s => s.AnRoundTfc);
            }

            internal void MapRoundValueOc(IMemberConfigurationExpression<TPaSetDocType, DocumentType, decimal> opt)
            {
                opt.MapFrom(s => s.AnRoundValueOc);
            }

            /// <summary>
            /// The source column is spelled AcDocTypeAssmbly, so a rename on either side must keep
            /// this pairing.
            /// </summary>
            internal void MapDocTypeAssembly(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeAssmbly);
            }

            internal void MapDefaultReport(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                // Takes AcDefaultReport from the first working-place row in collection order. A
                // null or empty collection gives string.Empty, but a present row whose
                // AcDefaultReport is null still yields null.
                opt.MapFrom(s => s.TPaSetDocTypeWorkingPlaceNavigation != null && s.TPaSetDocTypeWorkingPlaceNavigation.Any()
                    ? s.TPaSetDocTypeWorkingPlaceNavigation.First().AcDefaultReport
                    : string.Empty);
            }

            internal void MapAllowZeroTotal(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                // Flag columns are converted by BooleanHelper.FlagToBoolean. The other bool
                // members that read Ac* flag columns use the same helper, except the AcSetOf
                // members, which compare the code directly.
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcAllowZeroTotal));
            }

            internal void MapCheckPositionPriceQuantity(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkPosPriceQty));
            }

            internal void MapIsInternalMovement(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsInternalMovmnt));
            }

            internal void MapName2(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcName2);
            }

            internal void MapPrintOption(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrintOpt));
            }

            internal void MapReceiver(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcReceiver);
            }

            internal void MapIssuer(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcIssuer);
            }

            internal void MapPerson3(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcPrsn3);
            }

            internal void MapIsObligatoryCostDriver(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligCostDrv));
            }

            internal void MapIsObligatoryDepartment(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligDept));
            }

            internal void MapCheckIdentDuplicates(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcChkIdentDpl));
            }

            internal void MapIsObligatoryReceiver3(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligReceiver3));
            }

            internal void MapIsObligatoryIssuer3(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsObligIssuer3));
            }

            internal void MapIsBuyerRma(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsBuyerRma));
            }

            internal void MapIsSupplierRma(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIsSupplRma));
            }

            internal void MapDepartment(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcDept);
            }

            internal void MapSetOfS(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                // True only for exactly "S", using ordinal, case-sensitive string equality; null,
                // "s" or any other code gives false.
                opt.MapFrom(s => s.AcSetOf == "S");
            }

            internal void MapWorkerTravel(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcWorkerTrvl);
            }

            internal void MapClassificationId(IMemberConfigurationExpression<TPaSetDocType, DocumentType, int?> opt)
            {
                // Copies the nullable id as is; MapClassification builds display text from the
                // related classification row instead.
                opt.MapFrom(s => s.AnClassificationId);
            }

            internal void MapDocTypeDms(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                // MapDmsDocType below reads the same AcDocTypeDms column, so destination members
                // configured with either method get equal values.
                opt.MapFrom(s => s.AcDocTypeDms);
            }

            internal void MapDocTypeCashRegister(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeCashReg);
            }

            internal void MapDmsDocType(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeDms);
            }

            internal void MapDocTypeStorno(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeStorno);
            }

            internal void MapSetOfNotY(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                // The opposite sense to MapSetOfS: true for every value except exactly "Y",
                // including null and empty, so a row with no code maps to true.
                opt.MapFrom(s => s.AcSetOf != "Y");
            }

            internal void MapFiscalTraining(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscTraining));
            }

            internal void MapIsLpfrEnabled(IMemberConfigurationExpression<TPaSetDocType, DocumentType, bool> opt)
            {
                // Orders the fiscal settings rows by AnQId ascending and takes the last, so the
                // flag comes from the row with the highest AnQId; equal ids keep their original
                // order because OrderBy is stable. With no rows or a null collection the result is
                // false.
                opt.MapFrom(s => s.TheFiskSettingsRs != null && s.TheFiskSettingsRs.Any()
                    ? BooleanHelper.FlagToBoolean(s.TheFiskSettingsRs.OrderBy(rs => rs.AnQId).Last().AcIsLPFREnabled)
                    : false);
            }

            internal void MapFiscalCheckConnectionServer(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                // Unlike the LPFR flag, this and the following fiscal members read the first row
                // in collection order without sorting. With more than one row they may therefore
                // read a different row than MapIsLpfrEnabled; with none they give null.
                opt.MapFrom(s => s.TheFiskSettingsRs != null && s.TheFiskSettingsRs.Any()
                    ? s.TheFiskSettingsRs.First().AcFiscalCheckConnectionServerByDoc
                    : null);
            }

            internal void MapCertificateId(IMemberConfigurationExpression<TPaSetDocType, DocumentType, int?> opt)
            {
                // The certificate id is copied from the first settings row; it can be null even
                // when a row exists.
                opt.MapFrom(s => s.TheFiskSettingsRs != null && s.TheFiskSettingsRs.Any()
                    ? s.TheFiskSettingsRs.First().AnQIDCert
                    : null);
            }

            internal void MapCertificateSerialNumber(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                // Needs three checks before reading: the collection is non-null, it has a row, and
                // that first row has a related certificate. If any fails the result is null, not
                // an empty string.
                opt.MapFrom(s => s.TheFiskSettingsRs != null && s.TheFiskSettingsRs.Any() && s.TheFiskSettingsRs.First().TPaCertificates != null
                    ? s.TheFiskSettingsRs.First().TPaCertificates.AcSerialNumber
                    : null);
            }

            internal void MapFiscalServer(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.TheFiskSettingsRs != null && s.TheFiskSettingsRs.Any()
                    ? s.TheFiskSettingsRs.First().AcFiscalServerByDoc
                    : null);
            }

            internal void MapFiscalTaxServer(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.TheFiskSettingsRs != null && s.TheFiskSettingsRs.Any()
                    ? s.TheFiskSettingsRs.First().AcFiscalTaxServerByDoc
                    : null);
            }

            internal void MapDocTypeEslog(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                // Null or empty gives string.Empty; otherwise surrounding whitespace is trimmed,
                // so " AB " becomes "AB" and an all-space code also ends up empty.
                opt.MapFrom(s => !string.IsNullOrEmpty(s.AcDocTypeEslog) ? s.AcDocTypeEslog.Trim() : string.Empty);
            }

            internal void MapClassification(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                // Joins type and description with " - ", for example AcType "K1" and AcTypeDesc
                // "Retail" give "K1 - Retail"; with no related classification the result is
                // string.Empty.
                opt.MapFrom(s => s.AnClassification != null
                    ? string.Format("{0} - {1}", s.AnClassification.AcType, s.AnClassification.AcTypeDesc)
                    : string.Empty);
            }

            internal void MapDmsDocTypeName(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                // Drops the last character of the related AcDocType and appends the name after a
                // space. For example, AcDocType "ABCX" with AcName "Invoice" gives "ABC Invoice".
                // A missing navigation row or a zero-length code gives string.Empty.
                opt.MapFrom(s => s.AcDocTypeDmsNavigation != null && s.AcDocTypeDmsNavigation.AcDocType.Length > 0
                    ? string.Format("{0} {1}", s.AcDocTypeDmsNavigation.AcDocType.Remove(s.AcDocTypeDmsNavigation.AcDocType.Length - 1, 1), s.AcDocTypeDmsNavigation.AcName)
                    : string.Empty);
            }

            internal void MapDocTypeCompensationGoods(IMemberConfigurationExpression<TPaSetDocType, DocumentType, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeCompGds);
            }

            /// <summary>
            /// These two options belong to a different map, from invoice item update data to the
            /// allowed-shortage request, and copy the same-named properties unchanged.
            /// </summary>
            internal void MapIdent(IMemberConfigurationExpression<InvoiceItemUpdateData, InventoryGetAllowedShortageRequest, string> opt)
            {
                opt.MapFrom(s => s.Ident);
            }

            internal void MapAllowedShortagePercent(IMemberConfigurationExpression<InvoiceItemUpdateData, InventoryGetAllowedShortageRequest, decimal> opt)
            {
                opt.MapFrom(s => s.AllowedShortagePercent);
            }
        }
    }
}
