/*
 * Serves the announcement page and, on POST, a JSON feed that merges the current user's active
 * announcements with up to ten of their unfinished tasks, newest first. Both lists come from the
 * Pantheon API clients, called with the current user's web API token. Tasks are fetched only when
 * the user has no granules or holds one of three task granules. totalCount adds the announcements
 * to the server's full task count, so it can be larger than the number of items returned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Web.Mvc;
using LanreVex.BackOffice.Authorization;
using LanreVex.WebClient.PantheonApi.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.Contracts.DataContracts;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.BackOffice.Models;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    [Authorize]
    public class AnnouncementController : SeltatixController
    {
        private readonly IPantheonApiAnnouncementClient _announcementClient;
        private readonly IPantheonApiTaskClient _pantheonApiTaskClient;
        private readonly IPantheonApiTheMoveClient _pantheonApiTheMoveClient;
        private readonly IEmployeesService _employeesService;

        /// <summary>
        /// authInfo is handed to the base controller; the granule checks below read _authInfo from
        /// there.
        /// </summary>
        public AnnouncementController(IAuthInfo authInfo,
            IPantheonApiAnnouncementClient announcementClient,
            IPantheonApiTaskClient pantheonApiTaskClient,
            IPantheonApiTheMoveClient pantheonApiTheMoveClient,
            IEmployeesService employeesService) : base(authInfo)
        {
            _announcementClient = announcementClient;
            _pantheonApiTaskClient = pantheonApiTaskClient;
            _pantheonApiTheMoveClient = pantheonApiTheMoveClient;
            _employeesService = employeesService;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public async Task<ActionResult> GetUnseenAnnouncements()
        {
            var announcements = new List<AnnouncementData>();

            // A null result is treated as having no announcements.
            var paAnnouncements = await _announcementClient.GetActiveAnnouncements(CurrentUser.PantheonWebApiToken);

            if (paAnnouncements != null)
            {
                foreach (var paAnnouncement in paAnnouncements)
                {
                    // A missing StartDate falls back to the current time for both sorting and
                    // display. Announcements carry IsRead but no Url.
                    announcements.Add(new AnnouncementData()
                    {
                        Title = paAnnouncement.Title,
                        Text = paAnnouncement.Text,
                        Date = paAnnouncement.StartDate ?? DateTime.Now,
                        DateString = (paAnnouncement.StartDate ?? DateTime.Now).ToString(Localizer.Loc.DateFormat),
                        IsRead = paAnnouncement.IsRead
                    });
                }
            }

            // Every announcement is returned, so their count is exact.
            int totalCount = announcements.Count;

            //Ako korisnik nema nikakvih granula ili ima granulu za tu funkcionalnost, ucitavaju se notifikacije za TaskList u announcement pop-upu
            if (!_authInfo.HasGranules() || _authInfo.HasGranule("GR_DT") || _authInfo.HasGranule("GR_WR") || _authInfo.HasGranule("GR_TO"))
            {
                //Notifikacije za taskove
                var tasks = await _pantheonApiTaskClient.GetTasksAsync(CurrentUser.PantheonWebApiToken, new PaTaskListRequest()
                {
                    DisplayOnlyUnfinishedTasks = true,
                    DisplayOnlyUserTasks = true,
                    DateFrom = null,
                    DateTo = null,
                    Start = 0,
                    Length = 10
                });

                // A null task response adds nothing, and the count stays at the announcement
                // total.
                if (tasks != null)
                {
                    foreach (var task in tasks.Items)
                    {
                        // Each task becomes an entry with no Text, linking to the Edit action of
                        // the Task controller.
                        announcements.Add(new AnnouncementData()
                        {
                            Title = task.Name,
                            Date = task.InsertDate,
                            DateString = task.InsertDate.ToString(Localizer.Loc.DateFormat),
                            Url = Url.Action("Edit", "Task", new { id = task.Id })
                        });
                    }

                    // TotalItems counts all matching tasks, not just the page of at most 10. For
                    // example, 3 announcements and 25 tasks give 13 items but a totalCount of 28.
                    totalCount += tasks.TotalItems;
                }
            }

            // Sorting by Date interleaves announcements and tasks into one newest-first list.
            return Json(new { announcements = announcements.OrderByDescending(o => o.Date), totalCount }, JsonRequestBehavior.AllowGet);
        }
    }
}
