/*
 * AutoMapper profile that maps cash register payments to their DTO. It fills AcKeyDisplay from the
 * key formatted by InvoiceHelper.FormatAcKey.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;

namespace LanreVex.WebApi
{
    public  class AutoMapperV2CashRegjournal : Profile
    {
        public AutoMapperV2CashRegjournal()
        {
            CashReg();
        }

        private void CashReg()
        {
            // Other members are left to AutoMapper's name matching.
            CreateMap<CashRegPayment, CashRegPaymentDto>()
                .ForMember(m => m.AcKeyDisplay, opt => opt.MapFrom(x => InvoiceHelper.FormatAcKey(x.AcKey)));
        }
    }
}
