/*
 * Three-level print menu: a group holds categories, each category holds buttons and subcategories,
 * and each subcategory holds its own buttons.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class FormButtonPrintGroup
    {
        public List<FormButtonPrint> Categories { get; set; }
        public string ButtonName { get; set; }
        public bool IsButtonName { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// Groups start active. Categories stays null until a caller assigns it.
        /// </summary>
        public FormButtonPrintGroup()
        {
            IsActive = true;
        }
    }

    public class FormButtonPrint
    {
        public string CategoryText { get; set; }
        public List<FormButton> Buttons { get; set; }
        public List<FormButtonSub> SubCategory { get; set; }
    }

    public class FormButtonSub
    {
        public string SubCategoryText { get; set; }
        public List<FormButton> Buttons { get; set; }
    }
}
