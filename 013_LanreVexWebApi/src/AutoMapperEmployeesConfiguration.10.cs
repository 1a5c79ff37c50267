using System;
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Constants;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApi.Extensions;

namespace LanreVex.WebApi
{
    /// <summary>
    /// AutoMapper profile that holds the mapping from the HR job view row to the v2 EmployeeJob
    /// contract.
    /// </summary>
    public class AutoMapperEmployeesConfiguration : Profile
    {
        /// <summary>
        /// Maps are registered in the constructor, which AutoMapper runs once when the profile is
        /// added to its configuration.
        /// </summary>
        public AutoMapperEmployeesConfiguration()
        {
            // Every pair below is named explicitly because the view's column names do not match
            // the contract's property names, so AutoMapper's name matching would not pair them.
            // Target members not listed here are filled only when a source member of the same name
            // exists. Renaming a view column or a contract property means updating the matching
            // line, or the value is silently left at its default.
            CreateMap<VHrPrsnjobView, EmployeeJob>()
				.ForMember(target => target.EmployeeCode, opt => opt.MapFrom(s => s.AcFieldSh))
				.ForMember(target => target.DepartmentCode, opt => opt.MapFrom(s => s.AcFieldSi))
				.ForMember(target => target.PositionCode, opt => opt.MapFrom(s => s.AcFieldSj))
				.ForMember(target => target.StaffUnitCode, opt => opt.MapFrom(s => s.AcZ105igroup))
				.ForMember(target => target.CoefficientAmount, opt => opt.MapFrom(s => s.CalcZ105faktor))
				.ForMember(target => target.ZoneCode, opt => opt.MapFrom(s => s.AnZ105))
				.ForMember(target => target.AccessLvlCode, opt => opt.MapFrom(s => s.AnZ106))
				.ForMember(target => target.AccessLvlGroupCode, opt => opt.MapFrom(s => s.AcIgroupGe))
				.ForMember(target => target.AccessLvlCoefficientAmount, opt => opt.MapFrom(s => s.CalcFaktorGe))
				.ForMember(target => target.OrgInitReasonCode, opt => opt.MapFrom(s => s.AcZ591igroup))
				.ForMember(target => target.OrgInitReasonCoefficientAmount, opt => opt.MapFrom(s => s.CalcZ591faktorGe))
				.ForMember(target => target.OrgInitReasonKindCode, opt => opt.MapFrom(s => s.AcZ592igroup))
				.ForMember(target => target.OrgInitReasonKindCoefficientAmount, opt => opt.MapFrom(s => s.CalcZ592faktorGe))
				.ForMember(target => target.WanderKindCode, opt => opt.MapFrom(s => s.AcZ118igroup))
				.ForMember(target => target.WanderKindCoefficientAmount, opt => opt.MapFrom(s => s.CalcZ118faktorGe))
				.ForMember(target => target.ConcurrentPositionReasonCode, opt => opt.MapFrom(s => s.AcZ116igroup))
				.ForMember(target => target.ConcurrentPositionReasonCoefficientAmount, opt => opt.MapFrom(s => s.CalcZ116faktorGe))
				.ForMember(target => target.RespectWageCoefficient, opt => opt.MapFrom(s => s.AnZ602))
				.ForMember(target => target.WorkHoursOnCountryToAmount, opt => opt.MapFrom(s => s.AnHoursDtpo))
				.ForMember(target => target.BudgetFundingMinimumAmount, opt => opt.MapFrom(s => s.AnBaseMinIncome))
				.ForMember(target => target.IsFirstJob, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFirstEmp)))
				.ForMember(target => target.HiringCodes, opt => opt.MapFrom(s => s.AcNewEmpl))
				.ForMember(target => target.OccupationCode, opt => opt.MapFrom(s => s.AcOccupSkp))
				.ForMember(target => target.ProfEducCode, opt => opt.MapFrom(s => s.AcProfEduc.Trim()))
				.ForMember(target => target.ProfEducLvlCode, opt => opt.MapFrom(s => s.AcProfEducLvl))
				.ForMember(target => target.ProfEducLvlName, opt => opt.MapFrom(s => s.AcProfEducLvlName))
				.ForMember(target => target.PayCountry, opt => opt.MapFrom(s => s.AcCountrySend))
				.ForMember(target => target.PayCurrency, opt => opt.MapFrom(s => s.AcPayCurrency))
				.ForMember(target => target.SentLocation, opt => opt.MapFrom(s => s.AcBaseContrib))
				.ForMember(target => target.IsPayCriteria, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcJobCriteria)))
				.ForMember(target => target.IsWorkingSaturday, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWorkingSaturday)))
				.ForMember(target => target.IsWorkingSunday, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWorkingSunday)))
				.ForMember(target => target.IsHealthClass, opt => opt.MapFrom(s => s.AcIsSpecReduction))
				.ForMember(target => target.IsSysSector, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcOwnerPrivComp)))
				.ForMember(target => target.SubjectDetach, opt => opt.MapFrom(s => s.AcSubjectDetached))
				.ForMember(target => target.DateEnd, opt => opt.MapFrom(s => s.AdDateDetached))
				.ForMember(target => target.DateEndTo, opt => opt.MapFrom(s => s.AdDateDetachedEnd))
				.ForMember(target => target.IsLimitWage, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompetitionClause)))
				.ForMember(target => target.ExpConCodes, opt => opt.MapFrom(s => s.AcInsureType))
				.ForMember(target => target.EconomyCodes, opt => opt.MapFrom(s => s.AcNewEmplSub))
				.ForMember(target => target.BonusCodes, opt => opt.MapFrom(s => s.AcAlwaysInSlry))
				.ForMember(target => target.EndReasonCode, opt => opt.MapFrom(s => s.AcReasonType))
				.ForMember(target => target.TimeIns, opt => opt.MapFrom(s => s.AdTimeIns))
				.ForMember(target => target.TimeChange, opt => opt.MapFrom(s => s.AdTimeChg))
				.ForMember(target => target.CalcLeader, opt => opt.MapFrom(s => s.CalcLeader))
				.ForMember(target => target.CalcJob, opt => opt.MapFrom(s => s.CalcJob))
				.ForMember(target => target.CalcDept, opt => opt.MapFrom(s => s.CalcDept));
        }
    }
}
