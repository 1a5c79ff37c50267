/*
 * Tells AutoMapper where each destination member of received-bill list rows, full received bills
 * and value/label lookup items gets its value, reading from THeMove, VPaSetDocType and
 * VHeSetPayRefTemplate. Each method receives the configuration expression for one destination
 * member and registers a MapFrom projection on it. Most projections copy one source field
 * unchanged. A few format or trim text, substitute empty strings for missing names, test a related
 * collection or build a nested supplier object. The class holds no state apart from the shared
 * Instance, so the callbacks can be used in any order and from any map.
 */
using System;
using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperPOCConfiguration : Profile
    {
        private sealed partial class MemberMaps
        {
            /// <summary>
            /// One shared instance is enough because MemberMaps keeps no fields that a mapping
            /// could change.
            /// </summary>
            public static readonly MemberMaps Instance = new MemberMaps();

            internal void MapListKey(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                // The list key passes through InvoiceHelper.FormatAcKey, whereas MapBillKey copies
                // AcKey unchanged, so a list row and the full bill can present the same key
                // differently.
                opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey));
            }

            /// <summary>
            /// The four list date callbacks copy their source dates into nullable members without
            /// any conversion or calculation.
            /// </summary>
            internal void MapListDateDue(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDateDue);
            }

            internal void MapListDateDoc2(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDateDoc2);
            }

            internal void MapListDateInv(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDateInv);
            }

            internal void MapListDate(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDate);
            }

            internal void MapListReceiver(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                opt.MapFrom(x => x.AcReceiver);
            }

            internal void MapListVerifyStatus(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                opt.MapFrom(x => x.AcVerifyStatus);
            }

            internal void MapListVerifyStatusName(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                // The status name is read through the related navigation's AcName, and the member
                // becomes null rather than an empty string when that navigation is absent.
                opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null);
            }

            internal void MapListWayOfSale(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                opt.MapFrom(x => x.AcWayOfSale);
            }

            /// <summary>
            /// The list value is copied as stored, with no rounding or currency conversion.
            /// </summary>
            internal void MapListValue(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, decimal> opt)
            {
                opt.MapFrom(x => x.AnValue);
            }

            internal void MapListIssuer(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                opt.MapFrom(x => x.AcIssuer);
            }

            internal void MapListIssuerName(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                // A null navigation, or a null or empty AcName2, yields string.Empty, and
                // otherwise AcName2 is trimmed, so "  Supplier  " becomes "Supplier".
                opt.MapFrom(x => x.AcIssuerNavigation == null || string.IsNullOrEmpty(x.AcIssuerNavigation.AcName2)
                    ? string.Empty
                    : x.AcIssuerNavigation.AcName2.Trim());
            }

            internal void MapListPrsn3(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                opt.MapFrom(x => x.AcPrsn3);
            }

            internal void MapListHasLinkedMove(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, bool> opt)
            {
                // The result is true only when the linked-move collection is present and contains
                // at least one entry whose Actype equals "MS". A null collection, or one without
                // such an entry, gives false.
                opt.MapFrom(x => (x.THeLinkMoveMove != null && x.THeLinkMoveMove.Any(a => a.Actype == "MS"))
                    || (x.THeLinkMoveMove != null && x.THeLinkMoveMove.Any(a => a.Actype == "MS")));
            }

            internal void MapListCurrency(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, string> opt)
            {
                opt.MapFrom(x => x.AcCurrency);
            }

            internal void MapListForPay(IMemberConfigurationExpression<THeMove, ReceivedBillListItemDto, decimal> opt)
            {
                // The amount still to pay is copied directly, and nothing here derives it from the
                // value.
                opt.MapFrom(x => x.AnForPay);
            }

            internal void MapDocTypeValue(IMemberConfigurationExpression<VPaSetDocType, ValueLabelDto<string>, string> opt)
            {
                // For document types the value takes the raw AcDocType, while the label below
                // takes the trimmed AcName.
                opt.MapFrom(x => x.AcDocType);
            }

            internal void MapDocTypeView(IMemberConfigurationExpression<VPaSetDocType, ValueLabelDto<string>, string> opt)
            {
                opt.MapFrom(x => x.AcDocTypeView);
            }

            internal void MapDocTypeLabel(IMemberConfigurationExpression<VPaSetDocType, ValueLabelDto<string>, string> opt)
            {
                opt.MapFrom(x => x.AcName.Trim());
            }

            internal void MapPayRefTemplateValue(IMemberConfigurationExpression<VHeSetPayRefTemplate, ValueLabelDto<string>, string> opt)
            {
                // For a pay-reference template both value and label come from AcCode. Only the
                // label is trimmed, so a padded code keeps its spaces in the value.
                opt.MapFrom(x => x.AcCode);
            }

            internal void MapPayRefTemplateLabel(IMemberConfigurationExpression<VHeSetPayRefTemplate, ValueLabelDto<string>, string> opt)
            {
                opt.MapFrom(x => x.AcCode.Trim());
            }

            internal void MapBillKey(IMemberConfigurationExpression<THeMove, ReceivedBillDto, string> opt)
            {
                // A full bill carries AcKey as stored, without the FormatAcKey formatting that
                // list rows receive.
                opt.MapFrom(x => x.AcKey);
            }

            internal void MapBillKeyView(IMemberConfigurationExpression<THeMove, ReceivedBillDto, string> opt)
            {
                opt.MapFrom(x => x.AcKeyView);
            }

            internal void MapBillDocType(IMemberConfigurationExpression<THeMove, ReceivedBillDto, string> opt)
            {
                opt.MapFrom(x => x.AcDocType);
            }

            internal void MapBillSupplier(IMemberConfigurationExpression<THeMove, ReceivedBillDto, ReceivedBillSupplierDto> opt)
            {
                // The supplier member is never null. A missing issuer navigation produces an empty
                // ReceivedBillSupplierDto with default properties. Otherwise SupplierId comes from
                // the bill's AcIssuer, and Name follows the same empty-or-trimmed rule as
                // MapListIssuerName.
                opt.MapFrom(x => x.AcIssuerNavigation != null
                    ? new ReceivedBillSupplierDto
                    {
                        SupplierId = x.AcIssuer,
                        Name = string.IsNullOrEmpty(x.AcIssuerNavigation.AcName2)
                            ? string.Empty
                            : x.AcIssuerNavigation.AcName2.Trim()
                    }
                    : new ReceivedBillSupplierDto());
            }

            internal void MapBillVerifyStatus(IMemberConfigurationExpression<THeMove, ReceivedBillDto, string> opt)
            {
                opt.MapFrom(x => x.AcVerifyStatus);
            }

            internal void MapBillDate(IMemberConfigurationExpression<THeMove, ReceivedBillDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDate);
            }

            internal void MapBillDateInv(IMemberConfigurationExpression<THeMove, ReceivedBillDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDateInv);
            }

            internal void MapBillDateVat(IMemberConfigurationExpression<THeMove, ReceivedBillDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDateVat);
            }

            internal void MapBillDaysForPayment(IMemberConfigurationExpression<THeMove, ReceivedBillDto, int> opt)
            {
                // The days for payment are copied unchanged, and the due date is not computed from
                // them here because MapBillDateDue reads AdDateDue separately.
                opt.MapFrom(x => x.AnDaysForPayment);
            }

            internal void MapBillDateDue(IMemberConfigurationExpression<THeMove, ReceivedBillDto, DateTime?> opt)
            {
                opt.MapFrom(x => x.AdDateDue);
            }

            internal void MapBillRefNo1(IMemberConfigurationExpression<THeMove, ReceivedBillDto, string> opt)
            {
                // The two reference numbers map one to one, AcRefNo1 to the first and AcRefNo2 to
                // the second, without trimming.
                opt.MapFrom(x => x.AcRefNo1);
            }

            internal void MapBillRefNo2(IMemberConfigurationExpression<THeMove, ReceivedBillDto, string> opt)
            {
                opt.MapFrom(x => x.AcRefNo2);
            }

            internal void MapBillCurrency(IMemberConfigurationExpression<THeMove, ReceivedBillDto, string> opt)
            {
                opt.MapFrom(x => x.AcCurrency);
            }

            internal void MapBillFxRate(IMemberConfigurationExpression<THeMove, ReceivedBillDto, decimal> opt)
            {
                // The exchange rate is copied unchanged into a decimal member, and no rate lookup
                // or rounding happens in this mapping.
                opt.MapFrom(x => x.AnFxrate);
            }
        }
    }
}
