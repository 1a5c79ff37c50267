/*
 * Describes form toolbar buttons. A FormButtonGroup holds a list of FormButton entries together
 * with its own name, CSS class, title, icon and state flags.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class FormButtonGroup
    {
        public List<FormButton> Buttons { get; set; }
        public string ButtonName { get; set; }
        public string ButtonClass { get; set; }
        public string ButtonTitle { get; set; }
        public string ButtonIcon { get; set; }
        public bool IsButtonName { get; set; }
        public bool IsActive { get; set; }
        public bool SkipRendering { get; set; }

        /// <summary>
        /// New groups start active and not skipped. SkipRendering false equals the bool default, so
        /// only IsActive actually changes.
        /// </summary>
        public FormButtonGroup()
        {
            IsActive = true;
            SkipRendering = false;
        }
    }

    /// <summary>
    /// A single button with icon, text, click and preview handlers, URL and target, CSS class and
    /// custom attribute text, plus boolean flags that all default to false.
    /// </summary>
    public class FormButton
    {
        public string Icon { get; set; }
        public string Text { get; set; }
        public string OnClick { get; set; }
        public string OnPreview { get; set; }
        public string Url { get; set; }
        public bool IsSubmit { get; set; }
        public string Class { get; set; }
        public bool IsHidden { get; set; }
        public string Target { get; set; }
        public string CustomAttr { get; set; }
        public bool HideForLoc { get; set; }
        public bool Fiscalize { get; set; }
        public bool IsInternal { get; set; }
        public bool SignatureRequired { get; set; }
    }
}
