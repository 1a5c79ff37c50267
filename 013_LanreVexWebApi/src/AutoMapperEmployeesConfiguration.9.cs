using System;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
	/// <summary>
	/// Класс конфигурации модели данных для сотрудников
	/// </summary>
	public class AutoMapperEmployeesConfiguration : Profile
	{
		/// <summary>
		/// The constructor is marked obsolete, so any code that calls it directly gets a compiler
		/// warning. AutoMapper builds profiles by reflection when it scans assemblies, which raises
		/// no such warning. Removing the attribute changes only those warnings, not how the maps
		/// are registered.
		/// </summary>
		[Obsolete("Obsolete")]
        public AutoMapperEmployeesConfiguration()
        {

            #region Данные отобразить из VHrPrsnjob в EmployeeJob

            // This map runs one way only, from the view row to the contract model. There is no
            // ReverseMap, so an EmployeeJob cannot be mapped back into VHrPrsnjobView. Most
            // members share the same name on both sides and would map by convention anyway.
            // Listing them with lambdas means that renaming or removing a view property breaks the
            // build here, rather than quietly leaving the contract field at its default.
            // Destination members not listed here are still filled by name matching. Any with no
            // source match stay at their default and are reported by configuration validation.
            // Five flags (AcDetached, AcPublicWork, AcOverTime, AcSecondEmployer, AcFromNet) go
            // through BooleanHelper.FlagToBoolean to become true/false values. A new flag column
            // needs the same treatment. Mapping it directly would send the raw flag value to
            // clients, or fail if the types do not match.
            CreateMap<VHrPrsnjobView, EmployeeJob>()
                .ForMember(opt => opt.AnWrk26, opt => opt.MapFrom(s => s.AnWrk26))
                .ForMember(opt => opt.AnWrk27, opt => opt.MapFrom(s => s.AnWrk27))
                .ForMember(opt => opt.AnWrk28, opt => opt.MapFrom(s => s.AnWrk28))
                .ForMember(opt => opt.AcKey28, opt => opt.MapFrom(s => s.AcKey28))
                .ForMember(opt => opt.AnWrk29, opt => opt.MapFrom(s => s.AnWrk29))
                .ForMember(opt => opt.AnWrk33, opt => opt.MapFrom(s => s.AnWrk33))
                .ForMember(opt => opt.AnWrk34, opt => opt.MapFrom(s => s.AnWrk34))
                .ForMember(opt => opt.AnWrk35, opt => opt.MapFrom(s => s.AnWrk35))
                .ForMember(opt => opt.AnWrk36, opt => opt.MapFrom(s => s.AnWrk36))
                .ForMember(opt => opt.AnWrk37, opt => opt.MapFrom(s => s.AnWrk37))
                .ForMember(opt => opt.AcFc03, opt => opt.MapFrom(s => s.AcFc03))
                .ForMember(opt => opt.AcFc04, opt => opt.MapFrom(s => s.AcFc04))
                .ForMember(opt => opt.AcFc05, opt => opt.MapFrom(s => s.AcFc05))
                .ForMember(opt => opt.AcFc06, opt => opt.MapFrom(s => s.AcFc06))
                .ForMember(opt => opt.AcFc07, opt => opt.MapFrom(s => s.AcFc07))
                .ForMember(opt => opt.AcFc22, opt => opt.MapFrom(s => s.AcFc22))
                .ForMember(opt => opt.AcFc23, opt => opt.MapFrom(s => s.AcFc23))
                .ForMember(opt => opt.AcFc24, opt => opt.MapFrom(s => s.AcFc24))
                .ForMember(opt => opt.AcFc25, opt => opt.MapFrom(s => s.AcFc25))
                .ForMember(opt => opt.AcFc26, opt => opt.MapFrom(s => s.AcFc26))
                .ForMember(opt => opt.AcFc27, opt => opt.MapFrom(s => s.AcFc27))
                .ForMember(opt => opt.AcDetached, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDetached)))
                .ForMember(opt => opt.AcGrossFormula, opt => opt.MapFrom(s => s.AcGrossFormula))
                .ForMember(opt => opt.AcPublicWork, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPublicWork)))
                .ForMember(opt => opt.AcOverTime, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcOverTime)))
                .ForMember(opt => opt.AcCthi, opt => opt.MapFrom(s => s.AcCthi))
                .ForMember(opt => opt.AcBankUnit, opt => opt.MapFrom(s => s.AcBankUnit))
                .ForMember(opt => opt.AcNotice, opt => opt.MapFrom(s => s.AcNotice))
                .ForMember(opt => opt.AcEmploymentContract, opt => opt.MapFrom(s => s.AcEmploymentContract))
                .ForMember(opt => opt.AdEmploymentConDate, opt => opt.MapFrom(s => s.AdEmploymentConDate))
                .ForMember(opt => opt.AcAutoIndexVal, opt => opt.MapFrom(s => s.AcAutoIndexVal))
                .ForMember(opt => opt.AcSecondEmployer, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSecondEmployer)))
                .ForMember(opt => opt.AcSecondEmpl, opt => opt.MapFrom(s => s.AcSecondEmpl))
                .ForMember(opt => opt.AnGross2, opt => opt.MapFrom(s => s.AnGross2))
                .ForMember(opt => opt.AcYuformOd, opt => opt.MapFrom(s => s.AcYuformOd))
                .ForMember(opt => opt.AcYustatusNs, opt => opt.MapFrom(s => s.AcYustatusNs))
                .ForMember(opt => opt.AcCategoryInsure, opt => opt.MapFrom(s => s.AcCategoryInsure))
                .ForMember(opt => opt.AcFromNet, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFromNet)))
                .ForMember(opt => opt.AnNet, opt => opt.MapFrom(s => s.AnNet))
                .ForMember(opt => opt.AcNote, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.AcEmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
                .ForMember(opt => opt.AdEmployedTo, opt => opt.MapFrom(s => s.AdEmployedTo))
                .ForMember(opt => opt.AcFieldSa, opt => opt.MapFrom(s => s.AcFieldSa))
                .ForMember(opt => opt.AcFieldSb, opt => opt.MapFrom(s => s.AcFieldSb))
                .ForMember(opt => opt.AcFieldSc, opt => opt.MapFrom(s => s.AcFieldSc))
                .ForMember(opt => opt.AcFieldSd, opt => opt.MapFrom(s => s.AcFieldSd))
                .ForMember(opt => opt.AcFieldSe, opt => opt.MapFrom(s => s.AcFieldSe))
                .ForMember(opt => opt.AcFieldSf, opt => opt.MapFrom(s => s.AcFieldSf))
                .ForMember(opt => opt.AcFieldSg, opt => opt.MapFrom(s => s.AcFieldSg));
            

            #endregion
        }
	}
}
