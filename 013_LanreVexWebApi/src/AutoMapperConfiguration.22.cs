using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Users;
using LanreVex.WFApi.Contracts;
using LanreVex.Main;
using LanreVex.WebApi.Helpers;
using System;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Domain.Models;
using LanreVex.WebApi.Domain.Models.Pages;
using LanreVex.WebApi.Contracts.EInvoiceProfiles;
using LanreVex.WebApi.Contracts.EFactureMailCommands;
using LanreVex.WebApi.Contracts.EFactureMailAttachments;
using LanreVex.WebApi.Contracts.IndustryEnforcedUsers;
using LanreVex.WebApi.Contracts.CompanyParams;
using LanreVex.WebApi.Contracts.Orders;
using LanreVex.WebApi.Contracts.OrderParams;
using LanreVex.WebApi.Contracts.DocuAuthorPositions;
using LanreVex.WebApi.Contracts.ReconciliationRequestsData;
using LanreVex.WebApi.Contracts.InventList;
using LanreVex.WebApi.Contracts.SourceSystemAssignments;
using LanreVex.WebApi.Contracts.Facilities;
using LanreVex.WebApi.Contracts.Workers;
using LanreVex.WebApiDomain.Models.Documents;
using LanreVex.WebApiDomain.Models.BOMS;
using LanreVex.WebApi.Contracts.IndustryDoc;
using DocumentFormat.OpenXml.VariantTypes;
using SELTATIX.Contracts;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// The fiscal workplace map below derives three values: Open is true for every close type
        /// other than "Z", including null; Clerk falls back to an empty string when ClerkNavigation
        /// is not loaded, for example when the query did not include it; and Taxpayer is true only
        /// when AdRegTime is set and not later than the local server time at mapping, so a future
        /// registration time reads false until it passes.
        /// </summary>
        private void Maps22()
        {
            // Error keeps only the non-empty messages, FiscErrors first, so with both present it
            // holds two entries and with neither it is empty; Success is true exactly when both
            // are null or empty.
            CreateMap<FiscalPrintersRequestsResponse, FiscalPrinterResponse>()
                .ForMember(opt => opt.Error, s => s.MapFrom(s => new List<string> { s.FiscErrors, s.ErrorMessage }
                    .Where(message => !string.IsNullOrEmpty(message))))
                .ForMember(opt => opt.FiscWarnings, s => s.MapFrom(s => s.FiscWarnings))
                .ForMember(opt => opt.Success, s => s.MapFrom(s =>
                    String.IsNullOrEmpty(s.FiscErrors) && String.IsNullOrEmpty(s.ErrorMessage)));
            CreateMap<CertificateRequest, UploadCertificateRequest>()
                .ForMember(opt => opt.Certificate, s => s.MapFrom(s => s.File));
            // Here Error is always built by concatenation, so with no errors it is a single space
            // rather than null or empty, and with only one part it carries a leading or trailing
            // space; read Success, not Error, to tell the outcome.
            CreateMap<UploadCertificateResponse, CertificateResponse>()
                .ForMember(opt => opt.Error, s => s.MapFrom(s => s.FiscErrors + " " + s.Error))
                .ForMember(opt => opt.Warnings, s => s.MapFrom(s => s.fiscWarnings))
                .ForMember(opt => opt.Success, s => s.MapFrom(s => String.IsNullOrEmpty(s.FiscErrors) && String.IsNullOrEmpty(s.Error)));
            CreateMap<RegisterWorkplaceResponse, WorkPlaceRegistrationResponse>()
                .ForMember(opt => opt.Success, s => s.MapFrom(s => s.Result))
                .ForMember(opt => opt.Error, s => s.MapFrom(s => s.Error));

            // Unlike the workplace registration map above, Error is null on success and joins
            // Warnings with Error otherwise, so a failure reply also carries the warnings text.
            CreateMap<RegisterWorkplaceCashResponse, WorkPlaceCashResponse>()
                .ForMember(opt => opt.Success, s => s.MapFrom(s => s.Result))
                .ForMember(opt => opt.Error, s => s.MapFrom(s => s.Result ? null : s.Warnings + " " + s.Error));

            //fiscal work places
            CreateMap<THeFiscalWorkPlace, PaFiscalWorkPlace>()
               .ForMember(dest => dest.WorkPlaceId, m => m.MapFrom(s => s.AnQid))
               .ForMember(dest => dest.Open, m => m.MapFrom(s => s.AcCloseType != "Z"))
               .ForMember(dest => dest.Mobile, m => m.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMobile)))
               .ForMember(dest => dest.MobileType, m => m.MapFrom(s => s.AcMobileType))
               .ForMember(dest => dest.CloseType, m => m.MapFrom(s => s.AcCloseType))
               .ForMember(dest => dest.Description, m => m.MapFrom(s => s.AcDesc))
               .ForMember(dest => dest.Note, m => m.MapFrom(s => s.AcNote))
               .ForMember(dest => dest.StartDate, m => m.MapFrom(s => s.AdStartDate))
               .ForMember(dest => dest.CloseDate, m => m.MapFrom(s => s.AdCloseDate))
               .ForMember(dest => dest.SpecPurpose, m => m.MapFrom(s => s.AcSpecPurpose))
               .ForMember(dest => dest.TimeOut, m => m.MapFrom(s => s.AnTimeOut))
               .ForMember(dest => dest.Street, m => m.MapFrom(s => s.AcStreet))
               .ForMember(dest => dest.HouseNo, m => m.MapFrom(s => s.AcHouseNo))
               .ForMember(dest => dest.HouseNoAdd, m => m.MapFrom(s => s.AcHouseNoAdd))
               .ForMember(dest => dest.City, m => m.MapFrom(s => s.AcCity))
               .ForMember(dest => dest.Post, m => m.MapFrom(s => s.AcPost))
               .ForMember(dest => dest.Municip, m => m.MapFrom(s => s.AcMunicip))
               .ForMember(dest => dest.CadastralNumber, m => m.MapFrom(s => s.AcCadastralNumber))
               .ForMember(dest => dest.CadastralBuildingNumber, m => m.MapFrom(s => s.AcCadastralBuildingNumber))
               .ForMember(dest => dest.CadastralSectionNumber, m => m.MapFrom(s => s.AcCadastralSectionNumber))
               .ForMember(dest => dest.OtherTypeWp, m => m.MapFrom(s => s.AcOtherTypeWp))
               .ForMember(dest => dest.WorkTime, m => m.MapFrom(s => s.AcWorkTime))
               .ForMember(dest => dest.RegTime, m => m.MapFrom(s => s.AdRegTime))
               .ForMember(dest => dest.IDClerk, m => m.MapFrom(s => s.AnClerk))
               .ForMember(dest => dest.Clerk, m => m.MapFrom(s => s.ClerkNavigation != null ? s.ClerkNavigation.AcWorker : string.Empty))
               .ForMember(dest => dest.Taxpayer, m => m.MapFrom(s => s.AdRegTime != null && s.AdRegTime <= DateTime.Now))
                .ForMember
				(
					s => s.ENUCode,
					opt => opt.MapFrom(s => s.AcENUCode)
				)
                .ForMember
				(
					s => s.VATCode,
					opt => opt.MapFrom(s => s.AcVATCode)
				)
                .ForMember
				(
					s => s.WorkPlaceCode,
					opt => opt.MapFrom(s => s.AcWorkPlaceCode)
				)
                .ForMember
				(
					s => s.ERPCode,
					opt => opt.MapFrom(s => s.AcERPCode)
				)
                .ForMember
				(
					s => s.ERPDeveloperCode,
					opt => opt.MapFrom(s => s.AcERPDeveloperCode)
				)
                .ForMember
				(
					s => s.ENUType,
					opt => opt.MapFrom(s => s.AcENUType)
				)
                .ForMember
				(
					s => s.TCRCode,
					opt => opt.MapFrom(s => s.AcTCRCode)
				)
                .ForMember
				(
					s => s.CadastralSectionMunicipality,
					opt => opt.Ignore()
				);
        }
    }
}
