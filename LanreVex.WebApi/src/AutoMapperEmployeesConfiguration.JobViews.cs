/*
 * Registers, within one part of an AutoMapper profile, how a VHrPrsnjobView row becomes the
 * EmployeeJob contract used by the v2 API. Running the method only records configuration in the
 * profile; no data is mapped until a mapper built from this profile is used. The map from
 * CreateMap first passes through MapEmployeeJobDetails, and the chain it returns is then extended
 * member by member. Prefixed view columns (An, Ac, Ad) land on unprefixed contract members, flag
 * columns are turned into booleans through BooleanHelper.FlagToBoolean, and members the view
 * cannot supply are ignored.
 */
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
		/// Any code that references this partial method gets an obsolete-member warning carrying
		/// the message "Obsolete". Members set with Ignore(), such as the faktor fields, CalcJob,
		/// CalcDept, IncomeRec, SourceFunding, Extras and PrsnjobDivide, always stay at their
		/// default after mapping. Only ProfEduc is trimmed, and only at the ends; other text
		/// columns pass through as stored. CalcLeaderList is built from CalcLeader: null gives an
		/// empty sequence, and otherwise the text is split on commas with empty pieces dropped. So
		/// "A,,B" yields A and B, while "A, B" yields A and " B", because the pieces are not
		/// trimmed.
		/// </summary>
		[Obsolete("Obsolete")]
        partial void MapJobViews()
        {

            #region Данные отобразить из VHrPrsnjob в EmployeeJob

            // This map runs one way only, from the view row to the contract model. There is no
            // ReverseMap, so an EmployeeJob cannot be mapped back into VHrPrsnjobView. Most
            // members share the same name on both sides and would map by convention anyway.
            // Listing them with lambdas means that renaming or removing a view property breaks the
            // build here, rather than quietly leaving the contract field at its default.
            // Destination members not listed here are still filled by name matching. Any with no
            // source match stay at their default (IgnoreAllNonExisting below).
            // Five flags (AcDetached, AcPublicWork, AcOverTime, AcSecondEmployer, AcFromNet) go
            // through BooleanHelper.FlagToBoolean to become true/false values. A new flag column
            // needs the same treatment. Mapping it directly would send the raw flag value to
            // clients, or fail if the types do not match.
            MapEmployeeJobDetails(CreateMap<VHrPrsnjobView, EmployeeJob>())
                .ForMember(opt => opt.Wrk26, opt => opt.MapFrom(s => s.AnWrk26))
                .ForMember(opt => opt.Wrk27, opt => opt.MapFrom(s => s.AnWrk27))
                .ForMember(opt => opt.Wrk28, opt => opt.MapFrom(s => s.AnWrk28))
                .ForMember(opt => opt.Key28, opt => opt.MapFrom(s => s.AcKey28))
                .ForMember(opt => opt.Wrk29, opt => opt.MapFrom(s => s.AnWrk29))
                .ForMember(opt => opt.Wrk33, opt => opt.MapFrom(s => s.AnWrk33))
                .ForMember(opt => opt.Wrk34, opt => opt.MapFrom(s => s.AnWrk34))
                .ForMember(opt => opt.Wrk35, opt => opt.MapFrom(s => s.AnWrk35))
                .ForMember(opt => opt.Wrk36, opt => opt.MapFrom(s => s.AnWrk36))
                .ForMember(opt => opt.Wrk37, opt => opt.MapFrom(s => s.AnWrk37))
                .ForMember(opt => opt.Fc03, opt => opt.MapFrom(s => s.AcFc03))
                .ForMember(opt => opt.Fc04, opt => opt.MapFrom(s => s.AcFc04))
                .ForMember(opt => opt.Fc05, opt => opt.MapFrom(s => s.AcFc05))
                .ForMember(opt => opt.Fc06, opt => opt.MapFrom(s => s.AcFc06))
                .ForMember(opt => opt.Fc07, opt => opt.MapFrom(s => s.AcFc07))
                .ForMember(opt => opt.Fc22, opt => opt.MapFrom(s => s.AcFc22))
                .ForMember(opt => opt.Fc23, opt => opt.MapFrom(s => s.AcFc23))
                .ForMember(opt => opt.Fc24, opt => opt.MapFrom(s => s.AcFc24))
                .ForMember(opt => opt.Fc25, opt => opt.MapFrom(s => s.AcFc25))
                .ForMember(opt => opt.Fc26, opt => opt.MapFrom(s => s.AcFc26))
                .ForMember(opt => opt.Fc27, opt => opt.MapFrom(s => s.AcFc27))
                .ForMember(opt => opt.Detached, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcDetached)))
                .ForMember(opt => opt.GrossFormula, opt => opt.MapFrom(s => s.AcGrossFormula))
                .ForMember(opt => opt.PublicWork, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPublicWork)))
                .ForMember(opt => opt.OverTime, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcOverTime)))
                .ForMember(opt => opt.Cthi, opt => opt.MapFrom(s => s.AcCthi))
                .ForMember(opt => opt.BankUnit, opt => opt.MapFrom(s => s.AcBankUnit))
                .ForMember(opt => opt.Notice, opt => opt.MapFrom(s => s.AcNotice))
                .ForMember(opt => opt.EmploymentContract, opt => opt.MapFrom(s => s.AcEmploymentContract))
                .ForMember(opt => opt.EmploymentConDate, opt => opt.MapFrom(s => s.AdEmploymentConDate))
                .ForMember(opt => opt.AutoIndexVal, opt => opt.MapFrom(s => s.AcAutoIndexVal))
                .ForMember(opt => opt.SecondEmployer, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSecondEmployer)))
                .ForMember(opt => opt.SecondEmpl, opt => opt.MapFrom(s => s.AcSecondEmpl))
                .ForMember(opt => opt.Gross2, opt => opt.MapFrom(s => s.AnGross2))
                .ForMember(opt => opt.YuformOd, opt => opt.MapFrom(s => s.AcYuformOd))
                .ForMember(opt => opt.YustatusNs, opt => opt.MapFrom(s => s.AcYustatusNs))
                .ForMember(opt => opt.CategoryInsure, opt => opt.MapFrom(s => s.AcCategoryInsure))
                .ForMember(opt => opt.FromNet, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFromNet)))
                .ForMember(opt => opt.Net, opt => opt.MapFrom(s => s.AnNet))
                .ForMember(opt => opt.Note, opt => opt.MapFrom(s => s.AcNote))
                .ForMember(opt => opt.EmploymentType, opt => opt.MapFrom(s => s.AcEmploymentType))
                .ForMember(opt => opt.EmployedTo, opt => opt.MapFrom(s => s.AdEmployedTo))
                .ForMember(opt => opt.FieldSa, opt => opt.MapFrom(s => s.AcFieldSa))
                .ForMember(opt => opt.FieldSb, opt => opt.MapFrom(s => s.AcFieldSb))
                .ForMember(opt => opt.FieldSc, opt => opt.MapFrom(s => s.AcFieldSc))
                .ForMember(opt => opt.FieldSd, opt => opt.MapFrom(s => s.AcFieldSd))
                .ForMember(opt => opt.FieldSe, opt => opt.MapFrom(s => s.AcFieldSe))
                .ForMember(opt => opt.FieldSf, opt => opt.MapFrom(s => s.AcFieldSf))
                .ForMember(opt => opt.FieldSg, opt => opt.MapFrom(s => s.AcFieldSg))
                .ForMember(target => target.FieldSh, opt => opt.MapFrom(s => s.AcFieldSh))
                .ForMember(target => target.FieldSi, opt => opt.MapFrom(s => s.AcFieldSi))
                .ForMember(target => target.FieldSj, opt => opt.MapFrom(s => s.AcFieldSj))
                .ForMember(target => target.Z105igroup, opt => opt.MapFrom(s => s.AcZ105igroup))
                .ForMember(target => target.Z105faktor, opt => opt.Ignore())
                .ForMember(target => target.Z105, opt => opt.MapFrom(s => s.AnZ105))
                .ForMember(target => target.Z106, opt => opt.MapFrom(s => s.AnZ106))
                .ForMember(target => target.IgroupGe, opt => opt.MapFrom(s => s.AcIgroupGe))
                .ForMember(target => target.FaktorGe, opt => opt.Ignore())
                .ForMember(target => target.Z591igroup, opt => opt.MapFrom(s => s.AcZ591igroup))
                .ForMember(target => target.Z591faktorGe, opt => opt.Ignore())
                .ForMember(target => target.Z592igroup, opt => opt.MapFrom(s => s.AcZ592igroup))
                .ForMember(target => target.Z592faktorGe, opt => opt.Ignore())
                .ForMember(target => target.Z118igroup, opt => opt.MapFrom(s => s.AcZ118igroup))
                .ForMember(target => target.Z118faktorGe, opt => opt.Ignore())
                .ForMember(target => target.Z116igroup, opt => opt.MapFrom(s => s.AcZ116igroup))
                .ForMember(target => target.Z116faktorGe, opt => opt.Ignore())
                .ForMember(target => target.Z602, opt => opt.MapFrom(s => s.AnZ602))
                .ForMember(target => target.HoursDtpo, opt => opt.MapFrom(s => s.AnHoursDtpo))
                .ForMember(target => target.BaseMinIncome, opt => opt.MapFrom(s => s.AnBaseMinIncome))
                .ForMember(target => target.FirstEmp, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcFirstEmp)))
                .ForMember(target => target.NewEmpl, opt => opt.MapFrom(s => s.AcNewEmpl))
                .ForMember(target => target.OccupSkp, opt => opt.MapFrom(s => s.AcOccupSkp))
                .ForMember(target => target.ProfEduc, opt => opt.MapFrom(s => s.AcProfEduc.Trim()))
                .ForMember(target => target.ProfEducLvl, opt => opt.MapFrom(s => s.AcProfEducLvl))
                .ForMember(target => target.ProfEducLvlName, opt => opt.MapFrom(s => s.AcProfEducLvlName))
                .ForMember(target => target.CountrySend, opt => opt.MapFrom(s => s.AcCountrySend))
                .ForMember(target => target.PayCurrency, opt => opt.MapFrom(s => s.AcPayCurrency))
                .ForMember(target => target.BaseContrib, opt => opt.MapFrom(s => s.AcBaseContrib))
                .ForMember(target => target.JobCriteria, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcJobCriteria)))
                .ForMember(target => target.WorkingSaturday, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWorkingSaturday)))
                .ForMember(target => target.WorkingSunday, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcWorkingSunday)))
                .ForMember(target => target.IsSpecReduction, opt => opt.MapFrom(s => s.AcIsSpecReduction))
                .ForMember(target => target.OwnerPrivComp, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcOwnerPrivComp)))
                .ForMember(target => target.SubjectDetached, opt => opt.MapFrom(s => s.AcSubjectDetached))
                .ForMember(target => target.DateDetached, opt => opt.MapFrom(s => s.AdDateDetached))
                .ForMember(target => target.DateDetachedEnd, opt => opt.MapFrom(s => s.AdDateDetachedEnd))
                .ForMember(target => target.CompetitionClause, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompetitionClause)))
                .ForMember(target => target.InsureType, opt => opt.MapFrom(s => s.AcInsureType))
                .ForMember(target => target.NewEmplSub, opt => opt.MapFrom(s => s.AcNewEmplSub))
                .ForMember(target => target.AlwaysInSlry, opt => opt.MapFrom(s => s.AcAlwaysInSlry))
                .ForMember(target => target.ReasonType, opt => opt.MapFrom(s => s.AcReasonType))
                .ForMember(target => target.TimeIns, opt => opt.MapFrom(s => s.AdTimeIns))
                .ForMember(target => target.TimeChg, opt => opt.MapFrom(s => s.AdTimeChg))
                .ForMember(target => target.CalcLeader, opt => opt.MapFrom(s => s.CalcLeader))
                .ForMember(target => target.CalcJob, opt => opt.Ignore())
                .ForMember(target => target.CalcDept, opt => opt.Ignore())
                .ForMember(opt => opt.IncomeRec, s => s.Ignore())
                .ForMember(opt => opt.EmployedPercent, s => s.MapFrom(s => s.AnEmployedPercent))
                .ForMember(opt => opt.Zzo, s => s.MapFrom(s => s.AnZzo))
                .ForMember(opt => opt.Pzo, s => s.MapFrom(s => s.AnPzo))
                .ForMember(opt => opt.Mzo, s => s.MapFrom(s => s.AnMzo))
                .ForMember(opt => opt.Ozz, s => s.MapFrom(s => s.AnOzz))
                .ForMember(opt => opt.Ppppdid, s => s.MapFrom(s => s.AnPpppdid))
                .ForMember(opt => opt.BenIntAgree, s => s.MapFrom(s => s.AcBenIntAgree.FlagToBoolean()))
                .ForMember(opt => opt.BenIntAgreeNum, s => s.MapFrom(s => s.AcBenIntAgreeNum))
                .ForMember(opt => opt.SourceFunding, s => s.Ignore())
                .ForMember(opt => opt.Extras, s => s.Ignore())
                .ForMember(opt => opt.PrsnFac3, s => s.Ignore())
                .ForMember(opt => opt.CalcLeaderList, s => s.MapFrom(s => s.CalcLeader == null ? Enumerable.Empty<string>() : (IEnumerable<string>)s.CalcLeader.Split(',', StringSplitOptions.RemoveEmptyEntries)))
                .ForMember(opt => opt.RelatedComp, s => s.MapFrom(s => s.AcRelatedComp))
                .ForMember(opt => opt.ShiftWorkName, s => s.Ignore())
                .ForMember(opt => opt.Column2, s => s.MapFrom(s => s.AcColumn2))
                .ForMember(opt => opt.WorkingHoursText, s => s.MapFrom(s => s.AcWorkingHours))
                .ForMember(opt => opt.CodeEt, s => s.MapFrom(s => s.AcCodeEt))
                .ForMember(opt => opt.InsurancePio, s => s.MapFrom(s => s.AcInsurancePio))
                .ForMember(opt => opt.InsuranceZo, s => s.MapFrom(s => s.AcInsuranceZo))
                .ForMember(opt => opt.PayrollSendingType, s => s.MapFrom(s => s.AcPayrollSendingType))
                .ForMember(opt => opt.MinSalaryReduc, s => s.MapFrom(s => s.AcMinSalaryReduc))
                .ForMember(opt => opt.Zdoh245, s => s.MapFrom(s => s.AcZdoh245))
                .ForMember(opt => opt.DetachedFirst, s => s.MapFrom(s => s.AdDetachedFirst))
                .ForMember(opt => opt.DetachedCount, s => s.MapFrom(s => s.AnDetachedCount))
                .ForMember(opt => opt.DetachedDescr, s => s.MapFrom(s => s.AcDetachedDescr))
                .ForMember(opt => opt.PayRollLangId, s => s.MapFrom(s => s.AcPayRollLangId))
                .ForMember(opt => opt.PrsnjobDivide, s => s.Ignore())
                .ForMember(opt => opt.InsertedFrom, s => s.MapFrom(s => s.AcInsertedFrom))
                .ForMember(opt => opt.FirstEmpTo, s => s.MapFrom(s => s.AdFirstEmpTo))
                .ForMember(opt => opt.IsRetiree, s => s.MapFrom(s => s.AcIsRetiree))
                .ForMember(opt => opt.TarClass, s => s.MapFrom(s => s.AcTarClass))
                .ForMember(opt => opt.TarClassFaktor, s => s.Ignore())
                .ForMember(opt => opt.Miptki, s => s.MapFrom(s => s.AcMiptki))
                .ForMember(opt => opt.IsProbationer, s => s.MapFrom(s => s.AcIsProbationer))
                .ForMember(opt => opt.Z124, s => s.MapFrom(s => s.AnZ124))
                .ForMember(opt => opt.Z1243, s => s.MapFrom(s => s.AnZ1243))
                .ForMember(opt => opt.DeductMioreduc, s => s.MapFrom(s => s.AnDeductMioreduc))
                .ForMember(opt => opt.SubstitutionEmployee, s => s.MapFrom(s => s.AcSubstitutionEmployee))
                .ForMember(opt => opt.NotOzp, s => s.MapFrom(s => s.AcNotOzp.FlagToBoolean()))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(s => s.AnId))
                .ForMember(dest => dest.Dept, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(dest => dest.DeptName2, opt => opt.MapFrom(s => s.AcDeptName2))
                .ForMember(dest => dest.DeptName3, opt => opt.MapFrom(s => s.AcDeptName3))
                .ForMember(dest => dest.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(dest => dest.JobName2, opt => opt.MapFrom(s => s.AcJobName2))
                .ForMember(dest => dest.JobName3, opt => opt.MapFrom(s => s.AcJobName3))
                .ForMember(dest => dest.ActualEducation, opt => opt.MapFrom(s => s.AcActualEducation))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(s => s.AdDate))
                .ForMember(dest => dest.Occup, opt => opt.MapFrom(s => s.AcOccup))
                .ForMember(dest => dest.CostDrv, opt => opt.MapFrom(s => s.AcCostDrv))
                .ForMember(dest => dest.CostDrvName, opt => opt.MapFrom(s => s.AcCostDrvName))
                .ForMember(dest => dest.Leader, opt => opt.MapFrom(s => s.AcLeader))
                .ForMember(dest => dest.LeaderName, opt => opt.MapFrom(s => s.AcLeaderName))
                .ForMember(dest => dest.LeaderSurName, opt => opt.MapFrom(s => s.AcLeaderSurName))
                .ForMember(dest => dest.ActiveOld, opt => opt.MapFrom(s => s.AcActiveOld))
                .ForMember(dest => dest.Active, opt => opt.MapFrom(s => s.AcActive))
                .ForMember(dest => dest.DateEnd, opt => opt.MapFrom(s => s.AdDateEnd))
                .ForMember(dest => dest.Igroup, opt => opt.MapFrom(s => s.AcIgroup))
                .IgnoreAllNonExisting()
                .ForMember(dest => dest.Bank, opt => opt.MapFrom(s => s.AcBank))
                .ForMember(dest => dest.BnkAcctParty, opt => opt.MapFrom(s => s.AcBnkAcctParty))
                .ForMember(dest => dest.PaymentType, opt => opt.MapFrom(s => s.AcPaymentType))
                .ForMember(dest => dest.CreatePayOrd, opt => opt.MapFrom(s => s.AcCreatePayOrd))
                .ForMember(dest => dest.MealsType, opt => opt.MapFrom(s => s.AcMealsType))
                .ForMember(dest => dest.Reduction, opt => opt.MapFrom(s => s.AnReduction))
                .ForMember(dest => dest.PayLoc, opt => opt.MapFrom(s => s.AcPayLoc))
                .ForMember(dest => dest.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(dest => dest.CompetitionClauseDate, opt => opt.Ignore())
                .ForMember(dest => dest.UserIns, opt => opt.Ignore())
                .ForMember(dest => dest.UserChg, opt => opt.Ignore())
                .ForMember(dest => dest.anQId, opt => opt.Ignore());
            

            #endregion
        }
	}
}
