using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

/// <summary>
/// A convert of the electronic exchange, listed by direction for the exchange settings lookup.
/// </summary>
[Table("tPA_Convert")]
public class TPaConvert
{
    [Key]
    [Column("anQId")]
    public int AnQId { get; set; }
    public string AcDirection { get; set; }
    public string AcExecuteId { get; set; }
}
