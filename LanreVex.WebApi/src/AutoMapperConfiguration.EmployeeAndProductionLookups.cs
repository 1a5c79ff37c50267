using System;
using AutoMapper;
using DocumentFormat.OpenXml.Wordprocessing;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperConfiguration : AutoMapper.Profile
    {
        partial void MapEmployeeAndProductionLookups()
        {
            CreateMap<VHrPrsnAutho, Contracts.PaEmployeeCalendarData>()
                .ForMember(p => p.Id, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(p => p.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(p => p.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(p => p.Surname, opt => opt.MapFrom(s => s.AcSurname))
                .ForMember(p => p.FullName, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ForMember(p => p.Active, opt => opt.MapFrom(s => s.AcActive))
                .ForAllMembers(opt => opt.Condition((s, d, m) => (m != null)));
            CreateMap<VHfSetHoldUp, Contracts.HoldUpResponse>()
                .ForMember(p => p.Id, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(p => p.Name, opt => opt.MapFrom(s => s.AcName))
                .ForAllMembers(opt => opt.Condition((s, d, m) => (m != null)));
            CreateMap<THfSetScrap, Contracts.ScrapsResponse>()
                .ForMember(p => p.Id, opt => opt.MapFrom(s => s.AnQid))
                .ForMember(p => p.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(p => p.Active, opt => opt.MapFrom(s => s.AbActive))
                .ForAllMembers(opt => opt.Condition((s, d, m) => (m != null)));
            // The same source view feeds the calendar map above, so a change to its columns
            // affects both results.
            CreateMap<VHrPrsnAutho, Contracts.EducationWorker>()
                .ForMember(p => p.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(p => p.FullName, opt => opt.MapFrom(s => s.AcSurname + " " + s.AcName))
                .ForMember(p => p.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(p => p.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(p => p.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(p => p.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
                .ForAllMembers(opt => opt.Condition((s, d, m) => (m != null)));
            CreateMap<VHrSetPrsnStatus, Contracts.PaPrsnStatus>()
                .ForMember(p => p.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(p => p.RegistryBook, opt => opt.MapFrom(s => s.AcRegistryBook))
                .ForMember(p => p.Type, opt => opt.MapFrom(s => s.AcType))
                .ForAllMembers(opt => opt.Condition((s, d, m) => (m != null)));
            // Municipalities from the table and from the view, under the names the municipality
            // helpers of AutoMapperConfiguration.MemberHelpers.cs pair them with.
            CreateMap<THrSetMunicip, Contracts.PaMunicip>()
                .ForMember(p => p.MunicipCode, opt => opt.MapFrom(s => s.AcMunicipCode))
                .ForMember(p => p.Name, opt => opt.MapFrom(s => s.AcName));
            CreateMap<VHrSetMunicip, Contracts.PaMunicip>()
                .ForMember(p => p.MunicipCode, opt => opt.MapFrom(s => s.AcMunicipCode))
                .ForMember(p => p.Name, opt => opt.MapFrom(s => s.AcName));


            // Every field here resolves to non-null text because each is either coalesced to empty
            // or set to empty, so the null condition below never skips a member except Worker and
            // Name, which stay unset on the target when null.
            CreateMap<Contracts.PaEmployee, THeSetSubj>(MemberList.None)
              .ForMember(p => p.AcReference, opt => opt.MapFrom(s => s.Worker))
              .ForMember(p => p.AcTaxCode, opt => opt.MapFrom(s => s.TaxId ?? string.Empty))
              .ForMember(p => p.AcName, opt => opt.MapFrom(s => s.Name))
              .ForMember(p => p.AcAddress, opt => opt.MapFrom(s => s.Address ?? string.Empty))
              .ForMember(p => p.AcCity, opt => opt.MapFrom(s => s.Post ?? string.Empty))
              .ForMember(p => p.AcCountry, opt => opt.MapFrom(s => s.Country ?? string.Empty))
              .ForMember(p => p.AcLegalName, opt => opt.MapFrom(s => s.TaxIdPrefix ?? string.Empty))
              .ForMember(p => p.AcActive, opt => opt.MapFrom(s => s.Active ?? string.Empty))
              .ForMember(p => p.AcFloor, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcParent, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcCurrency, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcEntrance, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcFax, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcForeignName, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcMedicalCenter, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcMobile, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcNumber, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcOffice, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcPayType, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcState, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcTelephone, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcZipCode, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcEmail, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcUrl, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcRegNo, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcDistrict, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcRegion, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcPostBox, opt => opt.MapFrom(s => string.Empty))
              .ForMember(p => p.AcNote, opt => opt.MapFrom(s => string.Empty))
              .ForAllMembers(opt => opt.Condition((s, d, m) => (m != null)));
        }
    }
}
