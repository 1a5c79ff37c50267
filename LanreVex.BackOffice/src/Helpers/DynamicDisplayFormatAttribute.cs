using System.ComponentModel.DataAnnotations;
using static LanreVex_Data.Localizations.Localizer;

namespace LanreVex.BackOffice.Helpers
{
    /// <summary>
    /// A display format whose pattern is the localized entry named by LocFormatName, e.g. the
    /// "DateFormat" entry "dd.MM.yyyy" gives the format "{0:dd.MM.yyyy}".
    /// </summary>
    public class DynamicDisplayFormatAttribute : DisplayFormatAttribute
    {
        public string LocFormatName
        {
            get { return _locFormatName; }
            set
            {
                _locFormatName = value;
                DataFormatString = "{0:" + Loc.GetTranslation(value) + "}";
            }
        }

        private string _locFormatName;
    }
}
