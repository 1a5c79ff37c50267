/*
 * Reads user-account data for the v2 API from the subject-contact manager and shapes it into
 * contracts: one user's info with the ids of its neighbouring records, full settings enriched with
 * contact addresses and granule settings, defaults for a new user, and a filtered, sorted, paged
 * list. Each public method builds its own query from the managers' Get calls, and the only state
 * shared between calls is the injected managers and mapper. GetUserInfo relies on GetNeighbourIds,
 * which runs two further queries keyed on AnQid to find the adjacent records.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2.UserV2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations.v2.UserAccountV2
{
    public class UserAccountDataV2Service: IUserAccountDataV2Service
    {
        private readonly IMapper _mapper;
        private readonly ITHeSetSubjContactManager _setSubjContactManager;
        private readonly ISubjectContactAddressManager _subjectContactAddressManager;
        private readonly IGranulesManager _granulesManager;
        private readonly IVpaSysParamManager _sysParamManager;

        public UserAccountDataV2Service(
            IMapper mapper,
            ITHeSetSubjContactManager setSubjContactManager,
            ISubjectContactAddressManager subjectContactAddressManager,
            IGranulesManager granulesManager,
            IVpaSysParamManager sysParamManager
        )
        {
            _mapper = mapper;
            _setSubjContactManager = setSubjContactManager;
            _subjectContactAddressManager = subjectContactAddressManager;
            _granulesManager = granulesManager;
            _sysParamManager = sysParamManager;
        }

        public UserInfo GetUserInfo(int qId)
        {
            // The projection runs inside the query, so only these columns are read, and
            // FirstOrDefault yields null when no row has this AnQid.
            var userInfo = _setSubjContactManager.Get()
                .Where(x => x.AnQid == qId)
                .Select(x => new UserInfo
                {
                    QId = x.AnQid,
                    UserId = x.AnUserId,
                    Username = x.AcUserId,
                    Subject = x.AcSubject
                })
                .FirstOrDefault();

            if (userInfo == null)
            {
                return null;
            }

            (var previousQId, var nextQId) = GetNeighbourIds(userInfo.QId);

            // Neighbours are the closest AnQid values below and above this one. For example, with
            // ids 3, 7 and 9 and qId 7, previous is 3 and next is 9; at either end the missing
            // side stays null.
            userInfo.NextUserQId = nextQId;
            userInfo.PreviousUserQId = previousQId;

            return userInfo;
        }

        public UserSettings GetUserSettings(int qId)
        {
            // SubjectId is filled from the same AcSubject as Subject, and ContactPersonQId repeats
            // the row's own AnQid.
            var settings = _setSubjContactManager.Get()
                .Where(x => x.AnQid == qId)
                .Select(x => new UserSettings
                {
                    QId = x.AnQid,
                    UserId = x.AnUserId,
                    AnNo = x.AnNo,
                    BasicData = new UserBasicData
                    {
                        Username = x.AcUserId,
                        FirstName = x.AcName,
                        LastName = x.AcSurname,
                        Subject = x.AcSubject,
                        SubjectId = x.AcSubject,
                        ContactPersonQId = x.AnQid,
                        ContactPerson = x.AcContact,
                        DisplayName = x.AcAdditPersonMark,
                        TaxId = x.AcCode,
                        IsActive = BooleanHelper.FlagToBoolean(x.AcActive),
                    },
                    Licences = x.AcUserLicence
                })
                .FirstOrDefault();

            // An unknown qId returns null before any contact or granule lookup is made.
            if (settings == null)
            {
                return null;
            }

            // Contacts are looked up by subject and AnNo, so a row without AnNo leaves Email and
            // the MFA fields unset.
            if (settings.AnNo.HasValue)
            {
                var userContacts = _subjectContactAddressManager.GetUserContacts(settings.BasicData.SubjectId, settings.AnNo.Value);

                settings.BasicData.Email = userContacts.Email;
                settings.BasicData.MfaEmail = userContacts.MfaEmail;
                // MfaPhone takes the contact's general Phone, while MfaViber comes from the
                // separate MfaViberPhone field.
                settings.BasicData.MfaPhone = userContacts.Phone;
                settings.BasicData.MfaViber = userContacts.MfaViberPhone;
            }

            // Granule settings are added for every found user, whether or not AnNo is set.
            settings.Granules = _granulesManager.GetUserGranuleSettings(qId);

            return settings;
        }

        public UserSettings GetDefaultUserSettings()
        {
            // SingleOrDefault yields null when the system-parameter source has no row and throws
            // if it has more than one.
            var company = _sysParamManager.Get()
                .Select(x => x.AcOurCompany).SingleOrDefault();

            // No QId or UserId is set here. The company becomes both Subject and SubjectId, the
            // user starts active with an empty licence string, and granule settings are requested
            // with a null user id.
            return new UserSettings
            {
                BasicData = new UserBasicData
                {
                    Subject = company,
                    SubjectId = company,
                    IsActive = true
                },
                Licences = "",
                Granules = _granulesManager.GetUserGranuleSettings(null)
            };
        }

        public PagedResult<UserListItem> GetUserList(UserListFilter dto)
        {
            // Granules are joined into one comma-separated string, so ["A","B"] becomes "A,B". The
            // status filter applies only when exactly one status is chosen; zero or several
            // statuses leave it null.
            var request = new SELTATIXUserListRequest
            {
                Keywords = dto.Search,
                Granules = string.Join(",", dto.Granules),
                Status = dto.Statuses.Count == 1 ? dto.Statuses[0] : null,
                Start = dto.Start,
                Length = dto.Length,
                SortColumn = dto.SortColumn,
                SortOrder = dto.SortOrder
            };

            // AdTimeIns is passed to PrepareSort before the request is handed to Get, Sort and
            // Paginate.
            request.PrepareSort("AdTimeIns");

            // The same untracked query runs twice: Count over every matching row, and Paginate for
            // the requested page mapped to list items. TotalItems is therefore the unpaged total.
            var query = _setSubjContactManager.Get(request)
                .Sort(request)
                .AsNoTracking();

            var result = new PagedResult<UserListItem>
            {
                TotalItems = query.Count(),
                Items = _mapper.Map<List<UserListItem>>(query.Paginate(request))
            };

            return result;
        }

        /// <summary>
        /// Candidates are filtered and ordered by AnQid. FirstOrDefault on int? gives null
        /// when there is no neighbour.
        /// </summary>
        private (int? previousQId, int? nextQId) GetNeighbourIds(int userQId)
        {
            // Descending order plus the cast to int? makes FirstOrDefault return the largest
            // smaller AnQid, or null rather than 0 when none exists.
            var previousQId = _setSubjContactManager.Get()
                .Where(x => x.AnQid < userQId)
                .OrderByDescending(x => x.AnQid)
                .Select(x => (int?)x.AnQid)
                .FirstOrDefault();

            // Ascending order picks the smallest larger AnQid, which is null when this record has
            // the highest id.
            var nextQId = _setSubjContactManager.Get()
                .Where(x => x.AnQid > userQId)
                .OrderBy(x => x.AnQid)
                .Select(x => (int?)x.AnQid)
                .FirstOrDefault();

            return (previousQId, nextQId);
        }
    }
}
