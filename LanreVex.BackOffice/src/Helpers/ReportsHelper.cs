/*
 * Turns a flat, level-ordered report list into grouped view models for the home page, and turns
 * those into print-button groups for form print modals. Level 0 rows open categories, level 1 rows
 * open subcategories or are reports, and level 2 rows are reports inside the open subcategory. Two
 * form-name lists mark reports as fiscalized or internal; the fiscalized list is rebuilt from the
 * current user's localization each time it is read. Some categories are left out: those holding
 * certain reports, and, when GR_WR is granted, two category ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using SELTATIX.Contracts.Enums;

namespace LanreVex.BackOffice.Helpers
{
    public static class ReportsHelper
    {
        #region Fiscalize Forms
        /// <summary>
        /// These entries are evaluated on each access, with the Localization of
        /// the CurrentUser at that moment.
        /// </summary>
        public static List<string> FiscalizeForms => new List<string>
        {
            "PrometIzdDobIzpisDoc",
            "PrometIzdDobIzpisDocDC",
            "PrometIzdDobIzpisDob",
            "PrometLastPorIzpisRac",
            "PrometIzdDobIzpisRac",
            CurrentUser.Localization == Localization.Code.LV ?  "NarocIzpis" : "",
            CurrentUser.Localization == Localization.Code.LV ? "PrometAvansIzpisRac" : "",
        };
        #endregion

        #region Internal Forms
        /// <summary>
        /// Form names whose reports get IsInternal set, matched by exact, case-sensitive
        /// List.Contains.
        /// </summary>
        public static List<string> InternalForms = new List<string>
        {
            "PrometIzdDobIzpisDobBC",
            "PrometIzdDobIzpisTovList",
            "PrometIzdDobIzpisPL",
            "PrometPreIntIzpisNabaCena",
            "PrometPreDobIzpisPL",
            "PrometPreDobIzpisKalk",
            "PrometPreDobIzpisKalkStor",
            "PrometPreDobOdkupBlok",
        };
        #endregion

        #region FormatReportTree for home index
        /// <summary>
        /// Walks the list once, keeping the category and subcategory being filled across rows.
        /// Trace: [0 A, 1 r1, 1 S, 2 r2, 2 r3, 0 B, 1 r4] gives category A with report r1 and
        /// subcategory S holding r2 and r3, then category B with report r4. Null or empty input
        /// returns null rather than an empty list.
        /// </summary>
        public static List<ReportTreeViewModel> FormatReportTree(this List<ReportTree> reportTree, IAuthInfo authInfo)
        {
            if (reportTree == null || reportTree.Count == 0)
            {
                return null;
            }
            
            // Read once before the loop and used only to hide the two category ids checked below.
            var hasNoData = authInfo.HasGranule("GR_WR");

            var rr = new List<ReportTreeViewModel>();

            var newItem = new ReportTreeViewModel();
            var subCategoryItem = new ReportTreeSubCategory();
            for (var i = 0; i < reportTree.Count; i++)
            {
                // Category
                if (reportTree[i].Level == 0)
                {
                    newItem = new ReportTreeViewModel
                    {
                        FormReports = new List<FormReports>(),
                        Id = reportTree[i].Id,
                        Category = reportTree[i].Description,
                        SubCategory = new List<ReportTreeSubCategory>()
                    };
                }
                else
                {
                    // Subcategory
                    if (reportTree[i].Level == 1 && reportTree.Count > i + 1 && reportTree[i + 1].Level == 2)
                    {
                        subCategoryItem = new ReportTreeSubCategory
                        {
                            FormReports = new List<FormReports>(),
                            SubCategory = reportTree[i].Description
                        };
                    }
                    else
                    {
                        // FiscalizeForms is rebuilt for every report row; both flags come from
                        // exact form-name matches.
                        var currentReportTree = new FormReports
                        {
                            Report = reportTree[i].Report,
                            Name = reportTree[i].Name,
                            FormName = reportTree[i].FormName,
                            Fiscalize = FiscalizeForms.Contains(reportTree[i].FormName),
                            IsInternal = InternalForms.Contains(reportTree[i].FormName),
                            SignatureRequired = reportTree[i].SignReport
                        };

                        // Level 2 rows go into the open subcategory, and level 1 report rows go
                        // straight into the category.
                        if (newItem.SubCategory != null && reportTree[i].Level == 2)
                        {
                            subCategoryItem.FormReports.Add(currentReportTree);
                        }
                        else
                        {
                            newItem.FormReports.Add(currentReportTree);
                        }

                    }

                    // Attaches the subcategory once its last report is seen, that is when the next
                    // row is level 0 or 1 or there is no next row.
                    if (reportTree[i].Level == 2 && ((reportTree.Count > i + 1 && (reportTree[i + 1].Level == 1 || reportTree[i + 1].Level == 0)) || reportTree.Count == i + 1))
                    {
                        newItem.SubCategory.Add(subCategoryItem);
                    }
                }

                // These checks run on every row but skip only the append step below. A category's
                // own report list only grows, so a match at any row still matches at its last row,
                // and the whole category is left out. Only the category's direct reports are
                // checked, not those in subcategories.
                if (newItem.FormReports.Any(a => a.Report.StartsWith("6"))) continue;

                // Promet POS fiscal devices - REPORT-172
                if (newItem.FormReports.Any(a => a.FormName == "PrometPosIzpisRac" || a.FormName == "PrometPosIzpisTermalni")) continue;

                // Remove "Odločba o dodatku" or "Obvestilo dodatku" for no data user - REPORT-242
                if (hasNoData && (newItem.Id == "TDopIzpisOdl" || hasNoData && newItem.Id == "TDopIzpisObvestilo")) continue;

                // Appends the category at its last row, found by a following level 0 row or the
                // end of the list.
                if ((reportTree.Count > i + 1 && (reportTree[i + 1].Level == 0))
                     || reportTree.Count == i + 1)
                {
                    rr.Add(newItem);
                }
            }

            return rr;
        }
        #endregion

        #region FormatReportTree for form print modals
        /// <summary>
        /// Maps each category to a button group. Subcategory buttons and direct buttons are built
        /// the same way but kept in separate lists. onClick is a format string filled with {0} the
        /// report code, {1} Fiscalize as "True"/"False" and {2} the lower-cased signature flag. For
        /// example, "print('{0}',{1},{2})" for report "101", not fiscalized, signature required,
        /// gives "print('101',False,true)". onPreview, when given, receives only the report code.
        /// </summary>
        public static FormButtonPrintGroup FormatReportTree(List<ReportTreeViewModel> reportTree,
            string onClick,
            string onPreview)
        {
            // A null tree yields an empty group whose Categories is never assigned.
            if (reportTree == null)
            {
                return new FormButtonPrintGroup();
            }

            var rr = new FormButtonPrintGroup();

            var categories = new List<FormButtonPrint>();
            for (var i = 0; i < reportTree.Count; i++)
            {
                var category = new FormButtonPrint();

                category.CategoryText = reportTree[i].Category;
                category.Buttons = new List<FormButton>();
                category.SubCategory = new List<FormButtonSub>();
                if (reportTree[i].SubCategory.Count > 0)
                {
                    for (var j = 0; j < reportTree[i].SubCategory.Count; j++)
                    {
                        var scategory = new FormButtonSub();
                        scategory.SubCategoryText = reportTree[i].SubCategory[j].SubCategory;
                        scategory.Buttons = new List<FormButton>();

                        foreach (var formReport in reportTree[i].SubCategory[j].FormReports)
                        {
                            scategory.Buttons.Add(new FormButton
                            {
                                Text = formReport.Report + " - " + formReport.Name,
                                CustomAttr = formReport.Report,
                                OnClick = string.Format(onClick,
                                    formReport.Report,
                                    formReport.Fiscalize,
                                    formReport.SignatureRequired.ToString().ToLower()),
                                OnPreview = string.IsNullOrEmpty(onPreview) ? string.Empty : string.Format(onPreview, formReport.Report),
                                Fiscalize = formReport.Fiscalize,
                                IsInternal = formReport.IsInternal,
                                SignatureRequired = formReport.SignatureRequired
                            });
                        }

                        category.SubCategory.Add(scategory);
                    }
                }

                if (reportTree[i].FormReports.Count > 0)
                {
                    foreach (var formReport in reportTree[i].FormReports)
                    {
                        category.Buttons.Add(new FormButton
                        {
                            Text = formReport.Report + " - " + formReport.Name,
                            CustomAttr = formReport.Report,
                            OnClick = string.Format(onClick,
                                    formReport.Report,
                                    formReport.Fiscalize,
                                    formReport.SignatureRequired.ToString().ToLower()),
                            OnPreview = string.IsNullOrEmpty(onPreview) ? string.Empty : string.Format(onPreview, formReport.Report),
                            Fiscalize = formReport.Fiscalize,
                            IsInternal = formReport.IsInternal,
                            SignatureRequired = formReport.SignatureRequired
                        });
                    }
                }

                categories.Add(category);
            }

            rr.Categories = categories;

            return rr;
        }

        #endregion

    }
}
