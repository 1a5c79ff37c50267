/*
 * Registers AutoMapper conversions between the database entities for education and
 * functional-knowledge records and the API contracts Education, EducationDto and
 * FunctionalKnowledge. Reads go from view or table rows to contracts, and several contract fields
 * are computed on the way: the end date from start plus duration, the type label from a type code,
 * and the worker's full name, photo and letter avatar. Writes go from contracts back to
 * THrPrsnFuncKnow, THrSetSubjEducation or THrSetInspect, and several nullable text fields become
 * empty strings there. Education is the hub type: four entity types map into it, and three of them
 * also have a map back from it. Every map is declared in the constructor, so it is in place as
 * soon as the profile is built.
 */
#region Usings
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Enums;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
#endregion

namespace LanreVex.WebApi
{
  public partial class AutoMapperEducationConfiguration : Profile
  {
    /// <summary>
    /// Each CreateMap call declares one source and destination pair; the pairs do not depend on
    /// each other, so their order here does not matter. A member set with Ignore is never assigned
    /// by that map. When mapping onto an existing entity, such a member keeps its stored value.
    /// </summary>
    public AutoMapperEducationConfiguration()
    {
      // Per-worker read map. DateEnd is not stored but derived from AdDate and AcDuration through
      // EducationHelper.CalculateDateEnd, while the raw AcDuration is still exposed as Duration.
      // TypeValue carries the raw type code, with null becoming an empty string. Type carries the
      // label looked up in EducationType.Types, and becomes an empty string when the lookup yields
      // null. WorkerFullName joins the worker code with surname, name and patronymic. ProfilePhoto
      // is built from AcIcon, and Avatar from the worker code, name and surname. AdNextIDate feeds
      // NextDate.
      CreateMap<VHrPrsnFuncKnow, Education>()
          .ForMember(v => v.Worker, opt => opt.MapFrom(s => s.AcWorker))
          .ForMember(v => v.Id, opt => opt.MapFrom(s => s.AnId))
          .ForMember(v => v.FuncKnow, opt => opt.MapFrom(s => s.AcFuncKnow))
          .ForMember(v => v.PassedTest, opt => opt.MapFrom(s => s.AcPassedTest))
          .ForMember(v => v.DateStart, opt => opt.MapFrom(s => s.AdDate))
          .ForMember(v => v.DateEnd, opt => opt.MapFrom(s => EducationHelper.CalculateDateEnd(s.AdDate, s.AcDuration)))
          .ForMember(v => v.Fee, opt => opt.MapFrom(s => s.AnFee))
          .ForMember(v => v.Duration, opt => opt.MapFrom(s => s.AcDuration))
          .ForMember(v => v.Periodical, opt => opt.MapFrom(s => s.AnPeriodical))
          .ForMember(v => v.NextDate, opt => opt.MapFrom(s => s.AdNextIDate))
          .ForMember(v => v.Performer, opt => opt.MapFrom(s => s.AcPerformer))
          .ForMember(v => v.Occup, opt => opt.MapFrom(s => s.AcOccup))
          .ForMember(v => v.Unit, opt => opt.MapFrom(s => s.AcUnit))
          .ForMember(v => v.Description, opt => opt.MapFrom(s => s.AcDescr))
          .ForMember(v => v.Rating, opt => opt.MapFrom(s => s.AcRating))
          .ForMember(v => v.Url, opt => opt.MapFrom(s => s.AcUrl))
          .ForMember(v => v.TypeValue, opt => opt.MapFrom(s => s.AcType ?? string.Empty))
          .ForMember(v => v.Type, opt => opt.MapFrom(s => EducationType.Types.GetValueOrDefault(s.AcType) ?? string.Empty))
          .ForMember(v => v.QId, opt => opt.MapFrom(s => s.AnQId))
          .ForMember(v => v.PrimCurrency, opt => opt.MapFrom(s => s.AcPrimCurrency))
          .ForMember(v => v.WorkerFullName, opt => opt.MapFrom(s => NameFormatterHelper.GetFullName(s.AcWorker, s.AcSurname, s.AcName, s.AcPatronymic)))
          .ForMember(v => v.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
          .ForMember(v => v.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
          .IgnoreAllNonExisting();


      // Same member list and derivations as the VHrPrsnFuncKnow map, applied to the
      // VHrPrsnFuncKnowAutho view, so both views yield Education objects of the same shape. A
      // change to one of these two maps must be copied to the other, and usually to the v2
      // EducationDto map below, to keep the responses consistent.
      CreateMap<VHrPrsnFuncKnowAutho, Education>()
          .ForMember(v => v.Worker, opt => opt.MapFrom(s => s.AcWorker))
          .ForMember(v => v.Id, opt => opt.MapFrom(s => s.AnId))
          .ForMember(v => v.FuncKnow, opt => opt.MapFrom(s => s.AcFuncKnow))
          .ForMember(v => v.PassedTest, opt => opt.MapFrom(s => s.AcPassedTest))
          .ForMember(v => v.DateStart, opt => opt.MapFrom(s => s.AdDate))
          .ForMember(v => v.DateEnd, opt => opt.MapFrom(s => EducationHelper.CalculateDateEnd(s.AdDate, s.AcDuration)))
          .ForMember(v => v.Fee, opt => opt.MapFrom(s => s.AnFee))
          .ForMember(v => v.Duration, opt => opt.MapFrom(s => s.AcDuration))
          .ForMember(v => v.Periodical, opt => opt.MapFrom(s => s.AnPeriodical))
          .ForMember(v => v.NextDate, opt => opt.MapFrom(s => s.AdNextIDate))
          .ForMember(v => v.Performer, opt => opt.MapFrom(s => s.AcPerformer))
          .ForMember(v => v.Occup, opt => opt.MapFrom(s => s.AcOccup))
          .ForMember(v => v.Unit, opt => opt.MapFrom(s => s.AcUnit))
          .ForMember(v => v.Description, opt => opt.MapFrom(s => s.AcDescr))
          .ForMember(v => v.Rating, opt => opt.MapFrom(s => s.AcRating))
          .ForMember(v => v.Url, opt => opt.MapFrom(s => s.AcUrl))
          .ForMember(v => v.TypeValue, opt => opt.MapFrom(s => s.AcType ?? string.Empty))
          .ForMember(v => v.Type, opt => opt.MapFrom(s => EducationType.Types.GetValueOrDefault(s.AcType) ?? string.Empty))
          .ForMember(v => v.QId, opt => opt.MapFrom(s => s.AnQId))
          .ForMember(v => v.PrimCurrency, opt => opt.MapFrom(s => s.AcPrimCurrency))
          .ForMember(v => v.WorkerFullName, opt => opt.MapFrom(s => NameFormatterHelper.GetFullName(s.AcWorker, s.AcSurname, s.AcName, s.AcPatronymic)))
          .ForMember(v => v.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
          .ForMember(v => v.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
          .IgnoreAllNonExisting();

      // Write map from Education to the per-worker table. AcType takes TypeValue, the raw code,
      // and not the Type label, so a record read through the maps above and saved back keeps its
      // code. A null Performer or PassedTest is stored as an empty string. The read-only derived
      // members are never copied back: DateEnd, Type, WorkerFullName, ProfilePhoto, Avatar and
      // PrimCurrency. AcCarriedOut and Occupation are ignored, so saving an Education never
      // changes them.
      CreateMap<Education, THrPrsnFuncKnow>()
          .ForMember(v => v.AcWorker, opt => opt.MapFrom(s => s.Worker))
          .ForMember(v => v.AcFuncKnow, opt => opt.MapFrom(s => s.FuncKnow))
          .ForMember(v => v.AcType, opt => opt.MapFrom(s => s.TypeValue ?? string.Empty))
          .ForMember(v => v.AcPerformer, opt => opt.MapFrom(s => s.Performer ?? string.Empty))
          .ForMember(v => v.AdDate, opt => opt.MapFrom(s => s.DateStart))
          .ForMember(v => v.AnFee, opt => opt.MapFrom(s => s.Fee))
          .ForMember(v => v.AcDuration, opt => opt.MapFrom(s => s.Duration))
          .ForMember(v => v.AcUnit, opt => opt.MapFrom(s => s.Unit))
          .ForMember(v => v.AcDescr, opt => opt.MapFrom(s => s.Description))
          .ForMember(v => v.AcPassedTest, opt => opt.MapFrom(s => s.PassedTest ?? string.Empty))
          .ForMember(v => v.AcUnit, opt => opt.MapFrom(s => s.Unit ?? string.Empty))
          .ForMember(v => v.AnId, opt => opt.MapFrom(s => s.Id))
          .ForMember(v => v.AnPeriodical, opt => opt.MapFrom(s => s.Periodical))
          .ForMember(v => v.AdNextIDate, opt => opt.MapFrom(s => s.NextDate))
          .ForMember(v => v.AcOccup, opt => opt.MapFrom(s => s.Occup))
          .IgnoreAllNonExisting()
          .ForMember(v => v.AcRating, opt => opt.MapFrom(s => s.Rating))
          .ForMember(v => v.AcUrl, opt => opt.MapFrom(s => s.Url))
          .ForMember(v => v.AnQId, opt => opt.MapFrom(s => s.QId))
          .ForMember(v => v.AcCarriedOut, opt => opt.Ignore())
          .ForMember(v => v.Occupation, opt => opt.Ignore());

      // Read map for catalogue rows that carry no worker data. AcName becomes FuncKnow, and AnQId
      // fills both FuncKnowValue and QId. OccupName is read from THrSetOccupNavigation only when
      // AcOccup is non-empty and that navigation is loaded; otherwise it is null. The query must
      // therefore include the navigation for names to appear. Unlike the per-worker maps,
      // TypeValue is AcType as is, with no empty-string fallback. All worker, date, fee and image
      // members are ignored and keep their defaults.
      CreateMap<VHrSetSubjEducation, Education>()
          .ForMember(v => v.FuncKnow, opt => opt.MapFrom(s => s.AcName))
          .ForMember(v => v.Performer, opt => opt.MapFrom(s => s.AcPerformer))
          .ForMember(v => v.Type, opt => opt.MapFrom(s => EducationType.Types.GetValueOrDefault(s.AcType) ?? string.Empty))
          .ForMember(v => v.TypeValue, opt => opt.MapFrom(s => s.AcType))
          .ForMember(v => v.FuncKnowValue, opt => opt.MapFrom(s => s.AnQId))
          .ForMember(v => v.Duration, opt => opt.MapFrom(s => s.AcDuration))
          .ForMember(v => v.Department, opt => opt.MapFrom(s => s.AcDept))
          .ForMember(v => v.Note, opt => opt.MapFrom(s => s.AcNote))
          .ForMember(v => v.Occup, opt => opt.MapFrom(s => s.AcOccup))
          .ForMember(v => v.OccupName, opt => opt.MapFrom(s => !string.IsNullOrEmpty(s.AcOccup) && s.THrSetOccupNavigation != null ? s.THrSetOccupNavigation.AcName : null))
          .ForMember(v => v.Periodical, opt => opt.MapFrom(s => s.AnPeriodical))
          .ForMember(v => v.Code, opt => opt.MapFrom(s => s.AcCode))
          .ForMember(v => v.QId, opt => opt.MapFrom(s => s.AnQId))
          .ForMember(v => v.Worker, opt => opt.Ignore())
          .ForMember(v => v.Id, opt => opt.Ignore())
          .ForMember(v => v.PassedTest, opt => opt.Ignore())
          .ForMember(v => v.DateStart, opt => opt.Ignore())
          .ForMember(v => v.DateEnd, opt => opt.Ignore())
          .ForMember(v => v.Fee, opt => opt.Ignore())
          .ForMember(v => v.NextDate, opt => opt.Ignore())
          .ForMember(v => v.Unit, opt => opt.Ignore())
          .ForMember(v => v.Description, opt => opt.Ignore())
          .ForMember(v => v.Rating, opt => opt.Ignore())
          .ForMember(v => v.Url, opt => opt.Ignore())
          .ForMember(v => v.PrimCurrency, opt => opt.Ignore())
          .ForMember(v => v.MaxNoRegistered, opt => opt.Ignore())
          .ForMember(v => v.WorkerFullName, opt => opt.Ignore())
          .ForMember(v => v.ProfilePhoto, opt => opt.Ignore())
          .ForMember(v => v.Avatar, opt => opt.Ignore())
          .ForMember(v => v.SetOf, opt => opt.Ignore());


      // Write map for catalogue rows. AcType is filled from the Type member, and AnQid is filled
      // from QId. A null Department, Duration or Code is stored as an empty string, while
      // Performer, Occup and Note pass through unchanged, nulls included. ReverseMap also
      // registers the THrSetSubjEducation to Education direction, derived from these member
      // settings.
      CreateMap<Education, THrSetSubjEducation>()
          .ForMember(v => v.AcType, opt => opt.MapFrom(s => s.Type))
          .ForMember(v => v.AcPerformer, opt => opt.MapFrom(s => s.Performer))
          .ForMember(v => v.AcDept, opt => opt.MapFrom(s => s.Department != null ? s.Department : string.Empty))
          .ForMember(v => v.AcOccup, opt => opt.MapFrom(s => s.Occup))
          .ForMember(v => v.AcNote, opt => opt.MapFrom(s => s.Note))
          .ForMember(v => v.AnPeriodical, opt => opt.MapFrom(s => s.Periodical))
          .ForMember(v => v.AcDuration, opt => opt.MapFrom(s => s.Duration != null ? s.Duration : string.Empty))
          .ForMember(v => v.AcName, opt => opt.MapFrom(s => s.FuncKnow))
          .ForMember(v => v.AcCode, opt => opt.MapFrom(s => s.Code != null ? s.Code : string.Empty))
          .ForMember(v => v.AnQid, opt => opt.MapFrom(s => s.QId)).ReverseMap();

      // Write map for THrSetInspect rows. SetOf feeds AcSetOf, and AcType takes the Type member. A
      // null Department is stored as an empty string; all other configured members are copied
      // unchanged.
      CreateMap<Education, THrSetInspect>()
          .ForMember(v => v.AcName, opt => opt.MapFrom(s => s.FuncKnow))
          .ForMember(v => v.AcSetOf, opt => opt.MapFrom(s => s.SetOf))
          .ForMember(v => v.AcType, opt => opt.MapFrom(s => s.Type))
          .ForMember(v => v.AnPeriodical, opt => opt.MapFrom(s => s.Periodical))
          .ForMember(v => v.AcPerformer, opt => opt.MapFrom(s => s.Performer))
          .ForMember(v => v.AcNote, opt => opt.MapFrom(s => s.Note))
          .ForMember(v => v.AnQid, opt => opt.MapFrom(s => s.QId))
          .ForMember(v => v.AcDept, opt => opt.MapFrom(s => s.Department != null ? s.Department : string.Empty));

      // Inverse of the map above. AcDept is copied as is, so an empty string stored for a missing
      // department comes back as an empty string, not null.
      CreateMap<THrSetInspect, Education>()
          .ForMember(v => v.FuncKnow, opt => opt.MapFrom(s => s.AcName))
          .ForMember(v => v.SetOf, opt => opt.MapFrom(s => s.AcSetOf))
          .ForMember(v => v.Type, opt => opt.MapFrom(s => s.AcType))
          .ForMember(v => v.Periodical, opt => opt.MapFrom(s => s.AnPeriodical))
          .ForMember(v => v.Performer, opt => opt.MapFrom(s => s.AcPerformer))
          .ForMember(v => v.Note, opt => opt.MapFrom(s => s.AcNote))
          .ForMember(v => v.QId, opt => opt.MapFrom(s => s.AnQid))
          .ForMember(v => v.Department, opt => opt.MapFrom(s => s.AcDept))
          .IgnoreAllNonExisting();


      // This is the v2 read contract. It adds DateStartTime, From and To alongside the date
      // fields. From is the time of day of AdDate. To comes from CalculateDateEndTime, while DateEnd comes
      // from CalculateDateEnd over the same start and duration, so both ends derive from AdDate
      // plus AcDuration. The URL is exposed as EducationUrl instead of Url.
      CreateMap<VHrPrsnFuncKnowAutho, EducationDto>()
      .ForMember(v => v.Worker, opt => opt.MapFrom(s => s.AcWorker))
      .ForMember(v => v.Id, opt => opt.MapFrom(s => s.AnId))
      .ForMember(v => v.FuncKnow, opt => opt.MapFrom(s => s.AcFuncKnow))
      .ForMember(v => v.PassedTest, opt => opt.MapFrom(s => s.AcPassedTest))
      .ForMember(v => v.DateStart, opt => opt.MapFrom(s => s.AdDate))
      .ForMember(v => v.DateStartTime, opt => opt.MapFrom(s => s.AdDate))
      .ForMember(v => v.DateEnd, opt => opt.MapFrom(s => (EducationHelper.CalculateDateEnd(s.AdDate, s.AcDuration))))
      .ForMember(v => v.From, opt => opt.MapFrom(s => s.AdDate.HasValue ? s.AdDate.Value.TimeOfDay : (TimeSpan?)null))
      .ForMember(v => v.To, opt => opt.MapFrom(s => EducationHelper.CalculateDateEndTime(s.AdDate, s.AcDuration)))
      .ForMember(v => v.Fee, opt => opt.MapFrom(s => s.AnFee))
      .ForMember(v => v.Duration, opt => opt.MapFrom(s => s.AcDuration))
      .ForMember(v => v.Periodical, opt => opt.MapFrom(s => s.AnPeriodical))
      .ForMember(v => v.NextDate, opt => opt.MapFrom(s => s.AdNextIDate))
      .ForMember(v => v.Performer, opt => opt.MapFrom(s => s.AcPerformer))
      .ForMember(v => v.Occup, opt => opt.MapFrom(s => s.AcOccup))
      .ForMember(v => v.Unit, opt => opt.MapFrom(s => s.AcUnit))
      .ForMember(v => v.Description, opt => opt.MapFrom(s => s.AcDescr))
      .ForMember(v => v.Rating, opt => opt.MapFrom(s => s.AcRating))
      .ForMember(v => v.EducationUrl, opt => opt.MapFrom(s => s.AcUrl))
      .ForMember(v => v.TypeValue, opt => opt.MapFrom(s => s.AcType ?? string.Empty))
      .ForMember(v => v.Type, opt => opt.MapFrom(s => EducationType.Types.GetValueOrDefault(s.AcType) ?? string.Empty))
      .ForMember(v => v.QId, opt => opt.MapFrom(s => s.AnQId))
      .ForMember(v => v.PrimCurrency, opt => opt.MapFrom(s => s.AcPrimCurrency))
      .ForMember(v => v.WorkerFullName, opt => opt.MapFrom(s => NameFormatterHelper.GetFullName(s.AcWorker, s.AcSurname, s.AcName, s.AcPatronymic)))
      .ForMember(v => v.ProfilePhoto, opt => opt.MapFrom(s => ImageHelper.GetOptimalSizeImage(s.AcIcon)))
      .ForMember(v => v.Avatar, opt => opt.MapFrom(s => ImageHelper.GetWorkerLetterAvatar(s.AcWorker, s.AcName, s.AcSurname)))
      .IgnoreAllNonExisting();

      // Write map for the v2 contract. It matches the Education to THrPrsnFuncKnow map, except
      // that AcUrl comes from EducationUrl. None of the configured members reads DateStartTime,
      // From or To; AdDate comes from DateStart alone. Edits to the start time therefore reach
      // storage only through DateStart. AcCarriedOut and Occupation are ignored here as well.
      CreateMap<EducationDto, THrPrsnFuncKnow>()
        .ForMember(v => v.AcWorker, opt => opt.MapFrom(s => s.Worker))
        .ForMember(v => v.AcFuncKnow, opt => opt.MapFrom(s => s.FuncKnow))
        .ForMember(v => v.AcType, opt => opt.MapFrom(s => s.TypeValue ?? string.Empty))
        .ForMember(v => v.AcPerformer, opt => opt.MapFrom(s => s.Performer ?? string.Empty))
        .ForMember(v => v.AdDate, opt => opt.MapFrom(s => s.DateStart))
        .ForMember(v => v.AnFee, opt => opt.MapFrom(s => s.Fee))
        .ForMember(v => v.AcDuration, opt => opt.MapFrom(s => s.Duration))
        .ForMember(v => v.AcUnit, opt => opt.MapFrom(s => s.Unit))
        .ForMember(v => v.AcDescr, opt => opt.MapFrom(s => s.Description))
        .ForMember(v => v.AcPassedTest, opt => opt.MapFrom(s => s.PassedTest ?? string.Empty))
        .ForMember(v => v.AcUnit, opt => opt.MapFrom(s => s.Unit ?? string.Empty))
        .ForMember(v => v.AnId, opt => opt.MapFrom(s => s.Id))
        .ForMember(v => v.AnPeriodical, opt => opt.MapFrom(s => s.Periodical))
        .ForMember(v => v.AdNextIDate, opt => opt.MapFrom(s => s.NextDate))
        .ForMember(v => v.AcOccup, opt => opt.MapFrom(s => s.Occup))
        .IgnoreAllNonExisting()
        .ForMember(v => v.AcRating, opt => opt.MapFrom(s => s.Rating))
        .ForMember(v => v.AcUrl, opt => opt.MapFrom(s => s.EducationUrl))
        .ForMember(v => v.AnQId, opt => opt.MapFrom(s => s.QId))
        .ForMember(v => v.AcCarriedOut, opt => opt.Ignore())
        .ForMember(v => v.Occupation, opt => opt.Ignore());

      // Write map for FunctionalKnowledge. Date and NextIDate are cut to their date part before
      // storage, and null stays null. For example, a value at 14:30 is stored as midnight of the
      // same day. The booleans PassedTest and CarriedOut are stored as flags through
      // BooleanHelper.BooleanToFlag. A null Type or Performer becomes an empty string, and
      // DocumentUrl feeds AcUrl. The audit members AnUserIns, AnUserChg, AdTimeIns and AdTimeChg
      // are ignored, as is Occupation, so this map never assigns them.
      CreateMap<FunctionalKnowledge, THrPrsnFuncKnow>()
    .ForMember(v => v.AcWorker, opt => opt.MapFrom(s => s.Worker))
    .ForMember(v => v.AcFuncKnow, opt => opt.MapFrom(s => s.FuncKnow))
    .ForMember(v => v.AcType, opt => opt.MapFrom(s => s.Type ?? string.Empty))
    .ForMember(v => v.AcPerformer, opt => opt.MapFrom(s => s.Performer ?? string.Empty))
    .ForMember(v => v.AdDate, opt => opt.MapFrom(s => s.Date.HasValue ? s.Date.Value.Date : (DateTime?)null))
    .ForMember(v => v.AnFee, opt => opt.MapFrom(s => s.Fee))
    .ForMember(v => v.AcDuration, opt => opt.MapFrom(s => s.Duration))
    .ForMember(v => v.AcUnit, opt => opt.MapFrom(s => s.Unit))
    .ForMember(v => v.AcDescr, opt => opt.MapFrom(s => s.Descr))
    .ForMember(v => v.AcPassedTest, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.PassedTest)))
    .ForMember(v => v.AcOccup, opt => opt.MapFrom(s => s.Occup))
    .ForMember(v => v.AdNextIDate, opt => opt.MapFrom(s => s.NextIDate.HasValue ? s.NextIDate.Value.Date : (DateTime?)null))
    .ForMember(v => v.AcRating, opt => opt.MapFrom(s => s.Rating))
    .ForMember(v => v.AcUrl, opt => opt.MapFrom(s => s.DocumentUrl))
    .ForMember(v => v.AnQId, opt => opt.MapFrom(s => s.QId))
    .ForMember(v => v.AcCarriedOut, opt => opt.MapFrom(s => BooleanHelper.BooleanToFlag(s.CarriedOut)))
    .ForMember(v => v.AnId, opt => opt.MapFrom(s => s.Id))
    .ForMember(v => v.AnPeriodical, opt => opt.MapFrom(s => s.Periodical))
    .ForMember(v => v.AnUserIns, opt => opt.Ignore())
    .ForMember(v => v.AnUserChg, opt => opt.Ignore())
    .ForMember(v => v.AdTimeIns, opt => opt.Ignore())
    .ForMember(v => v.AdTimeChg, opt => opt.Ignore())
    .ForMember(v => v.Occupation, opt => opt.Ignore());

      // Read map back to FunctionalKnowledge. The stored flags become booleans through
      // BooleanHelper.FlagToBoolean. Education is taken from Occupation.AcEducation, and becomes
      // an empty string when the Occupation navigation is null, for example when the query did not
      // load it. Dates are copied without truncation, so a record saved through the map above
      // comes back at midnight. FuncKnowId and PerformerName are ignored and keep their defaults.
      CreateMap<THrPrsnFuncKnow, FunctionalKnowledge>()
          .ForMember(v => v.Worker, opt => opt.MapFrom(s => s.AcWorker))
          .ForMember(v => v.Id, opt => opt.MapFrom(s => s.AnId))
          .ForMember(v => v.FuncKnow, opt => opt.MapFrom(s => s.AcFuncKnow))
          .ForMember(v => v.PassedTest, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcPassedTest)))
          .ForMember(v => v.Date, opt => opt.MapFrom(s => s.AdDate))
          .ForMember(v => v.Fee, opt => opt.MapFrom(s => s.AnFee))
          .ForMember(v => v.Duration, opt => opt.MapFrom(s => s.AcDuration))
          .ForMember(v => v.Periodical, opt => opt.MapFrom(s => s.AnPeriodical))
          .ForMember(v => v.NextIDate, opt => opt.MapFrom(s => s.AdNextIDate))
          .ForMember(v => v.Performer, opt => opt.MapFrom(s => s.AcPerformer))
          .ForMember(v => v.Occup, opt => opt.MapFrom(s => s.AcOccup))
          .ForMember(v => v.Education, opt => opt.MapFrom(s => s.Occupation != null ? s.Occupation.AcEducation : string.Empty))
          .ForMember(v => v.Unit, opt => opt.MapFrom(s => s.AcUnit))
          .ForMember(v => v.Descr, opt => opt.MapFrom(s => s.AcDescr))
          .ForMember(v => v.Rating, opt => opt.MapFrom(s => s.AcRating))
          .ForMember(v => v.DocumentUrl, opt => opt.MapFrom(s => s.AcUrl))
          .ForMember(v => v.Type, opt => opt.MapFrom(s => s.AcType))
          .ForMember(v => v.QId, opt => opt.MapFrom(s => s.AnQId))
          .ForMember(v => v.CarriedOut, opt => opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcCarriedOut)))
          .ForMember(v => v.FuncKnowId, opt => opt.Ignore())
          .ForMember(v => v.PerformerName, opt => opt.Ignore());
    }
  }
}
