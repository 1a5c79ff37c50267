/*
 * Names an action on a task by task id, with a document key, a comment, a new task message, a
 * target user id and a location.
 */
using System;

namespace LanreVex.WFApi.Contracts
{
    public class ChangeTaskActionRequest
    {
        public Int32 TaskId { get; set; }
        public String ActionName { get; set; }
        public string DocumentKey { get; set; }
        public String Comment { get; set; }

        #region Formular
        public String TaskNewTaskMessage { get; set; }
        public Int32 TaskUser { get; set; }
        #endregion

        #region Lokacija
        public string Location { get; set; }

        #endregion

    }
}
