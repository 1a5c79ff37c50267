/*
 * Describes how a job row of VHrPrsnjobView becomes an EmployeeJob contract. One static helper
 * takes a mapping expression, adds one member rule per destination field and hands the same
 * expression back, so the rules stay on the map being built. Most fields are copied unchanged from
 * a source property whose name adds an An or Ac prefix, and two are converted on the way.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    // Автомаппер для сотрудников
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        /// <summary>
        /// ForMember returns the expression it was called on, so the result is the caller's own map
        /// with these rules added. That lets the call sit inside a longer configuration chain.
        /// Being static, it uses no state of the profile.
        /// </summary>
        private static IMappingExpression<VHrPrsnjobView, EmployeeJob> MapEmployeeJobDetails(IMappingExpression<VHrPrsnjobView, EmployeeJob> map)
        {
            // AutoMapper's default matching pairs members by equal names, and a prefixed source
            // such as AnWrk07 would not match Wrk07, so each pair is spelled out here. Numbered
            // fields keep their numbers: AnInv30 goes to Inv30, and the Inv set is 00, 01, 10, 11,
            // 20, 21, 30, 31. Each rule targets a different destination member, so their order
            // does not change the result. SlryByCa is converted with FlagToBoolean. ShiftType is
            // trimmed, so a padded source value such as "A  " arrives as "A".
            return map
            .ForMember(opt => opt.Wrk01, opt => opt.MapFrom(s => s.AnWrk01))
            .ForMember(opt => opt.Wrk02, opt => opt.MapFrom(s => s.AnWrk02))
            .ForMember(opt => opt.Wrk03, opt => opt.MapFrom(s => s.AnWrk03))
            .ForMember(opt => opt.Wrk04, opt => opt.MapFrom(s => s.AnWrk04))
            .ForMember(opt => opt.Wrk05, opt => opt.MapFrom(s => s.AnWrk05))
            .ForMember(opt => opt.Wrk06, opt => opt.MapFrom(s => s.AnWrk06))
            .ForMember(opt => opt.Wrk07, opt => opt.MapFrom(s => s.AnWrk07))
            .ForMember(opt => opt.Wrk08, opt => opt.MapFrom(s => s.AnWrk08))
            .ForMember(opt => opt.Wrk09, opt => opt.MapFrom(s => s.AnWrk09))
            .ForMember(opt => opt.Wrk10, opt => opt.MapFrom(s => s.AnWrk10))
            .ForMember(opt => opt.Wrk11, opt => opt.MapFrom(s => s.AnWrk11))
            .ForMember(opt => opt.Wrk12, opt => opt.MapFrom(s => s.AnWrk12))
            .ForMember(opt => opt.Wrk13, opt => opt.MapFrom(s => s.AnWrk13))
            .ForMember(opt => opt.Wrk14, opt => opt.MapFrom(s => s.AnWrk14))
            .ForMember(opt => opt.Wrk15, opt => opt.MapFrom(s => s.AnWrk15))
            .ForMember(opt => opt.Wrk16, opt => opt.MapFrom(s => s.AnWrk16))
            .ForMember(opt => opt.Wrk17, opt => opt.MapFrom(s => s.AnWrk17))
            .ForMember(opt => opt.Wrk18, opt => opt.MapFrom(s => s.AnWrk18))
            .ForMember(opt => opt.Wrk19, opt => opt.MapFrom(s => s.AnWrk19))
            .ForMember(opt => opt.Wrk20, opt => opt.MapFrom(s => s.AnWrk20))
            .ForMember(opt => opt.Wrk21, opt => opt.MapFrom(s => s.AnWrk21))
            .ForMember(opt => opt.Inv00, opt => opt.MapFrom(s => s.AnInv00))
            .ForMember(opt => opt.Inv01, opt => opt.MapFrom(s => s.AnInv01))
            .ForMember(opt => opt.Inv10, opt => opt.MapFrom(s => s.AnInv10))
            .ForMember(opt => opt.Inv11, opt => opt.MapFrom(s => s.AnInv11))
            .ForMember(opt => opt.SlryByCa, opt => opt.MapFrom(s => s.AcSlryByCa.FlagToBoolean()))
            .ForMember(opt => opt.BnkAcctNo, opt => opt.MapFrom(s => s.AnBnkAcctNo))
            .ForMember(opt => opt.WorkingHours, opt => opt.MapFrom(s => s.AnWorkingHours))
            .ForMember(opt => opt.WorkingHoursSett, opt => opt.MapFrom(s => s.AnWorkingHoursSett))
            .ForMember(opt => opt.WorkingDaysInWeek, opt => opt.MapFrom(s => s.AnWorkingDaysInWeek))
            .ForMember(opt => opt.WorkingDaysInWeekSett, opt => opt.MapFrom(s => s.AnWorkingDaysInWeekSett))
            .ForMember(opt => opt.ShiftType, opt => opt.MapFrom(s => s.AcShiftType.Trim()))
            .ForMember(opt => opt.BnkAcctType, opt => opt.MapFrom(s => s.AcBnkAcctType))
            .ForMember(opt => opt.BeneLosinc, opt => opt.MapFrom(s => s.AcBeneLosinc))
            .ForMember(opt => opt.BeneLos, opt => opt.MapFrom(s => s.AcBeneLos))
            .ForMember(opt => opt.Route, opt => opt.MapFrom(s => s.AcRoute))
            .ForMember(opt => opt.Inv20, opt => opt.MapFrom(s => s.AnInv20))
            .ForMember(opt => opt.Inv21, opt => opt.MapFrom(s => s.AnInv21))
            .ForMember(opt => opt.Inv30, opt => opt.MapFrom(s => s.AnInv30))
            .ForMember(opt => opt.Inv31, opt => opt.MapFrom(s => s.AnInv31))
            .ForMember(opt => opt.Currency, opt => opt.MapFrom(s => s.AcCurrency))
            .ForMember(opt => opt.Wrk22, opt => opt.MapFrom(s => s.AnWrk22))
            .ForMember(opt => opt.Wrk23, opt => opt.MapFrom(s => s.AnWrk23))
            .ForMember(opt => opt.Wrk24, opt => opt.MapFrom(s => s.AnWrk24))
            .ForMember(opt => opt.Wrk25, opt => opt.MapFrom(s => s.AnWrk25));
        }
    }
}
