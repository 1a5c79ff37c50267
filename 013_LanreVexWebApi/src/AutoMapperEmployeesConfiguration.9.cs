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
	public partial class AutoMapperEmployeesConfiguration : Profile
	{
		/// <summary>
		/// The constructor is marked obsolete, so any code that calls it directly gets a compiler
		/// warning. AutoMapper builds profiles by reflection when it scans assemblies, which raises
		/// no such warning. Removing the attribute changes only those warnings, not how the maps
		/// are registered.
		/// </summary>
		[Obsolete("Obsolete")]
        private void Maps9()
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
                .ForMember(opt => opt.AcFieldSg, opt => opt.MapFrom(s => s.AcFieldSg))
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
                .ForMember(target => target.CalcDept, opt => opt.MapFrom(s => s.CalcDept))
                .ForMember(opt => opt.Worker, s => s.MapFrom(s => s.CalcIncomeRec))
                .ForMember(opt => opt.AnEmployedPercent, s => s.MapFrom(s => s.AnEmployedPercent))
                .ForMember(opt => opt.AnZzo, s => s.MapFrom(s => s.AnZzo))
                .ForMember(opt => opt.AnPzo, s => s.MapFrom(s => s.AnPzo))
                .ForMember(opt => opt.AnMzo, s => s.MapFrom(s => s.AnMzo))
                .ForMember(opt => opt.AnOzz, s => s.MapFrom(s => s.AnOzz))
                .ForMember(opt => opt.AnPpppdid, s => s.MapFrom(s => s.AnPpppdid))
                .ForMember(opt => opt.Privilege, s => s.MapFrom(s => s.AcBenIntAgree.FlagToBoolean()))
                .ForMember(opt => opt.PrivilegeNum, s => s.MapFrom(s => s.AcBenIntAgreeNum))
                .ForMember(opt => opt.FundingType, s => s.MapFrom(s => s.CalcSourceFunding))
                .ForMember(opt => opt.Extras, s => s.MapFrom(s => s.CalcExtras))
                .ForMember(opt => opt.ExperienceYearMonth, s => s.MapFrom(s => s.CalcPrsnFac3))
                .ForMember(opt => opt.Team, s => s.MapFrom(s => s.CalcLeader == null ? Enumerable.Empty<string>() : (IEnumerable<string>)s.CalcLeader.Split(',', StringSplitOptions.RemoveEmptyEntries)))
                .ForMember(opt => opt.RelatedCompany, s => s.MapFrom(s => s.AcRelatedComp))
                .ForMember(opt => opt.WorkingProfile, s => s.MapFrom(s => s.CalcShiftWorkName))
                .ForMember(opt => opt.LaborCondition, s => s.MapFrom(s => s.AcColumn2))
                .ForMember(opt => opt.WorkWeek, s => s.MapFrom(s => s.AcWorkingHours))
                .ForMember(opt => opt.EtCode, s => s.MapFrom(s => s.AcCodeEt))
                .ForMember(opt => opt.PioSignNumber, s => s.MapFrom(s => s.AcInsurancePio))
                .ForMember(opt => opt.ZoSignNumber, s => s.MapFrom(s => s.AcInsuranceZo))
                .ForMember(opt => opt.PaySheetOption, s => s.MapFrom(s => s.AcPayrollSendingType))
                .ForMember(opt => opt.ReduceSalary, s => s.MapFrom(s => s.AcMinSalaryReduc))
                .ForMember(opt => opt.Zdoh, s => s.MapFrom(s => s.AcZdoh245))
                .ForMember(opt => opt.DetachedFirst, s => s.MapFrom(s => s.AdDetachedFirst))
                .ForMember(opt => opt.DetachedCount, s => s.MapFrom(s => s.AnDetachedCount))
                .ForMember(opt => opt.DetachedDescr, s => s.MapFrom(s => s.AcDetachedDescr))
                .ForMember(opt => opt.PayRollLanguage, s => s.MapFrom(s => s.AcPayRollLangId))
                .ForMember(opt => opt.JobTypeShare, s => s.MapFrom(s => s.CalcPrsnjobDivide))
                .ForMember(opt => opt.IsFromBench, s => s.MapFrom(s => s.AcInsertedFrom))
                .ForMember(opt => opt.FirstEmpTo, s => s.MapFrom(s => s.AdFirstEmpTo))
                .ForMember(opt => opt.IsRetiree, s => s.MapFrom(s => s.AcIsRetiree))
                .ForMember(opt => opt.StateJobClass, s => s.MapFrom(s => s.AcTarClass))
                .ForMember(opt => opt.StateJobFactor, s => s.MapFrom(s => s.CalcTarClassFaktor))
                .ForMember(opt => opt.PariFactor, s => s.MapFrom(s => s.AcMiptki))
                .ForMember(opt => opt.IsProbationer, s => s.MapFrom(s => s.AcIsProbationer))
                .ForMember(opt => opt.ProfStep, s => s.MapFrom(s => s.AnZ124))
                .ForMember(opt => opt.ProfStepNextMonth, s => s.MapFrom(s => s.AnZ1243))
                .ForMember(opt => opt.DeductMioReduc, s => s.MapFrom(s => s.AnDeductMioreduc))
                .ForMember(opt => opt.SubstitutionEmployee, s => s.MapFrom(s => s.AcSubstitutionEmployee))
                .ForMember(opt => opt.NotOzp, s => s.MapFrom(s => s.AcNotOzp.FlagToBoolean()))
                .ForMember(dest => dest.ID, opt => opt.MapFrom(s => s.AnId))
                .ForMember(dest => dest.DeptID, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.DeptName, opt => opt.MapFrom(s => s.AcDeptName2))
                .ForMember(dest => dest.DivisionName, opt => opt.MapFrom(s => s.AcDeptName3))
                .ForMember(dest => dest.JobID, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(dest => dest.JobName, opt => opt.MapFrom(s => s.AcJobName2))
                .ForMember(dest => dest.PositionName, opt => opt.MapFrom(s => s.AcJobName3))
                .ForMember(dest => dest.Level, opt => opt.MapFrom(s => s.AcActualEducation))
                .ForMember(dest => dest.AppointmentDate, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.Occupation, opt => opt.MapFrom(s => s.AcOccup))
                .ForMember(dest => dest.OccupationID, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.OccupationName, opt => opt.MapFrom(s => s.AcCostDrvName))
                .ForMember(dest => dest.SupervisorID, opt => opt.MapFrom(s => s.AcLeader))
                .ForMember(dest => dest.SupervisorName, opt => opt.MapFrom(s => s.AcLeaderName))
                .ForMember(dest => dest.SupervisorSurName, opt => opt.MapFrom(s => s.AcLeaderSurName))
                .ForMember(dest => dest.StatusID, opt => opt.MapFrom(s => s.AcActiveOld))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.AcActive))
                .ForMember(dest => dest.DismissalDate, opt => opt.MapFrom(s => s.AdDateEnd))
                .ForMember(dest => dest.Category, opt => opt.MapFrom(s => s.AcIgroup))
                .ForMember(dest => dest.Bid, opt => opt.MapFrom(s => s.CalcFaktor))
                .ForMember(dest => dest.CategoryStartID, opt => opt.MapFrom(s => s.CalcIgroupStart))
                .ForMember(dest => dest.CategoryStart, opt => opt.MapFrom(s => s.CalcFaktorstart))
                .ForMember(dest => dest.CategoryEndID, opt => opt.MapFrom(s => s.CalcIgroupEnd))
                .ForMember(dest => dest.CategoryEnd, opt => opt.MapFrom(s => s.CalcFaktorend))
                .ForMember(dest => dest.Bank, opt => opt.MapFrom(s => s.AcBank))
                .ForMember(dest => dest.Account, opt => opt.MapFrom(s => s.AcBnkAcctParty))
                .ForMember(dest => dest.PaymentType, opt => opt.MapFrom(s => s.AcPaymentType))
                .ForMember(dest => dest.CreatePayOrder, opt => opt.MapFrom(s => s.AcCreatePayOrd))
                .ForMember(dest => dest.MealsType, opt => opt.MapFrom(s => s.AcMealsType))
                .ForMember(dest => dest.Discount, opt => opt.MapFrom(s => s.AnReduction))
                .ForMember(dest => dest.PayLocation, opt => opt.MapFrom(s => s.AcPayLoc));
            

            #endregion
        }
	}
}
