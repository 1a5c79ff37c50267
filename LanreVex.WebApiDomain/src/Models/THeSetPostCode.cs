/*
 * Maps a row of the tHE_SetPostCode table, linking to one THrSetMunicip through AcMunicipCode and
 * exposing three separate collections of THeSetSubj, one per relationship.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

[Table("tHE_SetPostCode")]
public class THeSetPostCode
{
    /// <summary>
    /// AcPost and AcName are non-nullable but start as null through null!, so both must be assigned
    /// before the instance is used.
    /// </summary>
    public string AcPost { get; set; } = null!;

    public string AcName { get; set; } = null!;

    //***** systémové pole *****
    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public int AnKm { get; set; }

    public string? AcRegion { get; set; }

    public string? AcAdmUnit { get; set; }

    /// <summary>
    /// Latitude and longitude are separate nullable decimals, so either may be null without the
    /// other.
    /// </summary>
    public decimal? AnLatitude { get; set; }

    public decimal? AnLongitude { get; set; }

    public string? AcTaxOfficeCro { get; set; }

    public int AnQid { get; set; }

    public string? AcMunicipCode { get; set; }

    [ForeignKey("AcMunicipCode")]
    public THrSetMunicip? AcMunicipCodeNavigation { get; set; }

    /// <summary>
    /// Each of the three collections starts as an empty HashSet, so callers can add to it without a
    /// null check.
    /// </summary>
    public virtual ICollection<THeSetSubj> THeSetSubjAcParityPostNavigations { get; set; } = new HashSet<THeSetSubj>();

    public virtual ICollection<THeSetSubj> THeSetSubjAcPostNavigations { get; set; } = new HashSet<THeSetSubj>();

    public virtual ICollection<THeSetSubj> THeSetSubjAcSuppParityPostNavigations { get; set; } = new HashSet<THeSetSubj>();
}
