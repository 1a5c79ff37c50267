/*
 * Supplies the per-member mapping callbacks that turn a THeMove into a PaMove with AutoMapper.
 * Each internal method takes the member configuration expression for one destination member and
 * registers its value source through MapFrom, so it fits where an options delegate for that member
 * is expected. Most callbacks copy a single source property under another name. Several read
 * through a navigation property and fall back to an empty string, null or false when that
 * navigation is null, and a few compute values. MapInvoiceNumber alone reads the resolution
 * context, so any map call that reaches it must supply the localization entry in the context
 * items.
 */
using AutoMapper;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Enums;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        private sealed partial class MapLambdas
        {
            /// <summary>
            /// MapRefNo4Second registers the same AcRefNo4 source, so the two stay interchangeable.
            /// </summary>
            internal void MapRefNo4(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcRefNo4);
            }

            /// <summary>
            /// The whole navigated subject is handed over, so AutoMapper maps it to PaSubject with
            /// whatever map exists for that pair.
            /// </summary>
            internal void MapIssuerSubject(IMemberConfigurationExpression<THeMove, PaMove, PaSubject> opt)
            {
                opt.MapFrom(s => s.AcIssuerNavigation);
            }

            internal void MapIssuer(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcIssuer);
            }

            internal void MapPayMethod(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcPayMethod);
            }

            internal void MapPayMethodSetOf(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                // A null payment method navigation gives an empty string rather than null. AcSetOf
                // itself is passed through unchanged, so it can still be null.
                opt.MapFrom(s => s.AcPayMethodNavigation != null ? s.AcPayMethodNavigation.AcSetOf : string.Empty);
            }

            internal void MapPayMethodFiscalGroup(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                // Uses the same null guard as MapPayMethodSetOf and reads the fiscal group from
                // the payment method record.
                opt.MapFrom(s => s.AcPayMethodNavigation != null ? s.AcPayMethodNavigation.AcFiscalGroup : string.Empty);
            }

            internal void MapPayMethodFiscalGroupMn(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcPayMethodNavigation != null ? s.AcPayMethodNavigation.AcFiscalGroupMn : string.Empty);
            }

            internal void MapForPay(IMemberConfigurationExpression<THeMove, PaMove, decimal> opt)
            {
                opt.MapFrom(s => s.AnForPay);
            }

            internal void MapCurrValue(IMemberConfigurationExpression<THeMove, PaMove, decimal> opt)
            {
                opt.MapFrom(s => s.AnCurrValue);
            }

            internal void MapValue(IMemberConfigurationExpression<THeMove, PaMove, decimal> opt)
            {
                opt.MapFrom(s => s.AnValue);
            }

            internal void MapReceiver(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcReceiver);
            }

            /// <summary>
            /// MapReceiverSubjectSecond registers this same navigation, so both destination members
            /// receive the same receiver subject.
            /// </summary>
            internal void MapReceiverSubject(IMemberConfigurationExpression<THeMove, PaMove, PaSubject> opt)
            {
                opt.MapFrom(s => s.AcReceiverNavigation);
            }

            internal void MapPrsn3(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcPrsn3);
            }

            internal void MapPrsn3Subject(IMemberConfigurationExpression<THeMove, PaMove, PaSubject> opt)
            {
                opt.MapFrom(s => s.AcPrsn3Navigation);
            }

            internal void MapWayOfSale(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcWayOfSale);
            }

            internal void MapDoc1(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcDoc1);
            }

            internal void MapDoc2(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcDoc2);
            }

            internal void MapDaysForPayment(IMemberConfigurationExpression<THeMove, PaMove, int> opt)
            {
                opt.MapFrom(s => s.AnDaysForPayment);
            }

            internal void MapCurrency(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcCurrency);
            }

            internal void MapPaymentMethod(IMemberConfigurationExpression<THeMove, PaMove, PaPaymentMethod> opt)
            {
                // Unlike the three string callbacks above, this hands over the whole payment
                // method record for nested mapping.
                opt.MapFrom(s => s.AcPayMethodNavigation);
            }

            internal void MapClerk(IMemberConfigurationExpression<THeMove, PaMove, PaSysUser> opt)
            {
                opt.MapFrom(s => s.AnClerkNavigation);
            }

            internal void MapNote(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                // The note goes through NoteHelper.RtfToPlainText first, so the destination holds
                // the helper's output and not the raw stored text.
                opt.MapFrom(s => NoteHelper.RtfToPlainText(s.AcNote));
            }

            internal void MapFieldSa(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcFieldSa);
            }

            internal void MapReceiverSubjectSecond(IMemberConfigurationExpression<THeMove, PaMove, PaSubject> opt)
            {
                opt.MapFrom(s => s.AcReceiverNavigation);
            }

            internal void MapVat(IMemberConfigurationExpression<THeMove, PaMove, decimal> opt)
            {
                opt.MapFrom(s => s.AnVat);
            }

            internal void MapVatBase(IMemberConfigurationExpression<THeMove, PaMove, decimal> opt)
            {
                opt.MapFrom(s => s.AnVatbase);
            }

            internal void MapFiscStatus(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcFiscStatus);
            }

            internal void MapDiscount(IMemberConfigurationExpression<THeMove, PaMove, decimal> opt)
            {
                opt.MapFrom(s => s.AnDiscount);
            }

            internal void MapRefNo4Second(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcRefNo4);
            }

            internal void MapVerifyStatus(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcVerifyStatus);
            }

            internal void MapVerifyStatusName(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                // A missing verify status navigation yields null here. The other navigation-backed
                // string callbacks fall back to an empty string, so callers must expect null for
                // this member.
                opt.MapFrom(s => s.AcVerifyStatusNavigation != null ? s.AcVerifyStatusNavigation.AcName : null);
            }

            internal void MapNetAmount(IMemberConfigurationExpression<THeMove, PaMove, decimal> opt)
            {
                // The net amount is computed and not read from a stored column: the amount for
                // payment minus VAT. For example, AnForPay 122.00 and AnVat 22.00 give 100.00.
                // Nothing rounds the result, so it keeps the decimal scale of its operands.
                opt.MapFrom(s => s.AnForPay - s.AnVat);
            }

            internal void MapDateDoc2(IMemberConfigurationExpression<THeMove, PaMove, System.DateTime?> opt)
            {
                // The date callbacks map nullable dates straight across, so a missing date stays
                // null.
                opt.MapFrom(s => s.AdDateDoc2);
            }

            internal void MapDateDoc1(IMemberConfigurationExpression<THeMove, PaMove, System.DateTime?> opt)
            {
                opt.MapFrom(s => s.AdDateDoc1);
            }

            internal void MapDateVat(IMemberConfigurationExpression<THeMove, PaMove, System.DateTime?> opt)
            {
                opt.MapFrom(s => s.AdDateVat);
            }

            internal void MapFiscSalesBookDocNo(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcFiscSalesBookDocNo);
            }

            internal void MapFiscSalesBookSerNo(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcFiscSalesBookSerNo);
            }

            internal void MapFiscSalesBookSetNo(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcFiscSalesBookSetNo);
            }

            internal void MapUserInsWorker(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                // The inserting user's worker value comes from the AnUserIns navigation, and an
                // empty string is used when that navigation is null.
                opt.MapFrom(s => s.AnUserInsNavigation != null ? s.AnUserInsNavigation.AcWorker : string.Empty);
            }

            internal void MapRefNo1(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcRefNo1);
            }

            internal void MapRefNo2(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcRefNo2);
            }

            internal void MapIsFiscalDoc(IMemberConfigurationExpression<THeMove, PaMove, bool> opt)
            {
                // The flag is true only when the document type exists and AcFiscalDocs equals "T"
                // exactly. The string comparison is ordinal and case-sensitive, so "t", "F", "" or
                // null all give false, as does a missing document type.
                opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcFiscalDocs == "T" : false);
            }

            internal void MapDocTypeDms(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                // These document-type callbacks share one null guard: with no document type
                // navigation, each yields an empty string.
                opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDocTypeDms : string.Empty);
            }

            internal void MapDocTypeCompGds(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDocTypeCompGds : string.Empty);
            }

            internal void MapDocTypeStorno(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDocTypeStorno : string.Empty);
            }

            internal void MapAutoInvoSerialNo(IMemberConfigurationExpression<THeMove, PaMove, bool> opt)
            {
                // Follows the same "T" rule as MapIsFiscalDoc, applied to the auto invoice serial
                // number column.
                opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcAutoInvoSerialNo == "T" : false);
            }

            internal void MapIsObligCostDrv(IMemberConfigurationExpression<THeMove, PaMove, bool> opt)
            {
                // Follows the same "T" rule, applied to the obligatory cost driver column.
                opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcIsObligCostDrv == "T" : false);
            }

            internal void MapWorkPlace(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcWorkPlace : string.Empty);
            }

            internal void MapInvoiceNumber(IMemberConfigurationExpression<THeMove, PaMove, string> opt)
            {
                // This uses the MapFrom overload that receives the ResolutionContext, because the
                // invoice number format depends on a per-call localization code. The source entity
                // and that code go to InvoiceHelper.FormatInvoiceNumber.
                opt.MapFrom((THeMove s, PaMove dest, string destMember, ResolutionContext context) =>
                    InvoiceHelper.FormatInvoiceNumber(s, (SELTATIX.Contracts.Enums.Localization.Code)context.Items[AutomapperOptVariables.Localization]));
            }
        }
    }
}
