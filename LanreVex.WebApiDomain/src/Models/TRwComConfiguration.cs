/*
 * Maps to table tRW_ComConfiguration as named text values per document type; acName is required
 * and capped at 200 characters, acText_value at 4000.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    [Table("tRW_ComConfiguration")]
    public partial class TRwComConfiguration
    {
        public int anConfiguration_id { get; set; }
        public string acDocType { get; set; }
        [Required]
        [StringLength(200)]
        public string acName { get; set; }
        [StringLength(4000)]
        public string acText_value { get; set; }
        /// <summary>
        /// Stored as datetime2(6), so microsecond precision survives the round trip.
        /// </summary>
        [Column(TypeName = "datetime2(6)")]
        public DateTime adVersion_uts { get; set; }
    }
}
