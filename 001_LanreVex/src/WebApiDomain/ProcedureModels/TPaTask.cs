/*
 * Describes one task instance row: its id, name, contact, user, comments, completion values,
 * payment field and timestamps, along with the owner. The acKey value links the row to two
 * navigation entities.
 */
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.ProcedureModels
{
    public class TPaTask
    {
        public int anTaskInstId { get; set; }

        public string acTaskInstName { get; set; }

        public string acTaskInstContact { get; set; }

        public int anTaskInstUserId { get; set; }

        public string acKey { get; set; }

        /// <summary>
        /// Both navigations take acKey as their foreign key, so one key value resolves to a THeMove
        /// and to a TMnDocuments.
        /// </summary>
        [ForeignKey("acKey")]
        public THeMove AcKeyNavigation { get; set; }

        [ForeignKey("acKey")]
        public TMnDocuments TMnDocumentsNavigation { get; set; }

        public string acKeyView { get; set; }

        public string acTaskInstComments { get; set; }

        public string acWorkInstCompleted { get; set; }

        public string acTaskInstCompleted { get; set; }

        public string anForPay { get; set; }

        /// <summary>
        /// The change time is nullable, while the insert time below always has a value.
        /// </summary>
        public DateTime? adTaskInstTimeChg { get; set; }

        public DateTime adTaskInstTimeIns { get; set; }

        public int adTaskInstUserIns { get; set; }

        public string acTaskOwner { get; set; }
    }
}
