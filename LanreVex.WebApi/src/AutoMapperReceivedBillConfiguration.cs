using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using PocReceivedBillListItemDto = LanreVex.WebApi.Controllers.Poc.ReceivedBill.ReceivedBillListItemDto;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Received-bill list rows of the POC screens (PocReceivedBillController.GetList projects the
    /// received bills onto them). Dates go out as strings, like everything else on the row.
    /// </summary>
    public class AutoMapperReceivedBillConfiguration : Profile
    {
        public AutoMapperReceivedBillConfiguration()
        {
            CreateMap<THeMove, PocReceivedBillListItemDto>(MemberList.None)
                .ForMember(d => d.AcKeyDisplay, o => o.MapFrom(s => InvoiceHelper.FormatAcKey(s.AcKey)))
                .ForMember(d => d.Receiver, o => o.MapFrom(s => s.AcReceiver))
                .ForMember(d => d.Supplier, o => o.MapFrom(s => s.AcIssuer))
                .ForMember(d => d.SupplierName, o => o.MapFrom(s => s.AcIssuerNavigation != null ? s.AcIssuerNavigation.AcName2 : null))
                .ForMember(d => d.Price, o => o.MapFrom(s => s.AnValue))
                .ForMember(d => d.PriceWithVAT, o => o.MapFrom(s => s.AnForPay))
                .ForMember(d => d.VAT, o => o.MapFrom(s => s.AnVatin))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.AcVerifyStatus))
                .ForMember(d => d.Department, o => o.MapFrom(s => s.AcDept))
                .ForMember(d => d.Sales, o => o.MapFrom(s => s.AcWayOfSale))
                .ForMember(d => d.DocType, o => o.MapFrom(s => s.AcDocType))
                .ForMember(d => d.IssueDate, o => o.MapFrom(s => s.AdDate.HasValue ? s.AdDate.Value.ToString("yyyy-MM-dd") : null))
                .ForMember(d => d.DateDue, o => o.MapFrom(s => s.AdDateDue.HasValue ? s.AdDateDue.Value.ToString("yyyy-MM-dd") : null))
                .ForMember(d => d.Currency, o => o.MapFrom(s => s.AcCurrency));
        }
    }
}
