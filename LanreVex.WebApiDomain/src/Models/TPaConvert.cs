using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// A row of the table tPA_Convert, with the columns the context and its callers use.
    /// </summary>
    [Table("tPA_Convert")]
    public partial class TPaConvert
    {
        [Key]
        [Column("anQId")]
        public int AnQId { get; set; }
        public string AcDirection { get; set; }
        public string AcExecuteId { get; set; }
    }
}
