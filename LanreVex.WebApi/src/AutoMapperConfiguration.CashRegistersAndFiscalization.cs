using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;
using LanreVex.WebApi.Helpers;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profiles configuration.
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        partial void MapCashRegistersAndFiscalization()
        {

            // Maps a cash register header; the explicit members line up source names whose casing
            // differs from the target.
            CreateMap<THeCashReg, PaCashReg>()
                .ForMember(opt => opt.DocType, opt => opt.MapFrom(s => s.Acdoctype))
                .ForMember(opt => opt.DocYear, opt => opt.MapFrom(s => s.AnDocYear))
                .ForMember(opt => opt.DocNumber, opt => opt.MapFrom(s => s.AnDocNo))
                .ForMember(opt => opt.Clerk, opt => opt.MapFrom(s => s.Anclerk))
                .ForMember(opt => opt.Paymethod, opt => opt.MapFrom(s => s.Acpaymethod))
                .ForMember(opt => opt.Date, opt => opt.MapFrom(s => s.Addate))
                .ForMember(opt => opt.Status, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(opt => opt.Subject, opt => opt.MapFrom(s => s.Acsubject))
                .ForMember(opt => opt.Value, opt => opt.MapFrom(s => s.Anvalue))
                .ForMember(opt => opt.Type, opt => opt.MapFrom(s => s.Actype))
                .ForMember(opt => opt.Paid, opt => opt.MapFrom(s => s.Anpaid))
                .ForMember(opt => opt.CashRegItems, opt => opt.MapFrom(s => s.THeCashRegItem));


            // Maps one cash register item line.
            CreateMap<THeCashRegItem, PaCashRegItem>()
                .ForMember(opt => opt.Amount, opt => opt.MapFrom(s => s.AnAmount))
                .ForMember(opt => opt.LinkDoc, opt => opt.MapFrom(s => s.AcLinkDoc))
                .ForMember(opt => opt.Dept, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(opt => opt.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.PayMethod, opt => opt.MapFrom(s => s.AcPayMethod));

            // The journal for print of one cash register, its header by the map above.
            CreateMap<JournalForPrint, JournalForPrintResult>();
            CreateMap<JournalItem, JournalItemResult>();

            // Empty or null messages are dropped, so Errors is empty exactly when
            // Success is true. For example, FiscErrors "x" with a null ErrorMessage gives ["x"]
            // and Success false.
            CreateMap<FiscalizationResponse, InvoiceFiscalizationResponse>()
                .ForMember(opt => opt.Errors, opt => opt.MapFrom(s => new List<string>() { s.FiscErrors, s.ErrorMessage }.Where(message => !string.IsNullOrEmpty(message))))
                .ForMember(opt => opt.Warnings, opt => opt.MapFrom(s => s.FiscWarnings))
                .ForMember(opt => opt.Success, opt => opt.MapFrom(s => String.IsNullOrEmpty(s.FiscErrors) && String.IsNullOrEmpty(s.ErrorMessage)))
                .IgnoreAllNonExisting();

            // Errors is null, not an empty list, when both Errors and Error are empty.
            // Otherwise it holds one joined string: Errors "A" and Error "B" give ["A B"].
            // Success comes from Result alone, so it can be true while errors are present.
            CreateMap<FiscalizationPaasResponse, InvoiceFiscalizationResponse>()
               .ForMember(opt => opt.Errors, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.Errors) && string.IsNullOrEmpty(s.Error) ? null :
                   new List<string>() { (!string.IsNullOrEmpty(s.Errors) ? s.Errors + " " : "") + s.Error }))
               .ForMember(opt => opt.Warnings, opt => opt.MapFrom(s => s.Warnings))
               .ForMember(opt => opt.Success, opt => opt.MapFrom(s => s.Result))
               .ForMember(opt => opt.FiscControlCode, opt => opt.MapFrom(s => s.ControlCode))
               .ForMember(opt => opt.FiscRetControlCode, opt => opt.MapFrom(s => s.RetControlCode))
               .IgnoreAllNonExisting();

            // Uses the same error and success rules as the FiscalizationResponse map, so change
            // both together to keep the two responses consistent.
            CreateMap<FiscalPrintersRequestsResponse, InvoiceFiscalizationResponse>()
                .ForMember(opt => opt.Errors, opt => opt.MapFrom(s => new List<string>() { s.FiscErrors, s.ErrorMessage }.Where(message => !string.IsNullOrEmpty(message))))
                .ForMember(opt => opt.Warnings, opt => opt.MapFrom(s => s.FiscWarnings))
                .ForMember(opt => opt.Success, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.FiscErrors) && string.IsNullOrEmpty(s.ErrorMessage)))
                .IgnoreAllNonExisting();
        }
    }
}
