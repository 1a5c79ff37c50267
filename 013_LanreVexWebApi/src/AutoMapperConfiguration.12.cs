using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperConfiguration : Profile
{
    protected int pNumDecimals = 2;

    public AutoMapperConfiguration( )
    {
        // Invoice text comes from the fiscalisation record; a move without one gets an empty
        // string rather than null.
        CreateMap<THeMove, PaMoveInvoice>( ).ForMember( dest => dest.AcInvoiceText
                                                  , opt => opt.MapFrom( ( s, dest, destMember, context ) =>
                                                                        {
                                                                            // The null check keeps a move that was never
                                                                            // fiscalised from failing the mapping.
                                                                            return s.THeMoveFiscalisation != null
                                                                                ? s.THeMoveFiscalisation.AcInvoiceText
                                                                                : string.Empty;
                                                                        } ) );

        // One tax entry is built per distinct VAT code across the move's items. Rate, names and
        // fiscal code come from the first item in each group, so every item sharing a code is
        // expected to carry the same rate and names. Base, tax and payable amounts are summed over
        // the group; for example, two items with code A and bases 10.00 and 5.50 give a BaseAmount
        // of 15.50. Only the first item's VAT navigation is checked before grouping, so every item
        // needs it loaded for the grouping key to resolve.
        CreateMap<THeMove, PaMoveInvoice>( ).ForMember( dest => dest.TaxData
            , opt => opt.MapFrom( s => ( s.THeMoveItem.FirstOrDefault( ) != null && s.THeMoveItem.FirstOrDefault( ).AcVatCodeNavigation != null
                                           ? s.THeMoveItem.GroupBy( o => o.AcVatCodeNavigation.AcVatcode )
                                           : null )
                                                                 .Select( t => new PaInvoiceTaxData
                                                                              {
                                                                                  TaxCode = t.Key
                                                                                , TaxValue = t.FirstOrDefault() != null
                                                                                                ? (decimal)t.First()
                                                                                                            .AnVat
                                                                                                : 0
                                                                                , TaxName = t.FirstOrDefault() != null
                                                                                                ? t.First().AcVatCodeNavigation.AcName
                                                                                                : string.Empty
                                                                                , TaxNameFisc = t.FirstOrDefault() != null
                                                                                                    ? t.First().AcVatCodeNavigation.AcNameFisk
                                                                                                    : string.Empty
                                                                                , FiscalCode = t.FirstOrDefault() != null
                                                                                                    ? t.First().AcVatCodeNavigation.AcFiscalCode
                                                                                                    : string.Empty
                                                                                , BaseAmount = t.Sum( item => item.AnPvvatbase )
                                                                                , TaxAmount = t.Sum( item => item.AnPvocvat )
                                                                                , PayAmount = t.Sum( item => item.AnPvforPay )
                                                                              } ) ) );
    }
}
