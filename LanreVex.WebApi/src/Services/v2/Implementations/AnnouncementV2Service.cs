using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Linq;
using System.Security.Claims;


namespace LanreVex.WebApi.Services.v2.Implementations
{
    public partial class AnnouncementV2Service : IAnnouncementV2Service
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IAnnouncementManager _announcementManager;
        private readonly ITaskManager _taskManager;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ILogger<AnnouncementV2Service> _logger;

        private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

        public AnnouncementV2Service(
            IMapper mapper, 
            IUnitOfWork unitOfWork, 
            IAnnouncementManager announcementManager,
            ITaskManager taskManager,
            IHttpContextAccessor httpContextAccessor,
            ILogger<AnnouncementV2Service> logger)
        {
            _mapper = mapper;
            _unitOfWork = unitOfWork;
            _announcementManager = announcementManager;
            _taskManager = taskManager;
            _httpContextAccessor = httpContextAccessor;
            _logger = logger;
        }

        public Announcements GetAnnouncements(string domain, int userId, int? take)
        {
            // The notice query is enumerated a second time here, after the read marks have been
            // saved.
            var announcements = _mapper.ProjectTo<Announcement>(GetUnseen(domain, userId)).ToList();

            // A missing take, or one above 100, falls back to 10. Site notices are not capped and
            // use up slots first. For example, take 20 with 3 notices asks for 17 tasks. When
            // notices fill or exceed the limit, or take is zero or negative, the count is zero or
            // below and no tasks are fetched.
            int takeCountTasks = (take is null || take > 100 ? 10 : take.Value) - announcements.Count;
            var tasks = takeCountTasks > 0 ? GetTaskAnnouncements(userId, takeCountTasks) : new();

            // compose all announcements
            return new Announcements
            {
                AnnouncementList = announcements.Concat(_mapper.ProjectTo<Announcement>(tasks.Tasks).ToList()).OrderByDescending(x => x.Date).ToList(),
                TotalCount = announcements.Count + tasks.TotalCount
            };
        }

        public IQueryable<TRaAnnouncementWebSite> GetUnseen(string domain, int userId)
        {
            try
            {
                // get last announcements for the domain and mark unread ones as read by the user
                var announcementsToUpdate = _announcementManager.GetLastAnnouncements(domain);

                foreach (var ann in announcementsToUpdate)
                {
                    // Only unread notices are stamped, so an earlier reader's date and user id are
                    // kept.
                    if(!ann.AdReadDate.HasValue)
                    {
                        ann.AdReadDate = DateTime.Now;
                        ann.AnReadByUserId = userId;
                    }
                }
                // One save covers every read mark made in the loop above.
                _unitOfWork.Save();

                return announcementsToUpdate;
            }
            catch (Exception e)
            {
                LogError(nameof(GetUnseen).ToString(), "Error while fetching unseen announcements", new { domain, userId, Error = e.Message });
                // On failure an empty list is returned, so all slots go to tasks and the caller
                // still gets a result.
                return Enumerable.Empty<TRaAnnouncementWebSite>().AsQueryable();
            }
        }

        public TPaTaskList GetTaskAnnouncements(int userId, int take)
        {
            // get unfinished tasks assigned to user
            var request = new PaTaskListRequest()
            {
                DisplayOnlyUnfinishedTasks = true,
                DisplayOnlyUserTasks = true,
                DateFrom = null,
                DateTo = null,
                Start = 0,
                Length = take
            };

            request.PrepareSort("AdTimeIns");

            // Tasks come first page only, up to take rows. The combined list is re-sorted by Date
            // afterwards.
            var tasks = _taskManager.GetTasks(request, userId);

            return tasks;
        }

        private void LogError(string action, string message, object payload = null)
        {
            // This needs a current HTTP request, because the user name and domain are read from
            // its claims.
            _logger.Log(new LogModelOut
            {
                UserName = UserClaimsHelper.Username(User),
                Domain = UserClaimsHelper.Domain(User),
                Action = $"{nameof(AnnouncementV2Service)}.{action}",
                Area = (int)LogAreaType.API,
                Message = message,
                Status = (int)LogStatusType.Error,
                LogLevel = (int)LogLevel.Error,
                Request = payload != null ? JsonConvert.SerializeObject(payload) : null
            });
        }
    }
}
