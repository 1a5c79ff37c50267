/*
 * Defines three one-letter workplace type codes and builds a dropdown list from them.
 */
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Enums 
{
    public class FiscalWorkplaceMobileType 
    {
        /// <summary>
        /// These are static fields, not constants, so they cannot be switch case labels. A
        /// reassigned value would change both Text and Value in SelectList.
        /// </summary>
        public static string MovableType = "A";
        public static string PermamentLocationType = "B";
        public static string HandHeldElectronicDeviceType = "C";

        /// <summary>
        /// The list is rebuilt on every access, so labels come from Localizer.Loc at that moment.
        /// Each Text is the code, a dash and the label, for example "A - " followed by the movable
        /// workplace label.
        /// </summary>
        public static List<SelectListItem> SelectList =>
            new List<SelectListItem>
            {
                new SelectListItem {Text = MovableType + " - " + Localizer.Loc.MovableWorkplace, Value = MovableType},
                new SelectListItem {Text = PermamentLocationType + " - " + Localizer.Loc.FixedMovableWorkplace, Value = PermamentLocationType},
                new SelectListItem {Text = HandHeldElectronicDeviceType + " - " + Localizer.Loc.DeviceWorkplace, Value = HandHeldElectronicDeviceType},
            };
    }
}
