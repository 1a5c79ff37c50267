/*
 * Maps a cash register document header with its totals, linked documents and audit fields, and
 * reaches related rows through navigation properties. ForeignKey attributes tie Ackey to THeMove,
 * Acdoctype to TPaSetDocType, Acpaymethod to VHeSetPayMet and Anclerk to VPaSysUsersSelect.
 * THeCashRegItem holds the child lines.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public partial class THeCashReg
{
    public string Ackey { get; set; } = null!;

    /// <summary>
    /// The ForeignKey string names the scalar property behind this navigation, so it has to match
    /// the property name Ackey exactly.
    /// </summary>
    [ForeignKey("Ackey")]
    public THeMove? AcKeyNavigation { get; set; }

    public string? AckeyView { get; set; }

    public string Acdoctype { get; set; } = null!;

    [ForeignKey("Acdoctype")]
    public TPaSetDocType AcdoctypeNavigation { get; set; }

    public string? Actype { get; set; }

    public DateTime? Addate { get; set; }

    public string? Acsubject { get; set; }

    public string Acdept { get; set; } = null!;

    public string? Acpaymethod { get; set; }

    [ForeignKey("Acpaymethod")]
    public VHeSetPayMet AcpaymethodNavigation { get; set; }

    public int? Anclerk { get; set; }

    [ForeignKey("Anclerk")]
    public VPaSysUsersSelect? AnclerkNavigation { get; set; }

    /// <summary>
    /// Anvalue, Anpaid and Anrefund are non-nullable decimals and read as 0 when not set.
    /// </summary>
    public decimal Anvalue { get; set; }

    public decimal Anpaid { get; set; }

    public decimal Anrefund { get; set; }

    public string? Acdoc1 { get; set; }

    public DateTime? Addatedoc1 { get; set; }

    public string? Acdoc2 { get; set; }

    public DateTime? Addatedoc2 { get; set; }

    public string? Accurrency { get; set; }

    public int? Anuserins { get; set; }

    public DateTime? Adtimeins { get; set; }

    public int? Anuserchg { get; set; }

    public DateTime? Adtimechg { get; set; }

    public string? Acnote { get; set; }

    public string AcLocked { get; set; } = null!;

    public string AcStatus { get; set; } = null!;

    public int AnQid { get; set; }

    public int AnDocYear { get; set; }

    public int? AnDocNo { get; set; }

    /// <summary>
    /// The collection starts as an empty HashSet, so adding lines never hits null. Unless equality
    /// is overridden, the set ignores a second add of the same item object.
    /// </summary>
    public ICollection<THeCashRegItem> THeCashRegItem { get; set; } = new HashSet<THeCashRegItem>();
}
