/*
 * Registers the AutoMapper maps that turn travel-order database views and tables into API contract
 * objects and, through ReverseMap, back again. AutoMapper runs the constructor when the profile is
 * added to a configuration; each CreateMap call adds one source-to-destination map, and ReverseMap
 * adds the opposite map, running plain member-to-member MapFrom bindings the other way. Several
 * maps turn string flag columns into bool with SqlDataConverter.ToBool, and the write-side expense
 * maps turn them back with SqlDataConverter.ToString. Members marked Ignore receive nothing from
 * the source.
 */
using AutoMapper;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApi.Contracts.Helpers;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Deriving from Profile lets the AutoMapper configuration take up every map declared in the
    /// constructor as one group; the class keeps no fields or other state of its own.
    /// </summary>
    public class AutoMapperTravelOrdersConfiguration : Profile
    {
        /// <summary>
        /// Maps are only declared here; no object is converted until a mapper built from this
        /// configuration is asked to map one.
        /// </summary>
        public AutoMapperTravelOrdersConfiguration() {
            // Most TravelOrder members copy one VRwTrvl column under a new name, mostly dropping
            // the Ac/Ad/An prefix, while AcPlaceStart and AcPlaceFinish keep their column names.
            // IsCompanyCar and SumHours are bools made from string columns by
            // SqlDataConverter.ToBool, and VehicleDisplay takes no value from the view. After the
            // member list, IgnoreAllNonExisting is applied, then ReverseMap adds the
            // TravelOrder-to-VRwTrvl map, in which the plain column bindings run back to the view
            // columns.
            CreateMap<VRwTrvl, TravelOrder>()
                .ForMember(d => d.AcKey, o => o.MapFrom(s => s.AcKey))
                .ForMember(d => d.AcKeyDisplay, o => o.MapFrom(s => s.AcKeyView))
                .ForMember(d => d.DocumentType, o => o.MapFrom(s => s.AcDocType))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.AdDate))
                .ForMember(d => d.DateYourney, o => o.MapFrom(s => s.AdDateYourney))
                .ForMember(d => d.Worker, o => o.MapFrom(s => s.AcWorker))
                .ForMember(d => d.Subject, o => o.MapFrom(s => s.AcSubject))
                .ForMember(d => d.Vehicle, o => o.MapFrom(s => s.AcVehicle))
                .ForMember(d => d.Mileage, o => o.MapFrom(s => s.AnMileage))
                .ForMember(d => d.DailyAllow, o => o.MapFrom(s => s.AnDailyAllow))
                .ForMember(d => d.Expenses, o => o.MapFrom(s => s.AnExpenses))
                .ForMember(d => d.ExpensesPay, o => o.MapFrom(s => s.AnExpensesPay))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.AnValue))
                .ForMember(d => d.DateHourFromMin, o => o.MapFrom(s => s.AdDateHourFromMin))
                .ForMember(d => d.DateHourFromMax, o => o.MapFrom(s => s.AdDateHourFromMax))
                .ForMember(d => d.Approved, o => o.MapFrom(s => s.AcApproved))
                .ForMember(d => d.Confirmed, o => o.MapFrom(s => s.AcConfirmed))
                .ForMember(d => d.Dept, o => o.MapFrom(s => s.AcDept))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.AcStatus))
                .ForMember(d => d.Payer, o => o.MapFrom(s => s.AcPayer))
                .ForMember(d => d.Approved, o => o.MapFrom(s => s.AcApproved))
                .ForMember(d => d.ApprovedBy, o => o.MapFrom(s => s.AnApprovedBy))
                .ForMember(d => d.DateCalc, o => o.MapFrom(s => s.AdDateCalc))
                .ForMember(d => d.JobId, o => o.MapFrom(s => s.AnjobId))
                .ForMember(d => d.Job, o => o.MapFrom(s => s.AcJob))
                .ForMember(d => d.CarRegNo, o => o.MapFrom(s => s.AcCarRegNo))
                .ForMember(d => d.AcPlaceFinish, o => o.MapFrom(s => s.AcPlaceFinish))
                .ForMember(d => d.AcPlaceStart, o => o.MapFrom(s => s.AcPlaceStart))
                .ForMember(d => d.IsCompanyCar, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcCompanyCar)))
                .ForMember(d => d.VerifyStatus, o => o.MapFrom(s => s.AcVerifyStatus))
                .ForMember(d => d.VerifyStatusName, o => o.MapFrom(s => s.AcVerifyStatusName))
                .ForMember(d => d.Verified, o => o.MapFrom(s => s.AcVerified))
                .ForMember(d => d.SumHours, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcSumHours)))
                .ForMember(d => d.VehicleDisplay, o => o.Ignore())
                .ForMember(d => d.Finished, o => o.MapFrom(s => s.AcFinished))
                .IgnoreAllNonExisting()
               .ReverseMap();

            // Each of the ten listed WorkerResponse members is a straight copy of one employment
            // lookup column, with no conversion. Because every binding is a plain member path,
            // ReverseMap can send all ten back to the same view columns unchanged.
            CreateMap<VHrLookEmployedFrom, WorkerResponse>()
              .ForMember(d => d.Worker, o => o.MapFrom(s => s.AcWorker))
              .ForMember(d => d.RegNo, o => o.MapFrom(s => s.AcRegNo))
              .ForMember(d => d.Surname, o => o.MapFrom(s => s.AcSurname))
              .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
              .ForMember(d => d.Ucn, o => o.MapFrom(s => s.AcUcn))
              .ForMember(d => d.TaxId, o => o.MapFrom(s => s.AcTaxId))
              .ForMember(d => d.Job, o => o.MapFrom(s => s.AcJob))
              .ForMember(d => d.Dept, o => o.MapFrom(s => s.AcDept))
              .ForMember(d => d.DateExit, o => o.MapFrom(s => s.AdDateExit))
              .ForMember(d => d.QIdGDPRLogP, o => o.MapFrom(s => s.AnQIdGDPRLogP))
              .ReverseMap();

            // Only the status name and its change column are carried, both copied as they stand in
            // either direction.
            CreateMap<VHrSetTrvlStatus, TravelOrderStatusResponse>()
              .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
              .ForMember(d => d.Change, o => o.MapFrom(s => s.AcChange))
              .ReverseMap();


            // The contract uses the same lower-case member names as the view, so these explicit
            // bindings copy acName, acDailyAllow and acType one to one, and the reverse map copies
            // them back the same way.
            CreateMap<VHrSetTrvl, TravelOrderDailyAllowTypeResponse>()
              .ForMember(d => d.acName, o => o.MapFrom(s => s.acName))
              .ForMember(d => d.acDailyAllow, o => o.MapFrom(s => s.acDailyAllow))
              .ForMember(d => d.acType, o => o.MapFrom(s => s.acType))
              .ReverseMap();

            // Read-side map for expense types: AnTrvlType becomes TravelType, AcTrvlET becomes
            // EarningType and AcAcctDB becomes Account, and the two string flags AcTrvlNotForPay
            // and AcActive become bools through SqlDataConverter.ToBool. AnQId is ignored, so a
            // response built from this view keeps its default id; only the next map, from the
            // response to the table type, moves AnQId.
            CreateMap<VHrSetDocTypeTrvlExpAdd, TravelOrderExpenseTypeResponse>()
              .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
              .ForMember(d => d.Type, o => o.MapFrom(s => s.AnType))
              .ForMember(d => d.TravelType, o => o.MapFrom(s => s.AnTrvlType))
              .ForMember(d => d.NotForPay, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcTrvlNotForPay)))
              .ForMember(d => d.DocType, o => o.MapFrom(s => s.AcDocType))
              .ForMember(d => d.Active, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcActive)))
              .ForMember(d => d.EarningType, o => o.MapFrom(s => s.AcTrvlET))
              .ForMember(d => d.Account, o => o.MapFrom(s => s.AcAcctDB))
              .ForMember(d => d.AnQId, o => o.Ignore())
              .ReverseMap();
            // Write-side map from the expense-type contract to the tHRSetDocTypeTrvlExp table
            // type, the mirror of the map above, except that it also carries AnQId. The bool flags
            // NotForPay and Active are turned back into the column's string form with
            // SqlDataConverter.ToString, so a value read through ToBool can be stored again.
            CreateMap<TravelOrderExpenseTypeResponse, tHRSetDocTypeTrvlExp>()
              .ForMember(d => d.AnQId, o => o.MapFrom(s => s.AnQId))
              .ForMember(d => d.AcName, o => o.MapFrom(s => s.Name))
              .ForMember(d => d.AnType, o => o.MapFrom(s => s.Type))
              .ForMember(d => d.AnTrvlType, o => o.MapFrom(s => s.TravelType))
              .ForMember(d => d.AcTrvlNotForPay, o => o.MapFrom(s => SqlDataConverter.ToString(s.NotForPay)))
              .ForMember(d => d.AcDocType, o => o.MapFrom(s => s.DocType))
              .ForMember(d => d.AcActive, o => o.MapFrom(s => SqlDataConverter.ToString(s.Active)))
              .ForMember(d => d.AcTrvlET, o => o.MapFrom(s => s.EarningType))
              .ForMember(d => d.AcAcctDB, o => o.MapFrom(s => s.Account))
              .ReverseMap();

            // Vat joins AcVatcodePrefix and AcCode with no separator, so a prefix "AB" and code
            // "123" give "AB123". Post joins the linked post record's code and name with two
            // spaces, so "1000" and "Town" give "1000  Town"; when AcPostNavigation is null it
            // becomes an empty string instead of throwing. Name comes from AcName2. ReverseMap
            // runs only the plain bindings, AcSubject, Address, Km and City, back to the entity.
            CreateMap<VHeSetSubj, SubjectShortResponse>()
              .ForMember(v => v.AcSubject, o => o.MapFrom(s => s.AcSubject))
              .ForMember(v => v.Name, o => o.MapFrom(s => s.AcName2))
              .ForMember(v => v.Vat, o => o.MapFrom(s => s.AcVatcodePrefix + s.AcCode))
              .ForMember(v => v.Address, o => o.MapFrom(s => s.AcAddress))
              .ForMember(v => v.Km, o => o.MapFrom(s => s.AnKm))
              .ForMember(v => v.City, o => o.MapFrom(s => s.AcCity))
              .ForMember(v => v.Post, o => o.MapFrom(s => s.AcPostNavigation != null ? (s.AcPostNavigation.AcPost + "  " + s.AcPostNavigation.AcName) : string.Empty))
              .ReverseMap();

            // The table columns are lower-case; anQId becomes Id, and the job's start and end
            // dates become Date and DateEnd. Every binding is a plain member path, so the reverse
            // map writes each one back to its column.
            CreateMap<THrPrsnJob, WorkerJobResponse>()
             .ForMember(d => d.Id, o => o.MapFrom(s => s.anQId))
             .ForMember(d => d.Worker, o => o.MapFrom(s => s.acWorker))
             .ForMember(d => d.Date, o => o.MapFrom(s => s.adDate))
             .ForMember(d => d.DateEnd, o => o.MapFrom(s => s.adDateEnd))
             .ForMember(d => d.Job, o => o.MapFrom(s => s.acJob))
             .ForMember(d => d.Dept, o => o.MapFrom(s => s.acDept))
             .ReverseMap()
          ;

            // Title is filled from the AcAddress column and Bytes from the binary AcAttachmentBin
            // column. BytesBase64, Deleted and FileExtension have no column here, so they are
            // ignored and keep whatever value they hold when mapping.
            CreateMap<THrTrvlAttach, TravelOrderAttachment>()
                .ForMember(d => d.AcKey, o => o.MapFrom(s => s.AcKey))
                .ForMember(d => d.QId, o => o.MapFrom(s => s.AnQId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.AcAddress))
                .ForMember(d => d.DocName, o => o.MapFrom(s => s.AcDoc))
                .ForMember(d => d.Bytes, o => o.MapFrom(s => s.AcAttachmentBin))
                .ForMember(d => d.BytesBase64, o => o.Ignore())
                .ForMember(d => d.Deleted, o => o.Ignore())
                .ForMember(d => d.FileExtension, o => o.Ignore())
            .ReverseMap();

            // AnDayAllowNo feeds both anDailyAllowNo and DailyAllowNo, and AnNo becomes
            // DailyAllowOrdinalNumber. The breakfast, lunch and dinner columns become
            // IsBreakfastIncluded, IsLunchIncluded and IsDinnerIncluded through
            // SqlDataConverter.ToBool, and CalcPriceFieldBonus becomes anPriceFieldBonus. The
            // reduced, half and full prices, the rate and the factor are copied as they stand.
            CreateMap<VRwTrvlItemDailyAllow, TravelOrderDailyAllow>()
                .ForMember(d => d.AcKey, o => o.MapFrom(s => s.AcKey))
                .ForMember(d => d.QId, o => o.MapFrom(s => s.AnQid))
                .ForMember(d => d.anDailyAllowNo, o => o.MapFrom(s => s.AnDayAllowNo))
                .ForMember(d => d.anPriceDailyAllow, o => o.MapFrom(s => s.anPriceDailyAllow))
                .ForMember(d => d.QId, o => o.MapFrom(s => s.AnQid))
                .ForMember(d => d.Country, o => o.MapFrom(s => s.AcCountry))
                .ForMember(d => d.DateHourFrom, o => o.MapFrom(s => s.AdDateHourFrom))
                .ForMember(d => d.DateHourTo, o => o.MapFrom(s => s.AdDateHourTo))
                .ForMember(d => d.DailyAllow, o => o.MapFrom(s => s.AcDailyAllow))
                .ForMember(d => d.DailyAllowNo, o => o.MapFrom(s => s.AnDayAllowNo))
                .ForMember(d => d.PriceReducedDailyAllow, o => o.MapFrom(s => s.AnPriceReducedDailyAllow))
                .ForMember(d => d.PriceHalfDailyAllow, o => o.MapFrom(s => s.AnPriceHalfDailyAllow))
                .ForMember(d => d.PriceFullDailyAllow, o => o.MapFrom(s => s.AnPriceFullDailyAllow))
                .ForMember(d => d.IsBreakfastIncluded, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcBreakfast)))
                .ForMember(d => d.IsLunchIncluded, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcLunch)))
                .ForMember(d => d.IsDinnerIncluded, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcDinner)))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.AnValue))
                .ForMember(d => d.Currency, o => o.MapFrom(s => s.AcCurrency))
                .ForMember(d => d.CalcFactor, o => o.MapFrom(s => s.CalcFactor))
                .ForMember(d => d.anPriceFieldBonus, o => o.MapFrom(s => s.CalcPriceFieldBonus))
                .ForMember(d => d.anFxRate, o => o.MapFrom(s => s.anFxRate))
                .ForMember(d => d.DailyAllowOrdinalNumber, o => o.MapFrom(s => s.AnNo))
                .IgnoreAllNonExisting()
                .ReverseMap();

            // AnNo feeds both ExpenseAnNo and ExpenseOrdinalNumber, and AnType becomes CostType.
            // AnPriceCurrency is given twice, once as the decimal PriceCurrency and once as
            // PriceCurrencyString through CastingHelper.DecimalToStringDb. Deleted, AcctDB and
            // Irek take nothing from the view. The two ForMember calls after ReverseMap configure
            // the TravelOrderExpense-to-view map, so a NotForPayment of true is written back as
            // SqlDataConverter.ToString(true) in AcNotForPayment rather than being left unset.
            CreateMap<VRwTrvlItemExp, TravelOrderExpense>()
                .ForMember(d => d.AcKey, o => o.MapFrom(s => s.AcKey))
                .ForMember(d => d.ExpenseAnNo, o => o.MapFrom(s => s.AnNo))
                .ForMember(d => d.CostNo, o => o.MapFrom(s => s.AnCostNo))
                .ForMember(d => d.QId, o => o.MapFrom(s => s.AnQid))
                .ForMember(d => d.CostType, o => o.MapFrom(s => s.AnType))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Note, o => o.MapFrom(s => s.AcNote))
                .ForMember(d => d.DateCost, o => o.MapFrom(s => s.AdDateCost))
                .ForMember(d => d.PriceCurrency, o => o.MapFrom(s => s.AnPriceCurrency))
                .ForMember(d => d.PriceCurrencyString, o => o.MapFrom(s => CastingHelper.DecimalToStringDb(s.AnPriceCurrency)))
                .ForMember(d => d.FxRate, o => o.MapFrom(s => s.AnFxRate))
                .ForMember(d => d.Currency, o => o.MapFrom(s => s.AcCurrency))
                .ForMember(d => d.Value, o => o.MapFrom(s => s.AnValue))
                .ForMember(d => d.NotInCurrency, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcNotInCurrency)))
                .ForMember(d => d.NotForPayment, o => o.MapFrom(s => SqlDataConverter.ToBool(s.AcNotForPayment)))
                .ForMember(d => d.ExpenseOrdinalNumber, o => o.MapFrom(s => s.AnNo))
                .ForMember(d => d.Deleted, o => o.Ignore())
                .ForMember(d => d.AcctDB, o => o.Ignore())
                .ForMember(d => d.Irek, o => o.Ignore())
                .ReverseMap()
                .ForMember(d => d.AcNotInCurrency, o => o.MapFrom(s => SqlDataConverter.ToString(s.NotInCurrency)))
                .ForMember(d => d.AcNotForPayment, o => o.MapFrom(s => SqlDataConverter.ToString(s.NotForPayment)));

            // Distances map both ways. The view holds no currency, so Currency and NotInCurrency
            // are not mapped.
            CreateMap<VRwTrvlItem, TravelOrderDistance>()
                .ForMember(d => d.AcKey, o => o.MapFrom(s => s.AcKey))
                .ForMember(d => d.OrdinalNumber, o => o.MapFrom(s => s.AnNo))
                .ForMember(d => d.Node, o => o.MapFrom(s => s.AcNode))
                .ForMember(d => d.Purpose, o => o.MapFrom(s => s.AcPurpose))
                .ForMember(d => d.Km, o => o.MapFrom(s => s.AnKm))
                .ForMember(d => d.PriceKm, o => o.MapFrom(s => s.AnPriceKm))
                .ForMember(d => d.Mileage, o => o.MapFrom(s => s.AnMileage))
                .ForMember(d => d.DateHourFrom, o => o.MapFrom(s => s.AdDateHourFrom))
                .ForMember(d => d.DateHourTo, o => o.MapFrom(s => s.AdDateHourTo))
                .ForMember(d => d.KMCounterBefore, o => o.MapFrom(s => s.anKMCounterBefore))
                .ForMember(d => d.KMCounterAfter, o => o.MapFrom(s => s.anKMCounterAfter))
                .ForMember(d => d.Post, o => o.MapFrom(s => s.AcPost))
                .ForMember(d => d.City, o => o.MapFrom(s => s.AcCity))
                .ForMember(d => d.Country, o => o.MapFrom(s => s.AcCountry))
                .ForMember(d => d.ReturnNote, o => o.MapFrom(s => s.AcRetNote))
                .ForMember(d => d.acSubject, o => o.MapFrom(s => s.acSubject))
                .ForMember(d => d.CostDrv, o => o.MapFrom(s => s.acCostDrv))
                .ForMember(d => d.Dept, o => o.MapFrom(s => s.acDept))
                .IgnoreAllNonExisting()
                .ForMember(d => d.CarRegNo, o => o.MapFrom(s => s.AcCarRegNo))
                .ForMember(d => d.Viacle, o => o.Ignore())
                .ForMember(d => d.SuppCarRegNo, o => o.Ignore())
                .ForMember(d => d.SuppViacle, o => o.Ignore())
                .ReverseMap()
                ;

            // Notes map by id, name and text: AnId becomes Id, and AcName and AcNote become Name
            // and Note, with ReverseMap copying them back one to one.
            CreateMap<tHRSetTrvlNotes, TravelOrderNote>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.AnId))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.AcName))
                .ForMember(d => d.Note, o => o.MapFrom(s => s.AcNote))
                .ReverseMap();

            // The report position of the 3CC report: the view's columns under the same names.
            CreateMap<VHrTrvlReportPoz, TravelReportPosition>();
        }
    }
}
