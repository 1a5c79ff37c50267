/*
 * Projects work-hour setting records into short, detailed and per-department response shapes. The
 * two IQueryable methods remain composable queries over THeSetHourWorkMQuery and THrSetHourWork.
 * ToResponseModel maps a single THeSetHourWorkM that is already loaded.
 */
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeSetHourWorkMExtensions
    {
        /// <summary>
        /// The short form carries only the code, id, before and after values and shift type. It
        /// leaves out the Et types and the audit times.
        /// </summary>
        public static IQueryable<TaHourWorkMShort> ToResponseModels(this IQueryable<THeSetHourWorkMQuery> setHoursM)
        {
            return setHoursM.Select(q => new TaHourWorkMShort()
            {
                AcCode = q.AcCode,
                AnQid = q.AnQid,
                EtBefore = q.AcEtBefore,
                EtAfter = q.AcEtAfter,
                ShiftType = q.ShiftType
            });
        }

        /// <summary>
        /// Unlike the short projection, this copies the before and after Et types and both audit
        /// timestamps, and reads ShiftType from AcShiftType.
        /// </summary>
        public static TaHourWorkM ToResponseModel(this THeSetHourWorkM setHour)
        {
            return new TaHourWorkM()
            {
                AcCode = setHour.AcCode,
                AcEtTypeAft = setHour.AcEtTypeAft,
                AcEtTypeBef = setHour.AcEtTypeBef,
                EtAfter = setHour.AcEtAfter,
                EtBefore = setHour.AcEtBefore,
                ShiftType = setHour.AcShiftType,
                AdTimeChg = setHour.AdTimeChg,
                AdTimeIns = setHour.AdTimeIns,
                AnQid = setHour.AnQid
            };
        }

        /// <summary>
        /// Maps rows one to one with no filter or sort. Output order follows whatever the caller's
        /// query defines, for example ordering by AnNo.
        /// </summary>
        public static IQueryable<TaHourWork> ToResponseModels(this IQueryable<THrSetHourWork> setHours)
        {
            return setHours.Select(q => new TaHourWork()
            {
                AcCode = q.AcCode,
                Dept = q.AcDept,
                Et = q.AcEt,
                EtAfter = q.AcEtAfter,
                EtBefore = q.AcEtBefore,
                EtType = q.AcEtType,
                ShiftType = q.AcShiftType,
                TimeChg = q.AdTimeChg,
                TimeIns = q.AdTimeIns,
                DelayDays = q.AnDelayDays,
                Begin = q.AnBegin,
                End = q.AnEnd,
                AnNo = q.AnNo,
                AnQid = q.AnQid
            });
        }
    }
}
