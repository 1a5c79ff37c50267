/*
 * Maps one line of a cash register document: a named amount with a payment method, an account, a
 * cost driver and links, and a reference back to its header.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public partial class THeCashRegItem
{
    public string AcKey { get; set; } = null!;

    public int AnNo { get; set; }

    public string AcName { get; set; } = null!;

    public string? AcPayMethod { get; set; }

    /// <summary>
    /// AcPayMethod is nullable, so this navigation is nullable too, and a line may carry no payment
    /// method of its own.
    /// </summary>
    [ForeignKey("AcPayMethod")]
    public VHeSetPayMet? AcPayMethodNavigation { get; set; }

    public decimal AnAmount { get; set; }

    public string? AcLnkKey { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeIns { get; set; }

    public int? AnUserChg { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public string? AcAcct { get; set; }

    public string? AcCostDrv { get; set; }

    public string AcDept { get; set; } = null!;

    public int? AnEventTypeId { get; set; }

    public string? AcLinkDoc { get; set; }

    public int AnQid { get; set; }

    public string? AcTrvlType { get; set; }

    /// <summary>
    /// AcKeyNavigation is the back-reference to the header whose THeCashRegItem collection holds
    /// this line.
    /// </summary>
    public THeCashReg AcKeyNavigation { get; set; }
}
