/*
 * Creates, inserts and updates the route legs (distances) of a travel order, keeps their daily
 * allowance rows in step, and serves vehicle lookups and address display text. New legs pass
 * through PrepareDistance first. It fills dates and odometer readings from the neighbouring leg or
 * from the vehicle's last known counter, and resolves the Node text into subject, city, post code
 * and country. The distance manager then writes the row, which is read back and mapped to the
 * contract type. Updates resolve vehicle names, gather the leg's daily allowances whose dates
 * differ, write the leg and re-add those allowances.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class TravelOrderDistanceV2Service : ITravelOrderDistanceV2Service
{
    private readonly ITravelOrderDistanceManager _distanceManager;
    private readonly ITravelOrderDistancePriceManager _travelOrderDistancePriceManager;
    /// <summary>
    /// Supplies the highest recorded odometer value for a registration number; it seeds the
    /// counters of the first leg.
    /// </summary>
    private readonly ITravelOrderDisanceCounterAfterManager _travelOrderDisanceCounterAfterManager;
    private readonly ISubjectManager _subjectManager;
    private readonly ITravelOrderManager _travelOrderManager;
    private readonly ITravelOrderDailyAllowManager _travelOrderDailyAllowManager;
    private readonly IPostManager _postManager;
    private readonly IVHrSetTrvlVehiclesManager _vehiclesManager;
    private readonly IVHrSetTrvlSuppVehiclesManager _suppVehiclesManager;
    private readonly ITHeFaManager _tHeFaManager;
    private readonly ILogger<AuthenticationController> _logger;
    private readonly IMapper _mapper;

    /// <summary>
    /// All collaborators come from dependency injection and are stored as they are, with no null
    /// checks.
    /// </summary>
    public TravelOrderDistanceV2Service(
        ITravelOrderDistanceManager distanceManager,
        ITravelOrderDistancePriceManager travelOrderDistancePriceManager,
        ITravelOrderDisanceCounterAfterManager travelOrderDisanceCounterAfterManager,
        ISubjectManager subjectManager,
        ITravelOrderManager travelOrderManager,
        ITravelOrderDailyAllowManager travelOrderDailyAllowManager,
        IPostManager postManager,
        IVHrSetTrvlVehiclesManager vehiclesManager,
        IVHrSetTrvlSuppVehiclesManager suppVehiclesManager,
        ITHeFaManager tHeFaManager,
        IMapper mapper,
        ILogger<AuthenticationController> logger)
    {
        _distanceManager = distanceManager;
        _travelOrderDistancePriceManager = travelOrderDistancePriceManager;
        _travelOrderDisanceCounterAfterManager = travelOrderDisanceCounterAfterManager;
        _subjectManager = subjectManager;
        _travelOrderManager = travelOrderManager;
        _travelOrderDailyAllowManager = travelOrderDailyAllowManager;
        _postManager = postManager;
        _vehiclesManager = vehiclesManager;
        _suppVehiclesManager = suppVehiclesManager;
        _tHeFaManager = tHeFaManager;
        _mapper = mapper;
        _logger = logger;
    }

    /// <summary>
    /// The travel order must exist, because PrepareDistance reads its AcKey and AcCarRegNo without
    /// a null check.
    /// </summary>
    public TravelOrderDistance AddNewDistanceWithDailyAllow(TravelOrderDistance distance, int userId, VPaSetDocType? documentType = null)
    {
        var travelOrder = _travelOrderManager.Get(distance.AcKey);

        PrepareDistance(distance, travelOrder);

        return CreateDistanceWithDailyAllow(distance, userId, travelOrder, documentType);
    }

    public TravelOrderDistance UpdateDistance(TravelOrderDistance distance, int userId)
    {
        // OrdinalNumber must be set, since .Value throws on null; a missing stored row yields a
        // null existingDistance, which counts as an empty registration.
        var existingDistance = _distanceManager.Get(distance.AcKey, distance.OrdinalNumber.Value);

        // Both sides are trimmed, compared case-insensitively and have null treated as empty, so
        // stored " ab-123" against incoming "AB-123" is no change and the chosen supplementary
        // vehicle is kept.
        var mainVehicleChanged = !string.Equals(
            existingDistance?.AcCarRegNo?.Trim() ?? string.Empty,
            distance.CarRegNo?.Trim() ?? string.Empty,
            StringComparison.OrdinalIgnoreCase);

        SetVehicleFields(distance, mainVehicleChanged);

        // Allowances are gathered before the update, while the stored rows still hold the old
        // dates; each one whose dates differ from the incoming leg is flagged for re-adding.
        var dailyAllows = GetDistanceDailyAllows(distance).ToList();

        var result = _distanceManager.Update(distance, userId);

        var distanceItem = _distanceManager.Get(distance.AcKey, distance.OrdinalNumber.Value);

        // Allowances are re-added only when the update reports a code, a non-zero number and no
        // error, so a failed update leaves them untouched.
        if (!string.IsNullOrEmpty(result.AcCode) && result.AnNo.Value != 0 && string.IsNullOrEmpty(result.Error))
        {
            foreach (var item in dailyAllows)
            {
                if (!item.AddManual)
                {
                    // The country passed here comes from the leg as re-read after the update, not
                    // from the request.
                    _travelOrderDailyAllowManager.Add(item, userId, distanceItem.AcCountry);
                }
            }
        }

        var updatedDistance = _mapper.Map<TravelOrderDistance>(distanceItem);
        // The result is mapped from the stored row, so the purpose sent by the caller is copied
        // back onto it.
        updatedDistance.SelectedPurpose = distance.SelectedPurpose;

        return updatedDistance;
    }

    private TravelOrderDistance CreateDistanceWithDailyAllow(TravelOrderDistance distance, int userId,
        VRwTrvl? travelOrder = null,
        VPaSetDocType? documentType = null
    )
    {
        // The default allowance is built before the insert, so it takes the leg's OrdinalNumber
        // and dates as they were prepared, not the number the insert returns.
        var dailyAllow = CreateDistanceDefaultDailyAllow(distance);

        var travelOrderDocType = travelOrder?.AcDocType;
        var travelOrderWorker = travelOrder?.AcWorker;
        // With no travel order, the fixed fallback value goes to the allowance manager instead of
        // the order's AcSumHours.
        var travelOrderCZakonodaja = travelOrder != null ? travelOrder.AcSumHours : "F";

        var result = _distanceManager.Add(distance, userId, travelOrderDocType, travelOrderWorker, false, null, documentType);

        if (!dailyAllow.AddManual)
        {
            _travelOrderDailyAllowManager.Add(dailyAllow, userId, travelOrderCZakonodaja);
        }

        // The leg is reread by the number the insert returned; without a positive number, the last
        // leg of the order is taken as the new one.
        VRwTrvlItem? distanceItem = (result != null && result.AnNo > 0)
            ? _distanceManager.Get(distance.AcKey, result.AnNo.Value)
            : _distanceManager.GetLast(distance.AcKey);

        return _mapper.Map<TravelOrderDistance>(distanceItem);
    }

    public SpExecResult AddDistance(TravelOrderDistance distance, int userId)
    {
        // Node holds a subject id on entry; when a subject is found, it is replaced by a
        // fixed-width text of subject (30), city (40) and country (30). PadRight only pads, so
        // longer values widen the text.
        var distanceSubject = _subjectManager.GetById(distance.Node);

        var travelOrder = _travelOrderManager.Get(distance.AcKey);

        if (distanceSubject != null)
        {
            distance.Node = distanceSubject.AcSubject.PadRight(30, ' ') + distanceSubject.AcCity.PadRight(40, ' ') + distanceSubject.AcCountry.PadRight(30, ' ');
        }

        // The travel order must exist because AcDocType is read directly; the worker is passed
        // empty and the flag true, unlike the other add paths.
        var result = _distanceManager.Add(distance, userId, travelOrder.AcDocType, string.Empty, true);

        return result;        
    }

    /// <summary>
    /// Inserts a distance item at a specific position in the travel order.
    /// </summary>
    public TravelOrderDistance InsertDistance(int insertPosition, TravelOrderDistance distance, int userId)
    {
        // A null distance or a position of zero or below yields null without touching storage.
        if (distance == null || insertPosition <= 0)
        {
            return null;
        }

        // PrepareDistance runs before MovePositions, so the leg it copies from is read at
        // insertPosition - 1 before any row is shifted. MovePositions must come before Add so the
        // target position is free.
        var travelOrder = _travelOrderManager.Get(distance.AcKey);

        // Prepare distance (takes dates and counter from the item before, resets mileage)
        PrepareDistance(distance, travelOrder, insertPosition);

        // Move existing positions >= insertPosition up by 1
        _distanceManager.MovePositions(distance.AcKey, insertPosition);

        // Add the new row at the freed position
        var result = _distanceManager.Add(distance, userId, travelOrder.AcDocType, travelOrder.AcWorker, false, insertPosition);

        // Fetch the inserted row
        var distanceItem = (result != null && result.AnNo > 0)
            ? _distanceManager.Get(distance.AcKey, result.AnNo.Value)
            : _distanceManager.Get(distance.AcKey, insertPosition);

        // A null row from either lookup maps to whatever the mapper produces for null.
        return _mapper.Map<TravelOrderDistance>(distanceItem);
    }

    private TravelOrderDistance PrepareDistance(TravelOrderDistance distance, VRwTrvl travelOrder, int? insertPosition = null)
    {
        // The lifted comparison is false for a null or 1 position, so new legs and inserts at
        // position 1 copy from the last leg. Inserting at 3 copies from row 2.
        var previousDataForCountryAndCity = insertPosition > 1
            ? _distanceManager.Get(distance.AcKey, insertPosition.Value - 1)
            : _distanceManager.GetLast(distance.AcKey);
                
        var previousDataForCountryAndCityMapped = previousDataForCountryAndCity != null ? _mapper.Map<TravelOrderDistance>(previousDataForCountryAndCity) : null;

        if (previousDataForCountryAndCityMapped != null)
        {
            // The new leg starts and ends where the previous one ended. Its counters continue the
            // previous reading: previous KMCounterAfter 12000 with Km 35 gives 12000 and 12035.
            // City and country are cleared so SetNodeAddress fills them.
            distance.DateHourFrom = previousDataForCountryAndCityMapped.DateHourTo;
            distance.DateHourTo = previousDataForCountryAndCityMapped.DateHourTo;
            distance.KMCounterBefore = previousDataForCountryAndCityMapped.KMCounterAfter;
            distance.KMCounterAfter = previousDataForCountryAndCityMapped.KMCounterAfter + (distance.Km ?? 0);
            distance.City = string.Empty; 
            distance.Country = string.Empty;
        }
        else
        {
            // With no previous leg, the counters start from the vehicle's highest recorded value,
            // or 0 when none is found; without a registration they stay as passed in.
            if (!string.IsNullOrEmpty(travelOrder.AcCarRegNo))
            {
                var counter = _travelOrderDisanceCounterAfterManager.Get(travelOrder.AcCarRegNo);

                distance.KMCounterBefore = counter?.MaxStevecKM ?? 0;
                distance.KMCounterAfter = distance.KMCounterBefore + (distance.Km ?? 0);
            }

            // Set default dates
            var now = DateTime.Now;
            // The first leg defaults to today at 08:00 for both start and end.
            var defaultTime = new DateTime(now.Year, now.Month, now.Day, 8, 0, 0);
            distance.DateHourFrom = defaultTime;
            distance.DateHourTo = defaultTime;
        }

        SetNodeAddress(distance);

        // Mileage is always reset, and ZeroMileage finally overrides both counters with 0,
        // whichever branch set them.
        distance.Mileage = 0;
        distance.AcKey = travelOrder.AcKey;

        if (distance.ZeroMileage)
        {
            distance.KMCounterBefore = 0;
            distance.KMCounterAfter = 0;
        }

        return distance;
    }

    /// <summary>
    /// The allowance copies the leg's key, number, country and dates and is marked for adding;
    /// CZakonodaja is fixed to "SI" here.
    /// </summary>
    private TravelOrderDailyAllow CreateDistanceDefaultDailyAllow(TravelOrderDistance distance)
    {
        var dailyAllow = new TravelOrderDailyAllow();
        dailyAllow.AcKey = distance.AcKey;
        dailyAllow.AnNo = distance.OrdinalNumber;
        dailyAllow.Country = distance.Country;
        dailyAllow.CZakonodaja = "SI";
        dailyAllow.DateHourFrom = distance.DateHourFrom;
        dailyAllow.DateHourTo = distance.DateHourTo;
        dailyAllow.AddManual = false;

        return dailyAllow;
    }

    private List<TravelOrderDailyAllow> GetDistanceDailyAllows(TravelOrderDistance distance)
    {
        var dailyAllows = _mapper.Map<List<TravelOrderDailyAllow>>(
            _travelOrderDailyAllowManager.GetByDistance(distance.AcKey, distance.OrdinalNumber.Value).ToList());

        foreach (var item in dailyAllows)
        {
            // An allowance stays flagged as manual, and is skipped by UpdateDistance, only when
            // both dates match. Stored 08:00–16:00 against a leg of 08:00–18:00 changes the end,
            // clears AddManual and is re-added.
            item.AddManual = true;

            if (item.DateHourFrom != distance.DateHourFrom)
            {
                item.DateHourFrom = distance.DateHourFrom;
                item.AddManual = false;
            }

            if (item.DateHourTo != distance.DateHourTo)
            {
                item.DateHourTo = distance.DateHourTo;
                item.AddManual = false;
            }
        }

        // When the leg has no allowances yet, one default allowance is returned so the update
        // creates it.
        if (!dailyAllows.Any())
        {
            var dailyAllow = CreateDistanceDefaultDailyAllow(distance);
            dailyAllows.Add(dailyAllow);
        }

        return dailyAllows;
    }

    public IEnumerable<VehicleLookupItem> GetVehicles(string searchTerm)
    {
        // Results are capped at 100 entries, and the text shows registration and name, e.g.
        // "AB-123 | Van".
        return _vehiclesManager.Get(searchTerm)
            .Take(100)
            .Select(x => new VehicleLookupItem
            {
                Key = x.AcCarRegNo,
                Text = $"{x.AcCarRegNo} | {x.AcName}",
                IsCompanyCar = x.AcCompanyCar,
                IsRentedCar = x.AcIsRented
            })
            .ToList();
    }

    public IEnumerable<SuppVehicleLookupItem> GetSuppVehicles(string searchTerm)
    {
        // This list uses the shared typeahead limit rather than the fixed cap above.
        return _suppVehiclesManager.Get(searchTerm)
            .Take(TypeaheadHelper.MaxFilterTake)
            .Select(x => new SuppVehicleLookupItem
            {
                Key = x.AcCarRegNo,
                InventNum = x.AcInventNum,
                Name = x.AcName
            })
            .ToList();
    }

    private void SetVehicleFields(TravelOrderDistance distance, bool mainVehicleChanged)
    {
        // An empty registration clears both the number and the vehicle name.
        if (string.IsNullOrEmpty(distance.CarRegNo))
        {
            distance.CarRegNo = string.Empty;
            distance.Viacle = string.Empty;
        }
        else
        {
            var vehicle = _vehiclesManager.GetByCarRegNo(distance.CarRegNo);
            distance.Viacle = vehicle?.AcName ?? string.Empty;

            // The vehicle's default supplementary registration replaces the current one only when
            // the main vehicle changed. An unknown vehicle then clears it.
            if (mainVehicleChanged)
            {
                distance.SuppCarRegNo = vehicle?.AcSuppCarRegNo ?? string.Empty;
            }
        }

        // The supplementary name is looked up by registration through _tHeFaManager and becomes
        // empty when nothing is found.
        if (string.IsNullOrEmpty(distance.SuppCarRegNo))
        {
            distance.SuppCarRegNo = string.Empty;
            distance.SuppViacle = string.Empty;
        }
        else
        {
            distance.SuppViacle = _tHeFaManager.GetNameByCarRegNo(distance.SuppCarRegNo) ?? string.Empty;
        }
    }

    /// <summary>
    /// For each leg with a Node, the subject found by id supplies the subject name, trimmed city
    /// and post code, and country; legs whose subject is not found keep their values.
    /// </summary>
    private void SetDistanceSubjectData(TravelOrderDistance distance, List<TravelOrderDistance> allDistances)
    {
        foreach (var d in allDistances)
        {
            if (!string.IsNullOrEmpty(d.Node))
            {
                var subject = _subjectManager.GetById(d.Node);
                if (subject != null)
                {
                    d.acSubject = subject.AcSubject;
                    d.City = subject.AcPostNavigation != null && !string.IsNullOrWhiteSpace(subject.AcPostNavigation.AcName)
                        ? subject.AcPostNavigation.AcName.Trim()
                        : string.Empty;
                    d.Post = !string.IsNullOrEmpty(subject.AcPost) ? subject.AcPost.Trim() : string.Empty;
                    d.Country = subject.AcCountry;
                }
            }
        }
    }

    private void SetNodeAddress(TravelOrderDistance distance)
    {
        string node = distance.Node;

        // A subject found for the Node text wins outright; parsing is only the fallback.
        var subject = _subjectManager.GetForAddress(distance.Node);
        if (subject != null)
        {
            distance.acSubject = subject.AcSubject;
            distance.City = subject.AcPostNavigation != null && !string.IsNullOrWhiteSpace(subject.AcPostNavigation.AcName)
                ? subject.AcPostNavigation.AcName.Trim()
                : string.Empty;
            distance.Post = !string.IsNullOrEmpty(subject.AcPost) ? subject.AcPost.Trim() : string.Empty;
            distance.Country = subject.AcCountry;

            return;
        }

        if (string.IsNullOrWhiteSpace(node))
        {
            return;
        }

        string[] delimeter = [",", " - "];

        // The split is on "," and " - ", and blank segments are dropped. "Depot A - Gate 2,
        // Riverton, Norland" yields four segments.
        string[] segments = node.Split(delimeter, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim())
            .Where(s => s.Length > 0)
        .ToArray();

        // Only Node text made of delimiters and spaces reaches this point; the raw text becomes
        // the subject.
        if (segments.Length == 0)
        {
            distance.acSubject = node;
            return;
        }

        // The last segment is always taken as the country. It is set before ExtractCityAndPost so
        // that method can filter post codes by it.
        distance.Country = segments[segments.Length - 1];

        // With three or more segments, the second to last is the city and the rest join into the
        // subject: the example above gives city Riverton and subject "Depot A, Gate 2". Two
        // segments give a city and country, and one gives only a country; in both the whole Node
        // stays as the subject.
        if (segments.Length >= 3)
        {
            ExtractCityAndPost(distance, segments[segments.Length - 2]);
            distance.acSubject = string.Join(", ", segments.Take(segments.Length - 2));
        }
        else if (segments.Length == 2)
        {
            ExtractCityAndPost(distance, segments[0]);
            distance.acSubject = node;
        }
        else
        {
            ExtractCityAndPost(distance, string.Empty);
            distance.acSubject = node;
        }
    }

    public void ProcessDistanceAddress(List<TravelOrderDistance> distances)
    {
        // Distinct non-empty nodes are fetched in one batch instead of one lookup per leg.
        var nodeIds = distances
            .Where(d => !string.IsNullOrEmpty(d.Node))
            .Select(d => d.Node)
            .Distinct()
            .ToList();

        var subjectsDict = GetSubjectsDictionary(nodeIds);

        foreach (var d in distances)
        {
            ProcessDistanceAddress(d, subjectsDict);
        }
    }

    private Dictionary<string, VHeSetSubj> GetSubjectsDictionary(IEnumerable<string> nodeIds)
    {
        var subjectsDict = new Dictionary<string, VHeSetSubj>();

        if (nodeIds != null && nodeIds.Any())
        {
            var subjects = _subjectManager.GetByIds(nodeIds);
            // Subjects are keyed by AcSubject, so a leg matches only when its Node equals that
            // value; ToDictionary throws if two subjects share a key.
            subjectsDict = subjects.ToDictionary(s => s.AcSubject, s => s);
        }

        return subjectsDict;
    }

    private void ProcessDistanceAddress(TravelOrderDistance distance, Dictionary<string, VHeSetSubj> subjects)
    {
        VHeSetSubj subject = null;

        if (!string.IsNullOrEmpty(distance.Node))
        {
            subjects.TryGetValue(distance.Node, out subject);
        }

        if (subject != null)
        {
            // For a matched subject, the display text joins subject, address, "post city" and
            // country, skipping blank parts.
            distance.DisplayNode = BuildAddress(subject.AcSubject, subject.AcAddress, subject.AcPost + " " + subject.AcCity, subject.AcCountry);
        }
        else
        {
            // Fallback to parsed values
            distance.DisplayNode = BuildAddress(distance.acSubject, distance.Post + " " + distance.City, distance.Country);
            // Unmatched legs show their parsed values and have Node replaced by the parsed
            // subject. With no post or city, " " is blank and dropped, leaving e.g. "Depot A,
            // Norland".
            distance.Node = distance.acSubject;
        }
    }

    private static string BuildAddress(params string[] parts)
    {
        // Null, empty and whitespace parts are skipped, so no doubled separators appear.
        return string.Join(", ", parts.Where(p => !string.IsNullOrWhiteSpace(p)));
    }

    private void ExtractCityAndPost(TravelOrderDistance distance, string city)
    {
        // The city is stored even when no post code is found for it.
        distance.City = city;

        var foundPost = _postManager.GetByCity(city);
        if (foundPost != null)
        {
            distance.Post = foundPost.AcPost;
            return;
        }

        // Without a match by city, an existing post code is kept only if a filtered lookup with
        // the country confirms it; otherwise the post code is cleared.
        if (!string.IsNullOrEmpty(distance.Post) && !string.IsNullOrEmpty(distance.Country))
        {
            var foundPostByCountry = _postManager.GetFiltered(distance.Post, distance.Country).FirstOrDefault();

            if (foundPostByCountry != null)
            {
                distance.Post = foundPostByCountry.AcPost;
            }
            else
            {
                distance.Post = string.Empty;
            }
        }
        else
        {
            distance.Post = string.Empty;
        }
    }
}
