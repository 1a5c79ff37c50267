/*
 * Registers the AutoMapper maps that turn stored rows into list items, value/label pairs and small
 * lookup shapes, and back again where a map is reversed. The maps sit in one partial method of the
 * profile, so they are only configured when that method runs as part of the profile's setup. Many
 * list members reuse shared member options from MemberMaps.Instance, while the rest are inline
 * MapFrom expressions or explicit Ignore calls. A member that is left unmapped and not ignored
 * would fail AutoMapper's configuration validation.
 */
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.ReceivedBill;
using LanreVex.WebApi.Contracts.Enums;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Contracts.v2.Tax;

namespace LanreVex.WebApi
{
    public partial class AutoMapperPOCConfiguration : Profile
    {
        partial void MapReceivedBillListsAndLookups()
        {
            // List row for a received bill. The MemberMaps options supply the formatted and
            // looked-up members, and the plain numeric and document fields are copied directly.
            // ReceiverDisplay falls back to an empty string when the receiver navigation is not
            // loaded. ReverseMap also registers the DTO-to-THeMove direction. Only MapFrom calls
            // that are plain member paths are written back. The conditional ReceiverDisplay
            // expression is not a plain path, so it is not written back.
            CreateMap<THeMove, ReceivedBillListItemDto>()
                .ForMember(m => m.AcKeyDisplay, MemberMaps.Instance.MapListKey)
                .ForMember(m => m.DueDate, MemberMaps.Instance.MapListDateDue)
                .ForMember(m => m.OrderFormDate, MemberMaps.Instance.MapListDateDoc2)
                .ForMember(m => m.InvoiceDate, MemberMaps.Instance.MapListDateInv)
                .ForMember(m => m.IssueDate, MemberMaps.Instance.MapListDate)
                .ForMember(m => m.ReceiverId, MemberMaps.Instance.MapListReceiver)
                .ForMember(m => m.Status, MemberMaps.Instance.MapListVerifyStatus)
                .ForMember(m => m.StatusDisplay, MemberMaps.Instance.MapListVerifyStatusName)
                .ForMember(m => m.WayOfSale, MemberMaps.Instance.MapListWayOfSale)
                .ForMember(m => m.Value, MemberMaps.Instance.MapListValue)
                .ForMember(m => m.IssuerId, MemberMaps.Instance.MapListIssuer)
                .ForMember(m => m.IssuerDisplay, MemberMaps.Instance.MapListIssuerName)
                .ForMember(m => m.Driver, MemberMaps.Instance.MapListPrsn3)
                .ForMember(m => m.CanceledInvoice, MemberMaps.Instance.MapListHasLinkedMove)
                .ForMember(m => m.Currency, MemberMaps.Instance.MapListCurrency)
                .ForMember(m => m.ForPay, MemberMaps.Instance.MapListForPay)
                .ForMember(m => m.Price, opt => opt.MapFrom(s => s.AnValue))
                .ForMember(m => m.PriceWithVAT, opt => opt.MapFrom(m => m.AnForPay))
                .ForMember(m => m.VAT, opt => opt.MapFrom(m => m.AnVatin))
                .ForMember(m => m.CurrencyValue, opt => opt.MapFrom(m => m.AnCurrValue))
                .ForMember(m => m.Doc1, opt => opt.MapFrom(m => m.AcDoc1))
                .ForMember(m => m.Doc2, opt => opt.MapFrom(m => m.AcDoc2))
                .ForMember(m => m.DocType, opt => opt.MapFrom(m => m.AcDocType))
                .ForMember(m => m.ReceiverDisplay, opt => opt.MapFrom(x => x.AcReceiverNavigation != null ? x.AcReceiverNavigation.AcName2 : string.Empty))
                .ReverseMap();


            // Pay reference templates as value/label pairs. FormattedValue is ignored, so it keeps
            // its default and is not flagged as unmapped.
            CreateMap<VHeSetPayRefTemplate, ValueLabelDto<string>>()
                .ForMember(dest => dest.Value, MemberMaps.Instance.MapPayRefTemplateValue)
                .ForMember(dest => dest.Label, MemberMaps.Instance.MapPayRefTemplateLabel)
                .ForMember(dest => dest.FormattedValue, opt => opt.Ignore());

            // The same pair for MoveController's form filters.
            CreateMap<VHeSetPayRefTemplate, Contracts.v2.Move.MoveValueLabelDto<string>>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.AcCode))
                .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.AcCode.Trim()))
                .ForMember(dest => dest.FormattedValue, opt => opt.Ignore());


            // Driver lookup built from a subject row. DriverFIO is trimmed, and a null or empty
            // AcName2 becomes an empty string rather than null, so the caller never receives null
            // for it. ReverseMap lets a driver DTO be mapped back onto a subject row.
            CreateMap<VHeSetSubj, ReceivedBillDriverDto>()
                .ForMember(s => s.DriverName, opt => opt.MapFrom(x => x.AcSubject))
                .ForMember(s => s.DriverFIO, opt => opt.MapFrom(x => string.IsNullOrEmpty(x.AcName2) ? string.Empty : x.AcName2.Trim()))
                .ForMember(s => s.DriverAddress, opt => opt.MapFrom(x => x.AcAddress))
                .ForMember(s => s.DrivrrOrderNo, opt => opt.MapFrom(x => "???"))
                .ForMember(s => s.DriverPost, opt => opt.MapFrom(x => x.AcPost))
                .ReverseMap();

            // Document texts as value/label pairs. The statement code is the value and the name is
            // the label. ReverseMap allows a pair to be turned back into a text row.
            CreateMap<THeSetDocText, ValueLabelDto<string>>()
                .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Acname))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Acstatement))
                .ForMember(dest => dest.FormattedValue, opt => opt.Ignore())
                .ReverseMap();

            // Same value/label pairing for the Move contracts' DTO type. There is no reverse
            // direction, so this map only goes from the text row to the DTO.
            CreateMap<THeSetDocText, Contracts.v2.Move.MoveValueLabelDto<string>>()
                .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Acname))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Acstatement))
                .ForMember(dest => dest.FormattedValue, opt => opt.Ignore());

            // DocTextController: the members under the columns its Update writes them to. A
            // document type's text link carries only the statement code.
            CreateMap<THeSetDocText, PaDocText>()
                .ForMember(dest => dest.Statement, opt => opt.MapFrom(src => src.Acstatement))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Acname))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.AcDesc))
                .ForMember(dest => dest.Active, opt => opt.MapFrom(src => src.AcActive))
                .ReverseMap();
            // Only Statement is filled from a type text link. Name, Description and Active are
            // ignored, so a new PaDocText gets their defaults. When mapping onto an existing
            // object, those three keep whatever values they already had.
            CreateMap<TPaSetDocTypeText, PaDocText>()
                .ForMember(dest => dest.Statement, opt => opt.MapFrom(src => src.AcStatement))
                .ForMember(dest => dest.Name, opt => opt.Ignore())
                .ForMember(dest => dest.Description, opt => opt.Ignore())
                .ForMember(dest => dest.Active, opt => opt.Ignore());

            // Item search result. The members are listed explicitly even though the names match,
            // and no reverse map is registered.
            CreateMap<THeSetItem, ReceivedBilIdentResultDto>()
                .ForMember(d => d.AcIdent, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(d => d.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(d => d.AnPrice, opt => opt.MapFrom(s => s.AnPrice));

            // Several sources map into PaConnectionDataPoc so that links of different origins
            // share one shape.
            CreateMap<PaLinkDoc, PaConnectionDataPoc>()
                .ForMember(v => v.Ackey, opt => opt.MapFrom(m => m.AcKey))
                .ForMember(v => v.AckeyView, opt => opt.MapFrom(m => m.AcKeyView))
                .ForMember(v => v.Aclnkkey, opt => opt.MapFrom(m => m.AcLnkKey))
                .ForMember(v => v.AclnkkeyView, opt => opt.MapFrom(m => m.AcLnkKeyView))
                .ForMember(v => v.Acvalue, opt => opt.MapFrom(m => m.AmountDoc))
                .ForMember(v => v.AnQid, opt => opt.Ignore())
                .ForMember(v => v.TypeOfDocument, opt => opt.Ignore());

            // Delivery methods: contract and table share the column names.
            CreateMap<THeSetDelMet, PaDeliveryType>()
                .ReverseMap();

        }
    }
}
