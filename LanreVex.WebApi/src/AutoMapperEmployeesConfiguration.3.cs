/*
 * Builds display strings for a mapping profile from competence and education records, returning an
 * empty string when the nested record or text is missing.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi;

public partial class AutoMapperEmployeesConfiguration : Profile
{
  #region Private Methods

  string GetProfessionalCompetTitle(VouVSistematRazreden p)
  {
    // Joins Nw and Title with a dash, so Nw "A1" and Title "Welding" give "A1 - Welding".
    return p.Voucomp != null ? (p.Voucomp.Nw + " - " + p.Voucomp.Title) : string.Empty;
  }

  string GetProfessionalCompetTitle(VHrPrsnCompet p)
  {
    return p.Voucomp != null ? (p.Voucomp.Nw + " - " + p.Voucomp.Title) : string.Empty;
  }

  string GetEducationProfile(VHrPrsnEduc p)
  {
    // Text of only whitespace also trims to an empty string.
    return p.AcProfEduc != null && p.AcProfEduc.Length >= 1 ? p.AcProfEduc.Trim() : string.Empty;
  }

  #endregion Private Methods
}
