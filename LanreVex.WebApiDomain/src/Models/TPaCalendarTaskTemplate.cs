/*
 * Maps task templates to the table tPA_CalendarTaskTemplate, with [Column] binding each property
 * to a camel-case column and [Key] marking AnQId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    [Table("tPA_CalendarTaskTemplate")]
    public class TPaCalendarTaskTemplate
    {
        [Key]
        [Column("anQId")]
        public int AnQId { get; set; }

        [Column("acId")]
        public string? AcId { get; set; }

        [Column("acName")]
        public string? AcName { get; set; }

        [Column("anColor")]
        public int? AnColor { get; set; }

        /// <summary>
        /// AbActive is a plain bool, so it is false on a new instance unless set, while the string?
        /// annotations mark which text columns may be null.
        /// </summary>
        [Column("abActive")]
        public bool AbActive { get; set; }

        [Column("acContentField")]
        public string? AcContentField { get; set; }

        [Column("acContentSQL")]
        public string? AcContentSQL { get; set; }
    }
}
