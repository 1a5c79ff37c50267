/*
 * Builds and stores travel-order route legs ("distances") with their daily allowance rows, and
 * turns subject identifiers into readable addresses. New legs go through PrepareDistance, which
 * chains dates and odometer readings from the preceding leg, or from the vehicle's highest
 * recorded counter for a first leg, and fills place fields through SetNodeAddress. The distance
 * manager then stores them, and CreateDistanceWithDailyAllow and UpdateDistance add matching daily
 * allowance rows. InsertDistance prepares a leg against its intended predecessor before shifting
 * the stored positions. ProcessDistanceAddress runs one batched subject lookup for a list of legs
 * and fills DisplayNode on each.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Controllers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class TravelOrderDistanceV2Service : ITravelOrderDistanceV2Service
    {
        private readonly ITravelOrderDistanceManager _distanceManager;
        private readonly ITravelOrderDistancePriceManager _travelOrderDistancePriceManager;
        /// <summary>
        /// Supplies the highest recorded odometer reading for a car registration; PrepareDistance
        /// uses it only when the travel order has no earlier leg.
        /// </summary>
        private readonly ITravelOrderDisanceCounterAfterManager _travelOrderDisanceCounterAfterManager;
        private readonly ISubjectManager _subjectManager;
        private readonly ITravelOrderManager _travelOrderManager;
        private readonly ITravelOrderDailyAllowManager _travelOrderDailyAllowManager;
        private readonly IPostManager _postManager;

        private readonly Microsoft.Extensions.Logging.ILogger<AuthenticationController> _logger;
        private readonly IMapper _mapper;

        public TravelOrderDistanceV2Service(
            ITravelOrderDistanceManager distanceManager,
            ITravelOrderDistancePriceManager travelOrderDistancePriceManager,
            ITravelOrderDisanceCounterAfterManager travelOrderDisanceCounterAfterManager,
            ISubjectManager subjectManager,
            ITravelOrderManager travelOrderManager,
            ITravelOrderDailyAllowManager travelOrderDailyAllowManager,
            IPostManager postManager,
            IMapper mapper,
            Microsoft.Extensions.Logging.ILogger<AuthenticationController> logger)
        {
            _distanceManager = distanceManager;
            _travelOrderDistancePriceManager = travelOrderDistancePriceManager;
            _travelOrderDisanceCounterAfterManager = travelOrderDisanceCounterAfterManager;
            _subjectManager = subjectManager;
            _travelOrderManager = travelOrderManager;
            _travelOrderDailyAllowManager = travelOrderDailyAllowManager;
            _postManager = postManager;
            _mapper = mapper;
            _logger = logger;
        }

        /// <summary>
        /// Order matters: PrepareDistance fills dates, counters, place fields and AcKey on the
        /// incoming object, and CreateDistanceWithDailyAllow then stores that same object.
        /// </summary>
        public Contracts.TravelOrderDistance? AddNewDistanceWithDailyAllow(
            Contracts.TravelOrderDistance distance,
            int userId
        )
        {
            PrepareDistance(distance);
            return CreateDistanceWithDailyAllow(distance, userId);
        }

        /// <summary>
        /// OrdinalNumber must be set, since its Value is read directly and throws when null.
        /// </summary>
        public Contracts.TravelOrderDistance? UpdateDistance(Contracts.TravelOrderDistance distance, int userId)
        {
            // The allowances are read and aligned to the incoming dates before Update runs, so
            // each stored allowance time is compared with the leg's new times.
            var dailyAllows = GetDistanceDailyAllows(distance).ToList();
            var result = _distanceManager.Update(distance, userId);

            // The leg is read back after the update, and its AcCountry becomes the country for any
            // re-added allowances.
            var update = _distanceManager.Get(distance.AcKey, distance.OrdinalNumber.Value);

            if (!string.IsNullOrEmpty(result.AcCode))
            {
                // Allowances are re-added only when the update returned a code, a nonzero AnNo and
                // no error. Entries whose times were unchanged keep AddManual true and are
                // skipped. For example, a stored 08:00–16:00 allowance on a leg now ending at
                // 18:00 is re-added as 08:00–18:00.
                if (result.AnNo.Value != 0 && string.IsNullOrEmpty(result.Error))
                {
                    foreach (var da in dailyAllows)
                    {
                        if (!da.AddManual) { _travelOrderDailyAllowManager.Add(da, userId, update.AcCountry); }
                    }
                }
            }
            var distanceResult = _mapper.Map<TravelOrderDistance>(update);
            // SelectedPurpose is taken from the incoming object rather than from the stored row.
            distanceResult.SelectedPurpose = distance.SelectedPurpose;

            return distanceResult;
        }

        public Contracts.TravelOrderDistance? CreateDistanceWithDailyAllow(
            TravelOrderDistance distance,
            int userId
        )
        {
            // Built before the leg is stored, so it carries whatever OrdinalNumber and dates the
            // caller's object holds at this point.
            var firstDailyAllow = CreateDistanceDefaultDailyAllow(distance);
   
            var travelOrder    = _travelOrderManager.Get(distance.AcKey);
            // A missing travel order gives a null document type and worker code here rather than
            // an exception.
            var docType        = travelOrder?.AcDocType;
            var workerCode     = travelOrder?.AcWorker;

            var _ = _distanceManager.Add(distance, userId, docType, workerCode, false);

            // The allowance is stored with an empty country string, unlike UpdateDistance, which
            // passes the stored leg's country.
            if (!firstDailyAllow.AddManual) { _travelOrderDailyAllowManager.Add(firstDailyAllow, userId, ""); }

            // The result is whichever leg of the travel order has the highest AnNo, not a lookup
            // by the values just stored.
            var distanceResult = _distanceManager.Get(distance.AcKey).OrderByDescending(x => x.AnNo).FirstOrDefault();
            return _mapper.Map<TravelOrderDistance>(distanceResult);
        }

        /// <summary>
        /// Stores the leg without PrepareDistance, so dates and counters are used exactly as sent.
        /// The travel order must exist, because its AcDocType is read without a null check.
        /// </summary>
        public SpExecResult AddDistance(Contracts.TravelOrderDistance distance, int userId)
        {
            var travelOrderSubject = _subjectManager.GetById(distance.Node);
            var travelOrder = _travelOrderManager.Get(distance.AcKey);

            if (travelOrderSubject != null)
            {
                // Node becomes a fixed-width record: subject padded to 30, city to 40 and country
                // to 30 characters, 100 in all. PadRight never truncates, so longer values widen
                // their field.
                distance.Node = travelOrderSubject.AcSubject.PadRight(30, ' ') + travelOrderSubject.AcCity.PadRight(40, ' ') + travelOrderSubject.AcCountry.PadRight(30, ' ');
            }
            // Passes an empty worker code and true for the final flag, where the other add paths
            // pass the worker and false.
            var resultDistance = _distanceManager.Add(distance, userId, travelOrder.AcDocType, string.Empty, true);
            return resultDistance;
        }

        public Contracts.TravelOrderDistance? InsertDistance(int insertPosition, Contracts.TravelOrderDistance distance, int userId)
        {
            // A null leg or a position of zero or less returns null without touching storage.
            if (distance == null || insertPosition <= 0)
            {
                return null;
            }

            // Runs before MovePositions, so the predecessor lookup at insertPosition − 1 sees
            // ordinal numbers as they are before the shift. With insertPosition 3, the leg
            // numbered 2 supplies the start time and counter.
            PrepareDistance(distance, insertPosition);

            _distanceManager.MovePositions(distance.AcKey, insertPosition);

            var docType = _travelOrderManager.Get(distance.AcKey).AcDocType;
            var workerCode  = _travelOrderManager.Get(distance.AcKey).AcWorker;
            var dr = _distanceManager.Add(distance,userId, docType, workerCode, false, insertPosition);

            // Read back by the requested position so the caller gets the stored row at that slot.
            var distanceResult = _distanceManager.Get(distance.AcKey, insertPosition);
            return _mapper.Map<TravelOrderDistance>(distanceResult);
        }

        /// <summary>
        /// Mutates the given object in place and returns the same instance.
        /// </summary>
        private Contracts.TravelOrderDistance PrepareDistance(
            Contracts.TravelOrderDistance distance,
            int? insertPosition = null
        )
        {
            var travelOrder = _travelOrderManager.Get(distance.AcKey);

            var allDistances = _mapper.Map<List<TravelOrderDistance>>(
                _distanceManager.Get(distance.AcKey)
            );

            // Fills subject fields on the loaded list entries; the predecessor is then chosen from
            // this list.
            SetDistanceSubjectData(distance, allDistances);

            TravelOrderDistance? lastDistance = null;

            // A position of 2 or more takes the leg just before it. No position, or position 1,
            // takes the highest-numbered existing leg. With no legs, the first-leg branch runs.
            if (insertPosition.HasValue && insertPosition > 1)
            {
                lastDistance = allDistances
                    .Where(x => x.OrdinalNumber == insertPosition - 1)
                    .OrderByDescending(x => x.OrdinalNumber)
                    .FirstOrDefault();
            }
            else if (allDistances.Count > 0)
            {
                lastDistance = allDistances
                    .OrderByDescending(x => x.OrdinalNumber)
                    .FirstOrDefault();
            }

            if (lastDistance != null)
            {
                // The new leg starts and ends where its predecessor ended, and the counters chain
                // on. A predecessor ending at 12500 with Km 40 gives a counter before of 12500 and
                // after of 12540; a null Km counts as 0.
                distance.DateHourFrom = lastDistance.DateHourTo;
                distance.DateHourTo = lastDistance.DateHourTo;
                distance.KMCounterBefore = lastDistance.KMCounterAfter;

                distance.KMCounterAfter = lastDistance.KMCounterAfter + (distance.Km ?? 0);
                // Cleared here so SetNodeAddress refills them from the node; any values the caller
                // sent are dropped.
                distance.City = string.Empty;
                distance.Country = string.Empty;
            }
            else
            {
                // First distance - get from counter after list
                if (!string.IsNullOrEmpty(travelOrder.AcCarRegNo))
                {
                    var counter = _travelOrderDisanceCounterAfterManager.Get(travelOrder.AcCarRegNo);
                    // Only the string forms are set, with "n2" giving two decimals and a
                    // culture-dependent group separator. kmAfter adds Km to the numeric
                    // KMCounterBefore property, not to the counter read just above.
                    distance.KMCounterBeforeString = $"{counter?.MaxStevecKM ?? 0:n2}";

                    var kmAfter = distance.KMCounterBefore + (distance.Km ?? 0);
                    distance.KMCounterAfterString = $"{kmAfter:n2}";
                    distance.KmString = $"{distance.Km:n2}";
                }

                // A first leg starts today at 08:00 local time and is given zero length.
                distance.DateHourFrom = new DateTime(
                    DateTime.Now.Year,
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    8, 0, 0
                );
                distance.DateHourTo = distance.DateHourFrom;
            }
            SetNodeAddress(distance);

            // Mileage is always reset to 0, and AcKey is overwritten from the travel order, which
            // must exist.
            distance.Mileage = 0;
            distance.AcKey = travelOrder.AcKey;

            // Checked last so that it overrides any counter strings computed above.
            if (distance.ZeroMileage == true)
            {
                distance.KMCounterBeforeString = "0";
                distance.KMCounterAfterString = "0";
            }
            return distance;
        }

       

        /// <summary>
        /// CZakonodaja is fixed to "SI". AddManual false makes callers store this allowance.
        /// </summary>
        private Contracts.TravelOrderDailyAllow CreateDistanceDefaultDailyAllow(Contracts.TravelOrderDistance distance)
        {
            return new TravelOrderDailyAllow
            {
                AcKey = distance.AcKey,
                AnNo = distance.OrdinalNumber,
                Country = distance.Country,
                CZakonodaja = "SI",
                DateHourFrom = distance.DateHourFrom,
                DateHourTo = distance.DateHourTo,
                AddManual = false
            };
        }

        /// <summary>
        /// AddManual true marks an allowance whose times already match the leg, so UpdateDistance
        /// skips it. When the leg has no allowances, a single default one is returned instead.
        /// </summary>
        private List<TravelOrderDailyAllow> GetDistanceDailyAllows(
            Contracts.TravelOrderDistance distance
        )
        {
            var dailyAllows = _mapper.Map<List<TravelOrderDailyAllow>>(
                _travelOrderDailyAllowManager
                    .GetByDistance(distance.AcKey, distance.OrdinalNumber.Value)
                    .ToList()
            );

            foreach (var dailyAllow in dailyAllows)
            {
                dailyAllow.AddManual = true;
                if (dailyAllow.DateHourFrom != distance.DateHourFrom)
                {
                    dailyAllow.DateHourFrom = distance.DateHourFrom;
                    dailyAllow.AddManual = false;
                }
                if (dailyAllow.DateHourTo != distance.DateHourTo)
                {
                    dailyAllow.DateHourTo = distance.DateHourTo;
                    dailyAllow.AddManual = false;
                }
            }

            if (!dailyAllows.Any())
            {
                var defaultDailyAllow = CreateDistanceDefaultDailyAllow(distance);
                dailyAllows.Add(defaultDailyAllow);
            }
            return dailyAllows;
        }

        /// <summary>
        /// Makes one subject lookup per leg with a non-empty node. Legs without a matching subject
        /// are left unchanged.
        /// </summary>
        private void SetDistanceSubjectData(
            Contracts.TravelOrderDistance distance, List<Contracts.TravelOrderDistance> allDistances
        )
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
                         ? subject.AcPostNavigation.AcName.Trim() : string.Empty;

                        d.Post = !string.IsNullOrEmpty(subject.AcPost) ? subject.AcPost.Trim() : string.Empty;

                        d.Country = subject.AcCountry;
                    }
                }
            }
        }

        /// <summary>
        /// A node that is a known subject id fills every field from the subject. Otherwise the node
        /// is read as comma-separated text whose last part is the country.
        /// </summary>
        private void SetNodeAddress(TravelOrderDistance distance)
        {
            var node = distance.Node;

            var subject = _subjectManager.GetById(distance.Node);
            if (subject != null)
            {
                distance.acSubject = subject.AcSubject;
                distance.City = subject.AcPostNavigation != null && !string.IsNullOrWhiteSpace(subject.AcPostNavigation.AcName)
                    ? subject.AcPostNavigation.AcName.Trim() : string.Empty;
                distance.Post = !string.IsNullOrEmpty(subject.AcPost) ? subject.AcPost.Trim() : string.Empty;
                distance.Country = subject.AcCountry;
                return;
            }

            // A null node yields no parts, so only acSubject is set, and it is set to null.
            var nodeParts = node?.Split(',') ?? Array.Empty<string>();

            if(nodeParts.Any())
            {
                distance.Country = nodeParts[nodeParts.Length -1].Trim();
            }

            if (nodeParts.Length >= 3)
            {
                // For "A, B, C, D", the country is "D", the city is "C" (with post resolved from
                // it), and the subject is "A, B".
                ExtractCityAndPost(distance,nodeParts[nodeParts.Length - 2].Trim());
             
                var subjectName = string.Empty;

                for (int i = 0; i <= nodeParts.Length - 3; i++)
                {
                    // Parts are joined untrimmed with their commas restored, and the trailing
                    // comma is then removed, so the original spacing is kept.
                    subjectName = subjectName + nodeParts[i] + ",";
                }
                distance.acSubject = subjectName.TrimEnd(',');

                return;
            }

            // With two parts, the first is the city and acSubject keeps the whole node text.
            if (nodeParts.Length == 2)
            {
                ExtractCityAndPost(distance, nodeParts[0].Trim());
                distance.acSubject = node;
                return;
            }

            // A single part serves as both the country and the subject.
            distance.acSubject = node;
        }

        /// <summary>
        /// Collects the distinct non-empty nodes so that all subjects are fetched in one batch
        /// call.
        /// </summary>
        public void ProcessDistanceAddress(List<Contracts.TravelOrderDistance> distances)
        {
            var nodeIds = distances.Where(d => !string.IsNullOrEmpty(d.Node))
                                   .Select(d => d.Node)
                                   .Distinct()
                                   .ToList();

            var subjectsDictionary = GetSubjectsDictionary(nodeIds);

            foreach (var distance in distances)
            {
                ProcessDistanceAddress(distance, subjectsDictionary);
            }
        }

        private Dictionary<string, VHeSetSubj> GetSubjectsDictionary(IEnumerable<string?>? nodeIds)
        {
            var subjectsDict = new Dictionary<string, VHeSetSubj>();

            if (nodeIds != null && nodeIds.Any())
            {
                var subjects = _subjectManager.GetByIds(nodeIds);
                // Keyed by AcSubject, so a node matches only when it equals a subject's AcSubject.
                // Duplicate AcSubject values make ToDictionary throw ArgumentException.
                subjectsDict = subjects.ToDictionary(s => s.AcSubject, s => s);
            }

            return subjectsDict;
        }

        private void ProcessDistanceAddress(
            Contracts.TravelOrderDistance distance,
            Dictionary<string, VHeSetSubj> subjects)
        {
            VHeSetSubj? subject = null;
            if (!string.IsNullOrEmpty(distance.Node))
            {
                // A miss leaves subject null and falls through to the leg's own fields.
                subjects.TryGetValue(distance.Node, out subject);
            }

            if (subject != null)
            {
                // For example, subject "X", address "Y", post "1000", city "Z" and country "W"
                // give "X, Y, 1000 Z, W".
                distance.DisplayNode = BuildAddress(
                    subject.AcSubject,
                    subject.AcAddress,
                    subject.AcPost + " " + subject.AcCity,
                    subject.AcCountry
                );
                return;
            }

            distance.DisplayNode = BuildAddress(
                distance.acSubject,
                distance.Post + " " + distance.City,
                distance.Country
            );
            // In this fallback, Node is replaced by the subject name.
            distance.Node = distance.acSubject;
        }


        private static string BuildAddress(params string?[] parts)
        {
            // Empty or whitespace parts are dropped together with their separators; if every part
            // is empty, the result is "".
            return string.Join(", ", parts.Where(p => !string.IsNullOrWhiteSpace(p)));
        }

        /// <summary>
        /// Resolves the post code in three steps: a lookup by city first, then a check of the
        /// existing Post against the Country, and otherwise an empty Post.
        /// </summary>
        private void ExtractCityAndPost(TravelOrderDistance distance, string? city)
        {
                distance.City = city;

                var post = _postManager.GetByCity(city);

                if(post != null)
                {
                    distance.Post = post.AcPost;
                    return;
                }

                // The first post matching both the current Post and Country wins. With no match,
                // or with either value empty, Post is cleared.
                if (!string.IsNullOrEmpty(distance.Post) && !string.IsNullOrEmpty(distance.Country))
                {
                    var existingPost = _postManager.GetFiltered(distance.Post, distance.Country).FirstOrDefault();

                    if (existingPost != null)
                    {
                        distance.Post = existingPost.AcPost;
                        return;
                    }
                    distance.Post = string.Empty;
                    return;
                }
                distance.Post = string.Empty;
        }
    }
}
