/*
 * Builds two AutoMapper maps that turn worker vacation rows into the API's contract objects.
 * Source members carry An, Ac or Ad prefixes, and each map copies them onto plainly named
 * destination properties. The first map also derives values: it trims the worker code, converts
 * flag fields with FlagToBoolean, fills the photo and avatar through ImageHelper, and fills
 * Calculated by passing the whole source row to CalculateVacationHelper.Calculate. The maps take
 * effect only once the profile is added to the mapper configuration.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Maps are declared in the constructor because Profile collects CreateMap calls made there.
    /// Destination members marked Ignore are never written by the mapper. After mapping, they hold
    /// whatever the destination object had on construction.
    /// </summary>
    public class AutoMapperVacationConfiguration : Profile
    {
        /// <summary>
        /// In the PrsnVacation map, the Calc*_NEW members and VacationCalcTypeName are ignored,
        /// while the matching source-backed values such as SkupajFree_NEW and VacationCalcType are
        /// copied. IgnoreAllNonExisting is chained before Calculated and the additional fields.
        /// Those members get their own ForMember rules after that call. WorkerFullName joins first
        /// name and surname with one space, so "Ana" and "Novak" become "Ana Novak". With a null
        /// surname, C# concatenation treats null as empty, giving "Ana ". The avatar receives the
        /// raw, untrimmed worker code, while Worker itself is trimmed. The VacationProportional map
        /// copies AcWorker without trimming and turns AcPartialCalc into a boolean through
        /// FlagToBoolean.
        /// </summary>
        public AutoMapperVacationConfiguration()
        {
            //PREGLED - Vacation + Worker data
            CreateMap<VHrPrsnVacation, PrsnVacation>()
                //Worker
                .ForMember(v => v.Worker, opt => opt.MapFrom(s => s.AcWorker.Trim()))
                //Vacation
                .ForMember(v => v.Year, opt => opt.MapFrom(s => s.AnYear))
                .ForMember(v => v.VacationLOS, opt => opt.MapFrom(s => s.AnVacationLOS))
                .ForMember(v => v.Vacationjob, opt => opt.MapFrom(s => s.AnVacationjob))
                .ForMember(v => v.VacationCircum, opt => opt.MapFrom(s => s.AnVacationCircum))
                .ForMember(v => v.VacationAdditional, opt => opt.MapFrom(s => s.AnVacationAdditional))
                .ForMember(v => v.VacationLastYr, opt => opt.MapFrom(s => s.AnVacationLastYr))
                .ForMember(v => v.VacationKids, opt => opt.MapFrom(s => s.AnVacationKids))
                .ForMember(v => v.VacationDisab, opt => opt.MapFrom(s => s.AnVacationDisab))
                .ForMember(v => v.VacationFormula, opt => opt.MapFrom(s => s.AnVacationFormula))
                .ForMember(v => v.VacationCalcType, opt => opt.MapFrom(s => s.AcVacationCalcType))
                .ForMember(v => v.Name, opt => opt.MapFrom(s => s.AcName))
                .ForMember(v => v.VacationCorr, opt => opt.MapFrom(s => s.AnVacationCorr))
                .ForMember(v => v.SendedByEMail, opt => opt.MapFrom(s => s.AcSendedByEMail))
                .ForMember(v => v.EMailPayroll, opt => opt.MapFrom(s => s.AcEMailPayroll))
                .ForMember(v => v.VacationLYUnused, opt => opt.MapFrom(s => s.AnVacationLYUnused))
                .ForMember(v => v.VacationDeleteDate, opt => opt.MapFrom(s => s.AdVacationDelete))
                .ForMember(v => v.VacationLastYrDate, opt => opt.MapFrom(s => s.AdVacationLastYr))
                .ForMember(v => v.QId, opt => opt.MapFrom(s => s.AnQId))
                .ForMember(v => v.EMailSend, opt => opt.MapFrom(s => s.AdEMailSend))
                .ForMember(v => v.VacationF1, opt => opt.MapFrom(s => s.AnVacationF1))
                .ForMember(v => v.VacationF2, opt => opt.MapFrom(s => s.AnVacationF2))
                .ForMember(v => v.VacationF3, opt => opt.MapFrom(s => s.AnVacationF3))
                .ForMember(v => v.EMailReport, opt => opt.MapFrom(s => s.AcEMailReport))
                .ForMember(v => v.VacationPayed, opt => opt.MapFrom(s => s.AnVacationPayed))
                .ForMember(v => v.Diff, opt => opt.MapFrom(s => s.AnDiff))
                //Levels
                .ForMember(v => v.CalcDopustLanski_NEW, opt => opt.Ignore())
                .ForMember(v => v.CalcDopustPayed_New, opt => opt.Ignore())
                .ForMember(v => v.CalcDopLanskiAll_NEW, opt => opt.Ignore())
                .ForMember(v => v.SkupajFree_NEW, opt => opt.MapFrom(s => s.AnSkupajFree_NEW))
                .ForMember(v => v.CalcDopustAll_NEW, opt => opt.Ignore())
                .ForMember(v => v.Skupaj_NEW, opt => opt.MapFrom(s => s.AnSkupaj_NEW))
                .ForMember(v => v.SkupajFreeAll_Tmp, opt => opt.MapFrom(s => s.AnSkupajFreeAll_Tmp))
                .ForMember(v => v.Localization, opt => opt.MapFrom(s => s.AcLocalization))
                .ForMember(v => v.CalcDopLanskiFree_NEW, opt => opt.Ignore())
                .ForMember(v => v.CalcDopustFree_NEW, opt => opt.Ignore())
                //Calculated Levels
                .ForMember(v => v.CalcSkupajFree_NEW, opt => opt.Ignore())
                .ForMember(v => v.CalcSkupaj_NEW, opt => opt.Ignore())
                //Calculated ToDays Levels
                .IgnoreAllNonExisting()
                .ForMember(v => v.Calculated, opt => opt.MapFrom(s => CalculateVacationHelper.Calculate(s)))
                //Additional Fields
                .ForMember(v => v.WorkerFullName, opt => opt.MapFrom(s => s.AcWorkerName + " " + s.AcSurname))
                .ForMember(v => v.Job, opt => opt.MapFrom(s => s.AcJob))
                .ForMember(v => v.Department, opt => opt.MapFrom(s => s.AcDept))
                .ForMember(v => v.WorkerStatus, opt => opt.MapFrom(s => s.AcActive.FlagToBoolean()))
                .ForMember(v => v.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
                .ForMember(v => v.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcWorkerName, s.AcSurname)))
                .ForMember(v => v.VacationCalcTypeName, opt => opt.Ignore());
            


            //PREGLED - Vacation Proportional
            CreateMap<SpVacationProportional, VacationProportional>()
                .ForMember(v => v.Worker, opt => opt.MapFrom(s => s.AcWorker))
                .ForMember(v => v.PartialCalc, opt => opt.MapFrom(s => s.AcPartialCalc.FlagToBoolean()))
                .ForMember(v => v.DateEnter, opt => opt.MapFrom(s => s.AdDateEnter))
                .ForMember(v => v.DateExit, opt => opt.MapFrom(s => s.AdDateExit))
                .ForMember(v => v.EmployedTo, opt => opt.MapFrom(s => s.AdEmployedTo))
                .ForMember(v => v.Months, opt => opt.MapFrom(s => s.AnMonths));
        }
    }
}
