using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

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
        private void Maps21()
        {

            // Maps a cash register header; the explicit members line up source names whose casing
            // differs from the target.
            CreateMap<THeCashReg, PaCashReg>()
                .ForMember(opt => opt.AcDocType, opt => opt.MapFrom(s => s.Acdoctype))
                .ForMember(opt => opt.AnDocYear, opt => opt.MapFrom(s => s.AnDocYear))
                .ForMember(opt => opt.AnDocNo, opt => opt.MapFrom(s => s.AnDocNo))
                .ForMember(opt => opt.AnClerk, opt => opt.MapFrom(s => s.Anclerk))
                .ForMember(opt => opt.AcPayMethod, opt => opt.MapFrom(s => s.Acpaymethod))
                .ForMember(opt => opt.AdDate, opt => opt.MapFrom(s => s.Addate))
                .ForMember(opt => opt.AcStatus, opt => opt.MapFrom(s => s.AcStatus))
                .ForMember(opt => opt.AcSubject, opt => opt.MapFrom(s => s.Acsubject))
                .ForMember(opt => opt.AnValue, opt => opt.MapFrom(s => s.Anvalue))
                .ForMember(opt => opt.AcType, opt => opt.MapFrom(s => s.Actype))
                .ForMember(opt => opt.AnPaid, opt => opt.MapFrom(s => s.Anpaid));


            // Maps one cash register item line.
            CreateMap<THeCashRegItem, PaCashRegItem>()
                .ForMember(opt => opt.AnAmount, opt => opt.MapFrom(s => s.AnAmount))
                .ForMember(opt => opt.AcLinkDoc, opt => opt.MapFrom(s => s.AcLinkDoc))
                .ForMember(opt => opt.AcDept, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(opt => opt.AcName, opt => opt.MapFrom(s => s.AcName))
                .ForMember(opt => opt.AcPayMethod, opt => opt.MapFrom(s => s.AcPayMethod));

            // Empty or null messages are dropped, so ValidationErrors is empty exactly when
            // Fiscalized is true. For example, FiscErrors "x" with a null ErrorMessage gives ["x"]
            // and Fiscalized false.
            CreateMap<FiscalizationResponse, InvoiceFiscalizationResponse>()
                .ForMember(opt => opt.ValidationErrors, opt => opt.MapFrom(s => new List<string>() { s.FiscErrors, s.ErrorMessage }.Where(message => !string.IsNullOrEmpty(message))))
                .ForMember(opt => opt.ValidationWarnings, opt => opt.MapFrom(s => s.FiscWarnings))
                .ForMember(opt => opt.Fiscalized, opt => opt.MapFrom(s => String.IsNullOrEmpty(s.FiscErrors) && String.IsNullOrEmpty(s.ErrorMessage)));

            // ValidationErrors is null, not an empty list, when both Errors and Error are empty.
            // Otherwise it holds one joined string: Errors "A" and Error "B" give ["A B"].
            // Fiscalized comes from Result alone, so it can be true while errors are present.
            CreateMap<FiscalizationPaasResponse, InvoiceFiscalizationResponse>()
               .ForMember(opt => opt.ValidationErrors, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.Errors) && string.IsNullOrEmpty(s.Error) ? null :
                   new List<string>() { (!string.IsNullOrEmpty(s.Errors) ? s.Errors + " " : "") + s.Error }))
               .ForMember(opt => opt.ValidationWarnings, opt => opt.MapFrom(s => s.Warnings))
               .ForMember(opt => opt.Fiscalized, opt => opt.MapFrom(s => s.Result))
               .ForMember(opt => opt.ControlCode, opt => opt.MapFrom(s => s.ControlCode))
               .ForMember(opt => opt.RetControlCode, opt => opt.MapFrom(s => s.RetControlCode));

            // Uses the same error and success rules as the FiscalizationResponse map, so change
            // both together to keep the two responses consistent.
            CreateMap<FiscalPrintersRequestsResponse, InvoiceFiscalizationResponse>()
                .ForMember(opt => opt.ValidationErrors, opt => opt.MapFrom(s => new List<string>() { s.FiscErrors, s.ErrorMessage }.Where(message => !string.IsNullOrEmpty(message))))
                .ForMember(opt => opt.ValidationWarnings, opt => opt.MapFrom(s => s.FiscWarnings))
                .ForMember(opt => opt.Fiscalized, opt => opt.MapFrom(s => string.IsNullOrEmpty(s.FiscErrors) && string.IsNullOrEmpty(s.ErrorMessage)));
        }
    }
}
