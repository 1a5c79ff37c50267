using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiParameters.Base;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiParameters.Parameters;
using LanreVex.WebApiDomain.Models.Usr;
using LanreVex.WebApiParameters.Usr;
using LanreVex.WebApiDomain.Models.Tmk;
using LanreVex.WebApiParameters.Tmk;
using LanreVex.WebApiDomain.Models.Adm;
using LanreVex.WebApiParameters.Adm;
using LanreVex.WebApiDomain.Models.Sec;
using LanreVex.WebApiDomain.Models.Pl;
using LanreVex.WebApiDomain.Models.Ws;
using LanreVex.WebApiDomain.Models.Ps;
using System;
using LanreVex.WebApiParameters.Ws;
using LanreVex.WebApiDomain.Models.Jobs;
using LanreVex.WebApiParameters.Jobs;
using LanreVex.WebApiDomain.Models.DTOs;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        private void Maps11()
        {

            // Count is filled from AnQty; AcPacking is the key that the PaSetItem map matches
            // against the packaging literals.
            CreateMap<THeSetAssPack, SetAssPackCount>()
                .ForMember(x => x.AcPacking, opt => opt.MapFrom(s => s.AcPacking))
                .ForMember(x => x.Count, opt => opt.MapFrom(s => s.AnQty));

            // Each packaging field takes the Count of the first AssPacks entry whose AcPacking
            // equals the given literal exactly; matching is case-sensitive, and duplicates after
            // the first are ignored. Inside a mapping expression AutoMapper treats a missing entry
            // or a null AssPacks as null, so no exception is raised and the field gets its
            // default.
            CreateMap<PaSetItemInt, PaSetItem>()
                           .ForMember(x => x.BoardBoxQt, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Plastika").FirstOrDefault().Count)) //доска  посылона ПЛАСТИКА
                           .ForMember(x => x.BoardPolybag, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Les").FirstOrDefault().Count)) //доска посылона ДЕРЕВО
                           .ForMember(x => x.MarioteBottleQt, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Steklo").FirstOrDefault().Count)) //мариот бутылка 
                           .ForMember(x => x.MarioteCallQt, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Karton").FirstOrDefault().Count))// мариот 
                           .ForMember(x => x.BoardSteelCallQt, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Metal").FirstOrDefault().Count))
                           .ForMember(x => x.BoardGeneralCallQt, opt => opt.MapFrom(s => s.AssPacks.Where(a => a.AcPacking == "Drugo").FirstOrDefault().Count)); // общий          

            // Lookup entries carry only code, name and unit, so reading them needs nothing from
            // packaging or prices.
            CreateMap<THeSetItem, SetIdentLookup>()
                .ForMember(x => x.Ident, opt => opt.MapFrom(s => s.AcIdent))
                .ForMember(x => x.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(x => x.Unit, opt => opt.MapFrom(s => s.AcUm));

            // Null text fields are stored as empty strings rather than null, so the entity's
            // string columns get a value whenever the request omits them.
            CreateMap<PaSetItem, THeSetItem>()
                .ForMember(x => x.AcIdent, opt => opt.MapFrom(s => s.Ident))
                .ForMember(x => x.AcName, opt => opt.MapFrom(s => s.Name))
                .ForMember(x => x.AcState, opt => opt.MapFrom(s => s.Active))
                .ForMember(x => x.AcBarCode, opt => opt.MapFrom(s => s.Barcode ?? string.Empty))
                .ForMember(x => x.AcExternalDesc, opt => opt.MapFrom(s => s.SetOfItem ?? string.Empty))
                .ForMember(x => x.AcProducerIdent, opt => opt.MapFrom(s => s.Supplier ?? string.Empty))
                .ForMember(x => x.AnPriceRet, opt => opt.MapFrom(s => s.RetailPrice))
                .ForMember(x => x.AnPriceRet2, opt => opt.MapFrom(s => s.WSPrice))
                .ForMember(x => x.AnPriceRet3, opt => opt.MapFrom(s => s.WSPrice2))
                .ForMember(x => x.AnDiscount, opt => opt.MapFrom(s => s.Discount))
                .ForMember(x => x.AnDiscountR, opt => opt.MapFrom(s => s.Rebate))
                .ForMember(x => x.AnProStatus, opt => opt.MapFrom(s => s.VAT))
                .ForMember(x => x.AnProStatus2, opt => opt.MapFrom(s => s.VATReceive))
                .ForMember(x => x.AnPriceInListBase, opt => opt.MapFrom(s => s.SellingPrice))
                .ForMember(x => x.AcUm, opt => opt.MapFrom(s => s.Unit ?? string.Empty))
                .ForMember(x => x.AcCurrency, opt => opt.MapFrom(s => s.Currency ?? string.Empty))
                .ForMember(x => x.AlItIsArco, opt => opt.MapFrom(s => s.IsArso ? "T" : "F"))
                .ForMember(x => x.AcGrozCeny, opt => opt.MapFrom(s => s.VATGroup ?? string.Empty))
                .ForMember(x => x.AcGroupTR, opt => opt.MapFrom(s => s.VATGroupTR ?? string.Empty))
                .ForMember(x => x.AcMetod, opt => opt.MapFrom(s => s.Classif ?? string.Empty));
        }
    }
}
