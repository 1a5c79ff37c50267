/*
 * Registers AutoMapper maps between data-layer entities, views and procedure models and the API
 * contract types for item prices, codebooks, documents, duties and contract proposals. Most pairs
 * are plain name-matched maps made two-way with ReverseMap. The rest add member rules: renamed
 * members, short document numbers built by InvoiceHelper, flag strings turned into booleans, and
 * one map that reads named columns from an IDataReader. Every map is registered inside the single
 * partial method below.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Data;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// Implements the partial method on the profile, so the maps exist only once this body
        /// runs. Each CreateMap pair is registered once here.
        /// </summary>
        partial void MapItemPricesAndCodebooks()
        {
            CreateMap<VCMeasureKindItem, CMeasureKindItem>().ReverseMap();
            // One-way map with no ReverseMap. In each ForMember the lambda parameter named s is
            // the destination PaPrice member, and the MapFrom lambda reads the source member
            // carrying the P suffix. For example, AnPvped receives AnPvpedP.
            CreateMap<THePaPrice, PaPrice>()
              .ForMember(s => s.AnPvped, opt => opt.MapFrom(s => s.AnPvpedP))
              .ForMember(s => s.AnFullprice, opt => opt.MapFrom(s => s.AnFullpriceP))
              .ForMember(s => s.AnMinvalue, opt => opt.MapFrom(s => s.AnMinvalueP))
              .ForMember(s => s.AnNetvalue, opt => opt.MapFrom(s => s.AnNetvalueP))
              .ForMember(s => s.AnPrekvalue, opt => opt.MapFrom(s => s.AnPrekvalueP));
            CreateMap<VItemPurUn, ItemUn>().ReverseMap();
            CreateMap<VCustPurUn, CustPurUn>().ReverseMap();
            CreateMap<THeSetOper, PaOper>()
              .ReverseMap();
            // AcNumShort is computed from AcNum and AcLogOwn. ReverseMap inverts only rules
            // written as a plain member path, so this formatted value is not turned back into
            // entity fields on the reverse trip.
            CreateMap<TPaSetContract, PaContract>()
             .ForMember(s => s.AcNumShort, opt => opt.MapFrom(x => InvoiceHelper.FormatAcLogOwnShort(x.AcNum, x.AcLogOwn)))
             .ReverseMap();
            CreateMap<VMoveLevel, MoveLevel>().ReverseMap();
            CreateMap<VWPaStore, PaStore>().ReverseMap();
            CreateMap<VItemPriceSale, ItemPrice>().ReverseMap();
            CreateMap<VItemPriceBuy, ItemPrice>().ReverseMap();
            CreateMap<VMeasureMeasure, MeasureMeasure>().ReverseMap();
            CreateMap<VMeasureMeasureCode, MeasureMeasureCode>().ReverseMap();
            // Each rule pairs a member with the source member of the same name, which is also what
            // name matching would give. ReverseMap keeps those pairs for the ItemExcises to Excise
            // direction.
            CreateMap<Excise, ItemExcises>()
              .ForMember(s => s.AnIncBase, opt => opt.MapFrom(s => s.AnIncBase))
              .ForMember(s => s.AnNotIncBase, opt => opt.MapFrom(s => s.AnNotIncBase))
              .ForMember(s => s.AnIncBaseP, opt => opt.MapFrom(s => s.AnIncBaseP))
              .ForMember(s => s.AnNotIncBaseP, opt => opt.MapFrom(s => s.AnNotIncBaseP))
              .ReverseMap();
            CreateMap<TPaSetCountryBorder, PaCountryBorder>().ReverseMap();
            CreateMap<THeMoveItemTag, PaTransportTag>().ReverseMap();

            CreateMap<VHeMoveLess, PaMoveLess>().ReverseMap();
            // The short number here is built from AcLogOwnShort and AcLogOwn through FormatAcKey,
            // not from AcNum. The same rule is used for the cash flow view below.
            CreateMap<VDocPay, PaDocPay>()
              .ForMember(s => s.AcNumShort, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcLogOwnShort, x.AcLogOwn)))
              .ReverseMap();
            CreateMap<VWPaCashFlow, PaCashFlow>()
              .ForMember(s => s.AcNumShort, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcLogOwnShort, x.AcLogOwn)))
              .ReverseMap();
            // Nds is chosen in two steps. When AcNds is null, the vehicle's AcIsVatpayer flag
            // decides. Otherwise AcNds is used, with the value "20" first replaced by "1". So
            // AcNds "20" converts FlagToBoolean("1"), and any other non-null AcNds is passed
            // through unchanged.
            CreateMap<THePddd, PaVehicle>()
              .ForMember(d => d.Nds, (opt => opt.MapFrom(s => s.AcNds == null ?
                  LookupHelper.FlagToBoolean(s.AcIsVatpayer) :
                  LookupHelper.FlagToBoolean(s.AcNds == "20" ? "1" : s.AcNds))))
              .ReverseMap();
            // Nds and ItemNds use the same expression as the vehicle map, so both always come out
            // equal for one source row.
            CreateMap<VCmbItemNds, CmbItemNds>()
              .ForMember(d => d.Nds, (opt => opt.MapFrom(s => s.AcNds == null ?
                  LookupHelper.FlagToBoolean(s.AcIsVatpayer) :
                  LookupHelper.FlagToBoolean(s.AcNds == "20" ? "1" : s.AcNds))))
              .ForMember(d => d.ItemNds, (opt => opt.MapFrom(s => s.AcNds == null ?
                  LookupHelper.FlagToBoolean(s.AcIsVatpayer) :
                  LookupHelper.FlagToBoolean(s.AcNds == "20" ? "1" : s.AcNds))))
              .ReverseMap();
            // Three members are renamed: AcType becomes AcOwnerStatus and AdDateOfBirth becomes
            // AcOwnerBirthday, and these two invert under ReverseMap. VatpayerStatus is converted
            // from the AcNds flag, and that conversion is an expression rather than a member path.
            CreateMap<TPaSetOwn, PaOwn>()
              .ForMember(d => d.AcOwnerStatus, o => o.MapFrom(s => s.AcType))
              .ForMember(d => d.AcOwnerBirthday, o => o.MapFrom(s => s.AdDateOfBirth))
              .ForMember(d => d.VatpayerStatus, o => o.MapFrom(s => LookupHelper.FlagToBoolean(s.AcNds)))
              .ReverseMap();

            CreateMap<TPaSetOccupations, PaOccupationProc>().ReverseMap();
            CreateMap<TPaSetGovWork, PaGovWorkProc>().ReverseMap();
            CreateMap<TPaSetUnit, PaUnit>().ReverseMap();
            CreateMap<VPaSetCodeXgsst, PaCodeXgsst>().ReverseMap();
            CreateMap<TPaSetItem, PaItem>().ReverseMap();
            // One-way map from the price-change view into PaMoveItem. Every listed member copies
            // the source member of the same name, and any other PaMoveItem member falls back to
            // name matching.
            CreateMap<VHeMoveItemChgPrice, PaMoveItem>()
                .ForMember(s => s.AnWsprice2P, opt => opt.MapFrom(s => s.AnWsprice2P))
                .ForMember(s => s.AnDiffPriceWs1, opt => opt.MapFrom(s => s.AnDiffPriceWs1))
                .ForMember(s => s.AnProcDiffWs1, opt => opt.MapFrom(s => s.AnProcDiffWs1))
                .ForMember(s => s.AnMarginWs1, opt => opt.MapFrom(s => s.AnMarginWs1))
                .ForMember(s => s.AnIncTax, opt => opt.MapFrom(s => s.AnIncTax))
                .ForMember(s => s.AnTransport, opt => opt.MapFrom(s => s.AnTransport))
                .ForMember(s => s.AnDiffPriceWs2, opt => opt.MapFrom(s => s.AnDiffPriceWs2))
                .ForMember(s => s.AnProcDiffWs2, opt => opt.MapFrom(s => s.AnProcDiffWs2))
                .ForMember(s => s.AnMarginWs2, opt => opt.MapFrom(s => s.AnMarginWs2))
                .ForMember(s => s.AnDiffPriceAss, opt => opt.MapFrom(s => s.AnDiffPriceAss))
                .ForMember(s => s.AnProcDiffAss, opt => opt.MapFrom(s => s.AnProcDiffAss))
                .ForMember(s => s.AnMarginAss, opt => opt.MapFrom(s => s.AnMarginAss))
                .ForMember(s => s.AnDirectCost, opt => opt.MapFrom(s => s.AnDirectCost))
            ;

            // The short number combines four source values: pack, key, AcLogOwnShort and AcLogOwn.
            CreateMap<THePpppayed, PaPpppayed>()
              .ForMember(s => s.AcNumShort, opt => opt.MapFrom(x => InvoiceHelper.FormatAcPackKeyShort(x.AcPack, x.AcKey, x.AcLogOwnShort, x.AcLogOwn)))
              .ReverseMap();
            CreateMap<THeMovePack, PaPack>().ReverseMap();
            CreateMap<THeSetArc, PaArc>().ReverseMap();
            CreateMap<TPaSetDocType, PaDocType>().ReverseMap();
            // AnQid is mapped explicitly by the same name, in both directions.
            CreateMap<THeMoveItemSer, PaItemSer>()
              .ForMember(r => r.AnQid, o => o.MapFrom(s => s.AnQid))
              .ReverseMap();
            CreateMap<THePaSpisPosExcept, PaSpisPosExcept>().ReverseMap();
            CreateMap<TPaSetContAuthority, PaContAuthority>().ReverseMap();
            CreateMap<VMovePaint, MovePaint>()
              .ReverseMap();
            CreateMap<VMovePaintTovar, MovePaintTovar>().ReverseMap();
            CreateMap<VCmbPaintRecipe, CmbPaintRecipe>().ReverseMap();
            CreateMap<VCmbPaintRecipeRates, CmbPaintRecipeRates>().ReverseMap();
            // The CustOrder rename is a plain member path, so ReverseMap writes it back to
            // AcCustOrder.
            CreateMap<tCustStorage, PaCustStorage>()
              .ForMember(d => d.CustOrder, opt => opt.MapFrom(s => s.AcCustOrder))
              .ReverseMap();
            // Two renames, Date from AdDate and Quantity from AnQuantity, both inverted by
            // ReverseMap.
            CreateMap<tCustShipment, PaCustShipment>()
              .ForMember(d => d.Date, opt => opt.MapFrom(s => s.AdDate))
              .ForMember(d => d.Quantity, opt => opt.MapFrom(s => s.AnQuantity))
              .ReverseMap();

            // Duty is filled from the AcSetOfTaxNavigation navigation object, which AutoMapper
            // converts with the THeSetDuty to PaDuty map registered next.
            CreateMap<THeSetCustTariffSaleEx, PaCustTariffSaleEx>()
                .ForMember(d => d.Duty, opt => opt.MapFrom(s => s.AcSetOfTaxNavigation))
                .ReverseMap();
            // Six flag fields become booleans through BooleanHelper.FlagToBoolean. The rules after
            // ReverseMap configure the PaDuty to THeSetDuty direction. They convert the same six
            // members back with BooleanToFlag, because a converted expression is not inverted by
            // ReverseMap itself. The five trailing rules copy same-named members, so those are set
            // explicitly in the reverse direction as well.
            CreateMap<THeSetDuty, PaDuty>()
              .ForMember(d => d.AcIncBase, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIncBase))))
              .ForMember(d => d.AcIncStockValue, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIncStockValue))))
              .ForMember(d => d.AcInCalcRvc, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcInCalcRvc))))
              .ForMember(d => d.AcHrspendTax, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcHrspendTax))))
              .ForMember(d => d.AcIncSuppForPay, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcIncSuppForPay))))
              .ForMember(d => d.AcHrdeposit, (opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcHrdeposit))))
              .ReverseMap()
              .ForMember(d => d.AcIncBase, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIncBase))))
              .ForMember(d => d.AcIncStockValue, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIncStockValue))))
              .ForMember(d => d.AcInCalcRvc, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcInCalcRvc))))
              .ForMember(d => d.AcHrspendTax, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcHrspendTax))))
              .ForMember(d => d.AcIncSuppForPay, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcIncSuppForPay))))
              .ForMember(d => d.AcHrdeposit, (opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.AcHrdeposit))))
              .ForMember(d => d.AcDutyType, (opt => opt.MapFrom(s => s.AcDutyType)))
              .ForMember(d => d.AcHrsubType, (opt => opt.MapFrom(s => s.AcHrsubType)))
              .ForMember(d => d.AnQid, (opt => opt.MapFrom(s => s.AnQid)))
              .ForMember(d => d.AcName, (opt => opt.MapFrom(s => s.AcName)))
              .ForMember(d => d.AcSetOfTax, (opt => opt.MapFrom(s => s.AcSetOfTax)))
            ;
            // Builds PaContactProposalContent from an open IDataReader row by column caption
            // instead of by property name. The captions must match the result-set headers exactly.
            // The generic argument of each SafeGetValue call sets the read type: dates, NDSRate
            // and Price are read as nullable, while the four Component flags are read as
            // non-nullable bool. No ReverseMap is registered, since a reader cannot be a map
            // target.
            CreateMap<IDataReader, PaContactProposalContent>()
            .ForMember(d => d.ContactProposalCode, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Код договорного предложения")))
            .ForMember(d => d.ContactProposalKind, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Вид договорного предложения")))
            .ForMember(d => d.ContractNumber, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Номер договора")))
            .ForMember(d => d.ContractValidityStart, opt => opt.MapFrom<DateTime?>(s => s.SafeGetValue<DateTime?>("Дата начала действия договора")))
            .ForMember(d => d.ContractValidityStop, opt => opt.MapFrom<DateTime?>(s => s.SafeGetValue<DateTime?>("Дата окончания действия договора")))
            .ForMember(d => d.NDSOperationType, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Тип операций по НДС")))
            .ForMember(d => d.NDSRate, opt => opt.MapFrom<int?>(s => s.SafeGetValue<int?>("Ставка НДС")))
            .ForMember(d => d.TnvedCode, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Код ТНВЭД")))
            .ForMember(d => d.SCPPRICode, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Код товара по ТО ССПСТ")))
            .ForMember(d => d.ComponentInvest, opt => opt.MapFrom<bool>(s => s.SafeGetValue<bool>("Инвестиционная составляющая")))
            .ForMember(d => d.ComponentMaterials, opt => opt.MapFrom<bool>(s => s.SafeGetValue<bool>("Материалы")))
            .ForMember(d => d.ComponentTransport, opt => opt.MapFrom<bool>(s => s.SafeGetValue<bool>("Транспортные услуги")))
            .ForMember(d => d.ComponentWorks, opt => opt.MapFrom<bool>(s => s.SafeGetValue<bool>("Работы, услуги")))
            .ForMember(d => d.Price, opt => opt.MapFrom<decimal?>(s => s.SafeGetValue<decimal?>("Цена")))
            .ForMember(d => d.CurrencyCode, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Код валюты")))
            .ForMember(d => d.CurrencyAlphaCode, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Буквенный код валюты")))
            .ForMember(d => d.LocationCountry, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Код страны местоположения")))
            .ForMember(d => d.LocationRegion, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Код области местоположения")))
            .ForMember(d => d.LocationCity, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Код города местоположения")))
            .ForMember(d => d.LocationPostCode, opt => opt.MapFrom<string>(s => s.SafeGetValue<string>("Почтовый индекс местоположения")))
            ;
            // The remaining maps are plain two-way maps that rely only on matching member names.
            CreateMap<TPaSetCredNum, PaCredNum>().ReverseMap();
            CreateMap<THePaEquipment, PaEquipment>().ReverseMap();
            CreateMap<VMovePackDetail, MovePackDetail>().ReverseMap();
        }
    }
}
