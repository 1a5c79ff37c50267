/*
 * Maps the two vacation calculation codes to localized labels, which are read once at class
 * initialisation.
 */
using LanreVex_Data.Localizations;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Enums
{
  public class VacationCalcType
  {
    public static readonly Dictionary<string, string> Types =
      new Dictionary<string, string>()
      {
        { "F", Localizer.Loc.AutomaticCalculation },
        { "V", Localizer.Loc.ManualDataEntry }
      };
  }
}
