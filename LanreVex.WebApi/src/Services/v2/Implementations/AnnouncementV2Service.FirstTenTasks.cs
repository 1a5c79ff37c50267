/*
 * Builds one user's announcement feed from two sources: the unseen announcements that GetUnseen
 * returns for the domain, and the first ten unfinished tasks of that user from the task manager.
 * Both are projected to Announcement with AutoMapper, joined and ordered newest first by Date. The
 * returned TotalCount adds the unseen count to the task list's own TotalCount, not to the number
 * of task rows in the page.
 */
using AutoMapper;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.v2;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public partial class AnnouncementV2Service : IAnnouncementV2Service
    {

        /// <summary>
        /// Get new announcements Tpaw vesti and tasks from task table
        /// </summary>
        /// <param name="domain">current domain</param>
        /// <param name="userId">currently logged in user's id</param>
        /// <returns>Returns list of announcements</returns>
        public Announcements GetAnnouncements(string domain, int userId)
        {
            var announcements = _mapper.ProjectTo<Announcement>(GetUnseen(domain, userId)).ToList();

            // At most ten task rows come back here, since the request asks for Length 10 from
            // Start 0.
            var taskAnnouncements = GetTaskAnnouncements(userId);

            var anAnnouncements = new List<Announcement>();
            // Overwrites the empty list made above with the projected task rows.
            anAnnouncements = _mapper.ProjectTo<Announcement>(taskAnnouncements.Tasks).ToList();

            return  new Announcements()
            {
                AnnouncementList = announcements.Concat(anAnnouncements).OrderByDescending(x => x.Date).ToList(),
                TotalCount = announcements.Count + taskAnnouncements.TotalCount
            };
        }

        /// <summary>
        /// Get tasks from tapwTask table
        /// </summary>
        /// <param name="userId">currently logged in user's id</param>
        /// <returns>Returns list of tasks</returns>
        public TPaTaskList GetTaskAnnouncements(int userId)
        {
            var paTaskListRequest = new PaTaskListRequest()
            {
                Start = 0,
                Length = 10,
                DisplayOnlyUnfinishedTasks = true,
                DisplayOnlyUserTasks = true,
                DateFrom = null,
                DateTo = null
            };
            // Sorts on AdTimeIns, so which ten tasks come back depends on this column.
            paTaskListRequest.PrepareSort("AdTimeIns");

            var result = _taskManager.GetTasks(paTaskListRequest, userId);

            return result;
        }
    }
}
