using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WFApi.Contracts;
using LanreVex.WebApi.Helpers;
using System;
using System.Collections.Generic;
using LanreVex.WebApiDomain.Models;
using DocumentFormat.OpenXml.VariantTypes;
using SELTATIX.Contracts;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : Profile
    {
        /// <summary>
        /// The fiscal workplace map below derives three values: IsActive is true for every close type
        /// other than "Z", including null; ClerkName falls back to an empty string when ClerkNavigation
        /// is not loaded, for example when the query did not include it; and IsRegistered is true only
        /// when AdRegTime is set and not later than the local server time at mapping, so a future
        /// registration time reads false until it passes.
        /// </summary>
        partial void MapFiscalPrintersAndWorkplaces()
        {
            // Errors keeps only the non-empty messages, FiscErrors first, so with both present it
            // holds two entries and with neither it is empty; Success is true exactly when both
            // are null or empty.
            CreateMap<FiscalPrintersRequestsResponse, FiscalPrinterResponse>()
                .ForMember(opt => opt.Errors, s => s.MapFrom(s => new List<string> { s.FiscErrors, s.ErrorMessage }
                    .Where(message => !string.IsNullOrEmpty(message))))
                .ForMember(opt => opt.Warnings, s => s.MapFrom(s => s.FiscWarnings))
                .ForMember(opt => opt.Success, s => s.MapFrom(s =>
                    String.IsNullOrEmpty(s.FiscErrors) && String.IsNullOrEmpty(s.ErrorMessage)))
                .ForMember(opt => opt.DocType, s => s.Ignore());
            CreateMap<MediaResponse, FiscalPrinterMediaResponse>();
            CreateMap<MediaRequest, FiscalPrinterMediaRequest>();
            CreateMap<FiscalPrinterMediaResponse, MediaResponse>();
            CreateMap<InvoiceFiscalizationPrintersResponsesRequest, FiscalPrintersResponsesRequest>();
            CreateMap<FiscalPrintersResponsesResponse, InvoiceFiscalizationPrintersResponsesResponse>();
            // The printer's supported methods are the names of its commands.
            CreateMap<DocTypeSupportedMethodsResponse, DocTypeSupportedMethods>()
                .ForMember(opt => opt.SupportedMethods, s => s.MapFrom(s => s.Commands.Select(c => c.CommandName)));
            CreateMap<CertificateRequest, UploadCertificateRequest>()
                .ForMember(opt => opt.Content, s => s.MapFrom(s => s.File));
            // Here Errors is always built by concatenation, so with no errors it is a single space
            // rather than null or empty, and with only one part it carries a leading or trailing
            // space; read IsSuccessful, not Errors, to tell the outcome.
            CreateMap<UploadCertificateResponse, CertificateResponse>()
                .ForMember(opt => opt.Errors, s => s.MapFrom(s => s.FiscErrors + " " + s.Error))
                .ForMember(opt => opt.Warnings, s => s.MapFrom(s => s.fiscWarnings))
                .ForMember(opt => opt.IsSuccessful, s => s.MapFrom(s => String.IsNullOrEmpty(s.FiscErrors) && String.IsNullOrEmpty(s.Error)));
            CreateMap<RegisterWorkplaceResponse, WorkPlaceRegistrationResponse>()
                .ForMember(opt => opt.IsSuccessful, s => s.MapFrom(s => s.Result))
                .ForMember(opt => opt.Errors, s => s.MapFrom(s => s.Error));

            // Unlike the workplace registration map above, Errors is null on success and joins
            // Warnings with Error otherwise, so a failure reply also carries the warnings text.
            CreateMap<RegisterWorkplaceCashResponse, WorkPlaceCashResponse>()
                .ForMember(opt => opt.IsSuccessful, s => s.MapFrom(s => s.Result))
                .ForMember(opt => opt.Errors, s => s.MapFrom(s => s.Result ? null : s.Warnings + " " + s.Error));
            CreateMap<WorkPlaceCashRequest, RegisterWorkPlaceCashRequest>();

            //fiscal work places
            CreateMap<THeFiscalWorkPlace, PaFiscalWorkPlace>()
               .ForMember(dest => dest.QId, m => m.MapFrom(s => s.AnQid))
               .ForMember(dest => dest.IsActive, m => m.MapFrom(s => s.AcCloseType != "Z"))
               .ForMember(dest => dest.IsMobile, m => m.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMobile)))
               .ForMember(dest => dest.MobileType, m => m.MapFrom(s => s.AcMobileType))
               .ForMember(dest => dest.CloseType, m => m.MapFrom(s => s.AcCloseType))
               .ForMember(dest => dest.Description, m => m.MapFrom(s => s.AcDesc))
               .ForMember(dest => dest.Note, m => m.MapFrom(s => s.AcNote))
               .ForMember(dest => dest.StartDate, m => m.MapFrom(s => s.AdStartDate))
               .ForMember(dest => dest.CloseDate, m => m.MapFrom(s => s.AdCloseDate))
               .ForMember(dest => dest.SpecialPurpose, m => m.MapFrom(s => s.AcSpecPurpose))
               .ForMember(dest => dest.TimeOut, m => m.MapFrom(s => s.AnTimeOut))
               .ForMember(dest => dest.Street, m => m.MapFrom(s => s.AcStreet))
               .ForMember(dest => dest.HouseNumber, m => m.MapFrom(s => s.AcHouseNo))
               .ForMember(dest => dest.HouseNumberAdditional, m => m.MapFrom(s => s.AcHouseNoAdd))
               .ForMember(dest => dest.City, m => m.MapFrom(s => s.AcCity))
               .ForMember(dest => dest.Post, m => m.MapFrom(s => s.AcPost))
               .ForMember(dest => dest.Municip, m => m.MapFrom(s => s.AcMunicip))
               .ForMember(dest => dest.CadastralNumber, m => m.MapFrom(s => s.AcCadastralNumber))
               .ForMember(dest => dest.CadastralBuildingNumber, m => m.MapFrom(s => s.AcCadastralBuildingNumber))
               .ForMember(dest => dest.CadastralSectionNumber, m => m.MapFrom(s => s.AcCadastralSectionNumber))
               .ForMember(dest => dest.OtherType, m => m.MapFrom(s => s.AcOtherTypeWp))
               .ForMember(dest => dest.WorkTime, m => m.MapFrom(s => s.AcWorkTime))
               .ForMember(dest => dest.RegTime, m => m.MapFrom(s => s.AdRegTime))
               .ForMember(dest => dest.Clerk, m => m.MapFrom(s => s.AnClerk))
               .ForMember(dest => dest.ClerkName, m => m.MapFrom(s => s.ClerkNavigation != null ? s.ClerkNavigation.AcWorker : string.Empty))
               .ForMember(dest => dest.IsRegistered, m => m.MapFrom(s => s.AdRegTime != null && s.AdRegTime <= DateTime.Now))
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
               .ForMember(dest => dest.MunicipId, m => m.Ignore())
               .ForMember(dest => dest.Currency, m => m.Ignore())
               .ForMember(dest => dest.Name, m => m.MapFrom(s => s.AcName));

            // Fiscal devices, templates, workplace cash entries and tip fiscalisations: the
            // contracts of the first three keep the column names; the device's template name and
            // backup flag as the member helpers of AutoMapperConfiguration.MemberHelpers.cs give
            // them. Projected by the fiscal device, template
            // and workplace controllers.
            CreateMap<THeFiscDevice, PaFiscDevice>()
               .ForMember(dest => dest.TemplateName, MapFiscDeviceTemplateName)
               .ForMember(dest => dest.AbBackup, MapFiscDeviceBackup);
            CreateMap<THeFiscTemplate, PaFiscTemplate>();
            CreateMap<THeFiscalWorkPlaceCash, PaFiscalWorkPlaceCash>();
            CreateMap<THeMoveTipFiscalisation, MoveTipFiscalization>()
               .ForMember(dest => dest.MoveQid, m => m.MapFrom(s => s.AnMoveQid))
               .ForMember(dest => dest.Value, m => m.MapFrom(s => s.AnValue))
               .ForMember(dest => dest.Error, m => m.MapFrom(s => s.AcError))
               .ForMember(dest => dest.Fiscalised, m => m.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFiscalised)))
               .ForMember(dest => dest.PayMethod, m => m.MapFrom(s => s.AcPayMethod))
               .ForMember(dest => dest.Type, m => m.MapFrom(s => s.AcType))
               .ForMember(dest => dest.Percent, m => m.MapFrom(s => s.AnPercent));
        }
    }
}
