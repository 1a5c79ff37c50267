/*
 * Carries one job record of an employee: department, job and leader codes with their names, pay
 * grades and factors, bank and payment settings, working hours, insurance and detachment data, and
 * many numbered amounts and codes. Most strings default to an empty string, while nullable numbers
 * and dates default to null. Absent text therefore reads as empty, but absent amounts read as
 * null. Instances travel on their own or in the list inside EmployeeJobSaveRequest.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts.v2;

public class EmployeeJob
{
    /// <summary>
    /// Worker ties the job to an employee. EmployeeJobSaveRequest also carries a Worker beside its
    /// list, and this class does not check that the two match.
    /// </summary>
    public string Worker { get; set; } = string.Empty;
    public int Id { get; set; }
    /// <summary>
    /// Codes such as Dept, Job, CostDrv and Leader have name fields beside them. These are kept
    /// separately, so changing a code does not update its names.
    /// </summary>
    public string Dept { get; set; } = string.Empty;
    public string DeptName2 { get; set; } = string.Empty;
    public string DeptName3 { get; set; } = string.Empty;
    public string Job { get; set; } = string.Empty;
    public string JobName2 { get; set; } = string.Empty;
    public string JobName3 { get; set; } = string.Empty;
    public string ActualEducation { get; set; } = string.Empty;
    public DateTime? Date { get; set; }
    public string Occup { get; set; } = string.Empty;
    /// <summary>
    /// CostDrv is declared nullable but starts as an empty string, so it is null only when a caller
    /// sets it to null.
    /// </summary>
    public string? CostDrv { get; set; } = string.Empty;
    public string CostDrvName { get; set; } = string.Empty;
    public string Leader { get; set; } = string.Empty;
    public string LeaderName { get; set; } = string.Empty;
    public string LeaderSurName { get; set; } = string.Empty;
    /// <summary>
    /// Active and ActiveOld are strings, not booleans, and the type puts no limit on their text.
    /// </summary>
    public string ActiveOld { get; set; } = string.Empty;
    public string Active { get; set; } = string.Empty;
    public DateTime? DateEnd { get; set; }
    public string Igroup { get; set; } = string.Empty;
    /// <summary>
    /// Faktor, Faktorstart and Faktorend are non-nullable, so an unset factor reads as 0 and cannot
    /// be told apart from a real zero.
    /// </summary>
    public decimal Faktor { get; set; }
    public string IgroupStart { get; set; } = string.Empty;
    public decimal Faktorstart { get; set; }
    public string IgroupEnd { get; set; } = string.Empty;
    public decimal Faktorend { get; set; }
    /// <summary>
    /// BnkAcctNo is a nullable int while the other bank fields are strings, so it holds only whole
    /// numbers within int range.
    /// </summary>
    public string Bank { get; set; } = string.Empty;
    public string BnkAcctParty { get; set; } = string.Empty;
    public string PaymentType { get; set; } = string.Empty;
    public string CreatePayOrd { get; set; } = string.Empty;
    public string MealsType { get; set; } = string.Empty;

    public decimal? Reduction { get; set; }
    public string PayLoc { get; set; } = string.Empty;
    /// <summary>
    /// Wrk01 through Wrk29 are nullable decimals, so null marks an amount that was not given,
    /// distinct from an actual 0.
    /// </summary>
    public decimal? Wrk01 { get; set; }
    public decimal? Wrk02 { get; set; }
    public decimal? Wrk03 { get; set; }
    public decimal? Wrk04 { get; set; }
    public decimal? Wrk05 { get; set; }
    public decimal? Wrk06 { get; set; }
    public decimal? Wrk07 { get; set; }
    public decimal? Wrk08 { get; set; }
    public decimal? Wrk09 { get; set; }
    public decimal? Wrk10 { get; set; }
    public decimal? Wrk11 { get; set; }
    public decimal? Wrk12 { get; set; }
    public decimal? Wrk13 { get; set; }
    public decimal? Wrk14 { get; set; }
    public decimal? Wrk15 { get; set; }
    public decimal? Wrk16 { get; set; }
    public decimal? Wrk17 { get; set; }
    public decimal? Wrk18 { get; set; }
    public decimal? Wrk19 { get; set; }
    public decimal? Wrk20 { get; set; }
    public decimal? Wrk21 { get; set; }
    public decimal? Inv00 { get; set; }
    public decimal? Inv01 { get; set; }
    public decimal? Inv10 { get; set; }
    public decimal? Inv11 { get; set; }
    public bool SlryByCa { get; set; }
    public int? BnkAcctNo { get; set; }
    /// <summary>
    /// Working hours are doubles while most amounts are decimals. WorkingDaysInWeek is an int but
    /// WorkingDaysInWeekSett is a double, so copying the latter into the former needs an explicit
    /// cast, which drops any fraction.
    /// </summary>
    public double? WorkingHours { get; set; }
    public double? WorkingHoursSett { get; set; }
    public int? WorkingDaysInWeek { get; set; }
    public double? WorkingDaysInWeekSett { get; set; }
    /// <summary>
    /// ShiftType starts empty, while ShiftWorkName and WorkingHoursText start as null.
    /// </summary>
    public string ShiftType { get; set; } = string.Empty;
    public string BnkAcctType { get; set; } = string.Empty;
    public string BeneLosinc { get; set; } = string.Empty;
    public string BeneLos { get; set; } = string.Empty;
    public string Route { get; set; } = string.Empty;
    public decimal? Inv20 { get; set; }
    public decimal? Inv21 { get; set; }
    public decimal? Inv30 { get; set; }
    public decimal? Inv31 { get; set; }
    public string Currency { get; set; } = string.Empty;
    public decimal? Wrk22 { get; set; }
    public decimal? Wrk23 { get; set; }
    public decimal? Wrk24 { get; set; }
    public decimal? Wrk25 { get; set; }
    public decimal? Wrk26 { get; set; }
    public decimal? Wrk27 { get; set; }
    public decimal? Wrk28 { get; set; }
    public string Key28 { get; set; } = string.Empty;
    public decimal? Wrk29 { get; set; }
    /// <summary>
    /// Wrk33 to Wrk37 are non-nullable, unlike the earlier Wrk amounts. They read 0 when not
    /// supplied, so a caller cannot tell unset from zero.
    /// </summary>
    public decimal Wrk33 { get; set; }
    public decimal Wrk34 { get; set; }
    public decimal Wrk35 { get; set; }
    public decimal Wrk36 { get; set; }
    public decimal Wrk37 { get; set; }
    public string Fc03 { get; set; } = string.Empty;
    public string Fc04 { get; set; } = string.Empty;
    public string Fc05 { get; set; } = string.Empty;
    public string Fc06 { get; set; } = string.Empty;
    public string Fc07 { get; set; } = string.Empty;
    public string Fc22 { get; set; } = string.Empty;
    public string Fc23 { get; set; } = string.Empty;
    public string Fc24 { get; set; } = string.Empty;
    public string Fc25 { get; set; } = string.Empty;
    public string Fc26 { get; set; } = string.Empty;
    public string Fc27 { get; set; } = string.Empty;
    /// <summary>
    /// Detached is kept apart from SubjectDetached, DateDetached, DateDetachedEnd, DetachedFirst,
    /// DetachedCount and DetachedDescr, and the class does not check that they agree.
    /// </summary>
    public bool Detached { get; set; }
    public string GrossFormula { get; set; } = string.Empty;
    public bool PublicWork { get; set; }
    public bool OverTime { get; set; }
    public string Cthi { get; set; } = string.Empty;
    public string BankUnit { get; set; } = string.Empty;
    public string Notice { get; set; } = string.Empty;
    public string EmploymentContract { get; set; } = string.Empty;
    public DateTime? EmploymentConDate { get; set; }
    public string AutoIndexVal { get; set; } = string.Empty;
    /// <summary>
    /// SecondEmployer and the text SecondEmpl are separate, so setting one does not change the
    /// other.
    /// </summary>
    public bool SecondEmployer { get; set; }
    public string SecondEmpl { get; set; } = string.Empty;
    public decimal? Gross2 { get; set; }
    public string YuformOd { get; set; } = string.Empty;
    public string YustatusNs { get; set; } = string.Empty;
    public string CategoryInsure { get; set; } = string.Empty;
    /// <summary>
    /// FromNet and Net are plain values; the class computes no gross amount from Net.
    /// </summary>
    public bool FromNet { get; set; }
    public decimal? Net { get; set; }
    public string Note { get; set; } = string.Empty;
    public string EmploymentType { get; set; } = string.Empty;
    public DateTime? EmployedTo { get; set; }
    public string FieldSa { get; set; } = string.Empty;
    public string FieldSb { get; set; } = string.Empty;
    public string FieldSc { get; set; } = string.Empty;
    public string FieldSd { get; set; } = string.Empty;
    public string FieldSe { get; set; } = string.Empty;
    public string FieldSf { get; set; } = string.Empty;
    public string FieldSg { get; set; } = string.Empty;
    public string FieldSh { get; set; } = string.Empty;
    public string FieldSi { get; set; } = string.Empty;
    public string FieldSj { get; set; } = string.Empty;
    /// <summary>
    /// Each Z-numbered group code is paired with a nullable factor, and both halves of a pair may
    /// be filled independently.
    /// </summary>
    public string Z105igroup { get; set; } = string.Empty;
    public decimal? Z105faktor { get; set; }
    public decimal? Z105 { get; set; }
    public decimal? Z106 { get; set; }
    public string IgroupGe { get; set; } = string.Empty;
    public decimal? FaktorGe { get; set; }
    public string Z591igroup { get; set; } = string.Empty;
    public decimal? Z591faktorGe { get; set; }
    public string Z592igroup { get; set; } = string.Empty;
    public decimal? Z592faktorGe { get; set; }
    public string Z118igroup { get; set; } = string.Empty;
    public decimal? Z118faktorGe { get; set; }
    public string Z116igroup { get; set; } = string.Empty;
    public decimal? Z116faktorGe { get; set; }
    public decimal? Z602 { get; set; }
    public decimal? HoursDtpo { get; set; }
    public decimal? BaseMinIncome { get; set; }
    public bool FirstEmp { get; set; }
    public string NewEmpl { get; set; } = string.Empty;
    public string OccupSkp { get; set; } = string.Empty;
    public string ProfEduc { get; set; } = string.Empty;
    public string ProfEducLvl { get; set; } = string.Empty;
    public string ProfEducLvlName { get; set; } = string.Empty;
    public string CountrySend { get; set; } = string.Empty;
    public string PayCurrency { get; set; } = string.Empty;
    public string BaseContrib { get; set; } = string.Empty;
    public bool JobCriteria { get; set; }
    public bool WorkingSaturday { get; set; }
    public bool WorkingSunday { get; set; }
    public string IsSpecReduction { get; set; } = string.Empty;
    public bool OwnerPrivComp { get; set; }
    public string SubjectDetached { get; set; } = string.Empty;
    public DateTime? DateDetached { get; set; }
    public DateTime? DateDetachedEnd { get; set; }
    /// <summary>
    /// CompetitionClauseDate is nullable and not tied to the CompetitionClause flag, so either can
    /// be set without the other.
    /// </summary>
    public bool CompetitionClause { get; set; }
    public DateTime? CompetitionClauseDate { get; set; }
    public string InsureType { get; set; } = string.Empty;
    public string NewEmplSub { get; set; } = string.Empty;
    public string AlwaysInSlry { get; set; } = string.Empty;
    public string ReasonType { get; set; } = string.Empty;
    /// <summary>
    /// TimeIns, TimeChg, UserIns and UserChg are plain settable values; nothing here fills them on
    /// insert or change.
    /// </summary>
    public DateTime? TimeIns { get; set; }
    public DateTime? TimeChg { get; set; }
    public int? UserIns { get; set; }
    public int? UserChg { get; set; }
    public string CalcLeader { get; set; } = string.Empty;
    public string CalcJob { get; set; } = string.Empty;
    public string CalcDept { get; set; } = string.Empty;
    public string IncomeRec { get; set; } = string.Empty;
    public decimal? EmployedPercent { get; set; }
    public decimal? Zzo { get; set; }
    public decimal? Pzo { get; set; }
    public decimal? Mzo { get; set; }
    public decimal? Ozz { get; set; }
    public int? Ppppdid { get; set; }
    public bool BenIntAgree { get; set; }
    public string BenIntAgreeNum { get; set; } = string.Empty;
    public string SourceFunding { get; set; } = string.Empty;
    public string Extras { get; set; } = string.Empty;
    public string PrsnFac3 { get; set; } = string.Empty;
    public string RelatedComp { get; set; } = string.Empty;
    public string? ShiftWorkName { get; set; }
    public string Column2 { get; set; } = string.Empty;
    public string? WorkingHoursText { get; set; }
    public string? CodeEt { get; set; }
    public string InsurancePio { get; set; } = string.Empty;
    public string InsuranceZo { get; set; } = string.Empty;
    public string PayrollSendingType { get; set; } = string.Empty;
    public string MinSalaryReduc { get; set; } = string.Empty;
    public string Zdoh245 { get; set; } = string.Empty;
    public DateTime? DetachedFirst { get; set; }
    /// <summary>
    /// DetachedCount is nullable yet starts at 0, so it is null only when a caller sets it to null.
    /// </summary>
    public int? DetachedCount { get; set; } = 0;
    public string DetachedDescr { get; set; } = string.Empty;
    public string PayRollLangId { get; set; } = string.Empty;
    public string PrsnjobDivide { get; set; } = string.Empty;
    public string InsertedFrom { get; set; } = string.Empty;
    public DateTime? FirstEmpTo { get; set; }
    /// <summary>
    /// IsRetiree and IsProbationer are strings, not bools, despite the Is prefix, so any text can
    /// be stored in them.
    /// </summary>
    public string IsRetiree { get; set; } = string.Empty;
    public string TarClass { get; set; } = string.Empty;
    public decimal? TarClassFaktor { get; set; }
    public string Miptki { get; set; } = string.Empty;
    public string IsProbationer { get; set; } = string.Empty;
    public decimal? Z124 { get; set; }
    public decimal? Z1243 { get; set; }
    public decimal? DeductMioreduc { get; set; }
    public bool NotOzp { get; set; }
    public string SubstitutionEmployee { get; set; } = string.Empty;
    /// <summary>
    /// CalcLeaderList is declared non-nullable but starts as null through the null-forgiving
    /// operator. Reading it before it is set gives null, and enumerating that null throws.
    /// </summary>
    public IEnumerable<string> CalcLeaderList { get; set; } = null!;
    /// <summary>
    /// anQId starts at 0 and is independent of Id; nothing here sets one from the other.
    /// </summary>
    public int anQId { get; set; }
}
