/*
 * Defines static AutoMapper member-option callbacks for the employee profile, each matching the
 * Action<IMemberConfigurationExpression<TSource, TDestination, TMember>> shape that ForMember
 * accepts and each setting one MapFrom source expression. The callbacks fall into three groups by
 * type parameters: THrPrsn to Employee, Employee back to THrPrsn, and VHrPrsnAutho to Employee.
 * Most copy a source property unchanged. The rest convert between single-character-style flag
 * strings and bools through BooleanHelper, derive values through ImageHelper, or build a value
 * from several source properties. No callback keeps state, so they can be registered in any order
 * and reused across maps.
 */
using System;
using AutoMapper;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi
{
    public partial class AutoMapperEmployeesConfiguration : Profile
    {
        #region Property maps

        /// <summary>
        /// This group reads from THrPrsn. Each MapFrom lambda is a single property read, so
        /// whatever the source holds, null included, reaches the Employee member as is.
        /// </summary>
        private static void AcDeptMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcDept);

        private static void AcJobMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcJob);

        /// <summary>
        /// The three date maps stay DateTime? end to end, so a missing source date stays null
        /// instead of becoming DateTime.MinValue.
        /// </summary>
        private static void AdDateBirthMap(IMemberConfigurationExpression<THrPrsn, Employee, DateTime?> opt) =>
            opt.MapFrom(s => s.AdDateBirth);

        private static void AdDateEnterMap(IMemberConfigurationExpression<THrPrsn, Employee, DateTime?> opt) =>
            opt.MapFrom(s => s.AdDateEnter);

        private static void AdDateExitMap(IMemberConfigurationExpression<THrPrsn, Employee, DateTime?> opt) =>
            opt.MapFrom(s => s.AdDateExit);

        private static void AcStatusMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcStatus);

        /// <summary>
        /// The destination is a non-nullable bool, so the string flag in AcActive is turned into
        /// true or false by BooleanHelper.FlagToBoolean before assignment. IsCompanyVehicleRMap and
        /// the other reverse maps below use BooleanToFlag to go the other way.
        /// </summary>
        private static void IsActiveMap(IMemberConfigurationExpression<THrPrsn, Employee, bool> opt) =>
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcActive));

        /// <summary>
        /// The explicit null check makes a missing post navigation produce an empty string rather
        /// than null, so callers never get null from this member.
        /// </summary>
        private static void AcPostMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcPostNavigation != null ? s.AcPostNavigation.AcName : string.Empty);

        private static void AcCountryCitizenshipMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcCountryCitizenship);

        private static void AcEmailMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcEmail);

        private static void AcCountryBirthMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcCountryBirth);

        private static void AcBirthPostMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcBirthPost);

        private static void RegNoMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcCarRegNo);

        /// <summary>
        /// The result depends only on whether the related navigation object is present, not on the
        /// AcCarRegNo string. A row that has a registration number but no loaded navigation maps to
        /// false.
        /// </summary>
        private static void RegNoFlagMap(IMemberConfigurationExpression<THrPrsn, Employee, bool> opt) =>
            opt.MapFrom(s => s.AcCarRegNoNavigation != null);

        private static void CompanyCarMap(IMemberConfigurationExpression<THrPrsn, Employee, bool> opt) =>
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCompanyCar));

        private static void PrivatCarMap(IMemberConfigurationExpression<THrPrsn, Employee, bool> opt) =>
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPrivatCar));

        private static void AcMiddleNameMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcMiddleName);

        private static void AcPrefixMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcPrefix);

        private static void AcSufixMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcSufix);

        private static void AcSexMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcSex);

        private static void AcCitizenshipMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcCitizenship);

        private static void AcCountryCitizenshipMap2(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcCountryCitizenship);

        /// <summary>
        /// The stored icon is passed through ImageHelper.GetOptimalSizeImage, so the Employee
        /// member gets that helper's result rather than the raw AcIcon value.
        /// </summary>
        private static void AcIconMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => LanreVex.WebApiDomain.Helpers.ImageHelper.GetOptimalSizeImage(s.AcIcon));

        /// <summary>
        /// The avatar is built from three inputs, the worker code, the first name and the surname,
        /// and none of them comes from the stored image.
        /// </summary>
        private static void ImageMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => LanreVex.WebApiDomain.Helpers.ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname));

        private static void AcLocalizationMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcLocalization);

        /// <summary>
        /// The result puts the surname first, then one space, then the first name. For example,
        /// surname "Novak" and name "Ana" give "Novak Ana". C# concatenation treats null as empty,
        /// so a null name gives "Novak " with a trailing space, and both parts null give " ".
        /// </summary>
        private static void FullNameMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcSurname + " " + s.AcName);

        private static void AnQidMap(IMemberConfigurationExpression<THrPrsn, Employee, int> opt) =>
            opt.MapFrom(s => s.AnQid);

        private static void AcReligionMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcReligion);

        private static void AcHolidayLocMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcHolidayLoc);

        private static void AcZzzsNumberMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcZzzsnumber);

        private static void AcSingleParentMap(IMemberConfigurationExpression<THrPrsn, Employee, bool> opt) =>
            opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcSingleParent));

        private static void AcMaritalStatusMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcMaritalStatus);

        private static void AdMaritalDateMap(IMemberConfigurationExpression<THrPrsn, Employee, DateTime?> opt) =>
            opt.MapFrom(s => s.AdMaritalDate);

        /// <summary>
        /// This reads AcNoteN, so the note that reaches Employee comes from that source property.
        /// </summary>
        private static void AcNOteMap(IMemberConfigurationExpression<THrPrsn, Employee, string> opt) =>
            opt.MapFrom(s => s.AcNoteN);

        /// <summary>
        /// This group maps in reverse, from Employee to THrPrsn, with a string as the destination
        /// member type. Each map turns an Employee bool into its flag string through
        /// BooleanHelper.BooleanToFlag. This map reads Employee.Active, whatever member it is
        /// attached to.
        /// </summary>
        private static void AcStatusRMap(IMemberConfigurationExpression<Employee, THrPrsn, string> opt) =>
            opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.Active));

        private static void IsCompanyVehicleRMap(IMemberConfigurationExpression<Employee, THrPrsn, string> opt) =>
            opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsCompanyVehicle));

        private static void SingleParentRMap(IMemberConfigurationExpression<Employee, THrPrsn, string> opt) =>
            opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.SingleParent));

        private static void IsPrivateVehicleRMap(IMemberConfigurationExpression<Employee, THrPrsn, string> opt) =>
            opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.IsPrivateVehicle));

        /// <summary>
        /// This group reads from the VHrPrsnAutho view type instead of THrPrsn. Its callbacks
        /// cannot be attached to a THrPrsn map, because the source type parameter differs.
        /// </summary>
        private static void AcWorkerMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcWorker);

        private static void NameMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcName);

        private static void SurnameMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcSurname);

        private static void MiddleNameMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcMiddleName);

        private static void AcBirthSurnameMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcBirthSurname);

        private static void AcPostAMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcPost);

        private static void StreetMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcStreet);

        private static void RegNoAMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcRegNo);

        private static void TaxIdMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcTaxId);

        /// <summary>
        /// Only the prefix property AcVATCodePrefix is copied here, and no other source value is
        /// combined with it.
        /// </summary>
        private static void VATCodeMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcVATCodePrefix);

        private static void UCNMap(IMemberConfigurationExpression<VHrPrsnAutho, Employee, string> opt) =>
            opt.MapFrom(s => s.AcUCN);

        #endregion
    }
}
