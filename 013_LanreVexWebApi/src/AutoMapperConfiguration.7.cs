using System.Linq;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

/// <summary>
/// AutoMapper profile for VHeOrder to PaOrder. Members not configured here map by matching name, so
/// a renamed property on either side silently stops mapping.
/// </summary>
public class AutoMapperConfiguration : Profile
{
    public AutoMapperConfiguration()
    {
        // TaxData is null unless the first order line has a VAT code navigation; later lines are
        // not checked. Lines sharing a VAT code become one entry, taking rate and name from the
        // group's first line and summing amounts with nulls counted as zero.
        this.CreateMap<VHeOrder, PaOrder>()
            .ForMember(x => x.AcRefNo4, opt => opt.MapFrom(s => s.AcRefNo4))
            .ForMember(x => x.DocTypeNote, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcDefNote : null))
            .ForMember(x => x.AcAutoInvoSerial, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcAutoInvoSerialNo=="T" : false))
            .ForMember(x => x.AcIsObligCostDrv, opt => opt.MapFrom(s => s.AcDocTypeNavigation != null ? s.AcDocTypeNavigation.AcIsObligCostDrv=="T" : false))
            .ForMember(x => x.AnCalcSum, opt => opt.MapFrom(s => s.AnCalcSum))
            .ForMember(x => x.TaxData, opt => opt.MapFrom(s => s.THeOrderItem != null && s.THeOrderItem.FirstOrDefault() != null && s.THeOrderItem.FirstOrDefault().AcVatCodeNavigation != null ? s.THeOrderItem.GroupBy(o => o.AcVatCodeNavigation.AcVatcode).Select(t => new PaInvoiceTaxData
            {
                TaxCode = t.Key,
                TaxValue = t.FirstOrDefault() != null ? (decimal)t.First().AnVat : (decimal)0,
                TaxName = t.FirstOrDefault() != null ? t.First().AcVatCodeNavigation.AcName : string.Empty,
                BaseAmount = t.Sum(item => item.AnPvvatbase.HasValue? item.AnPvvatbase.Value : 0),
                TaxAmount = t.Sum(item => item.AnPvvat.HasValue ? item.AnPvvat.Value : 0),
                PayAmount = t.Sum(item => item.AnPvforPay.HasValue ? item.AnPvforPay.Value : 0)
            }) : null));
    }
}
