/*
 * Produces Razor view output: JSON for embedding in markup, "active" navigation classes, images,
 * labels, and enum-backed drop-downs and checkbox lists. Navigation helpers compare the current
 * route's action and controller, and sometimes the request's "formName" value, with the ones the
 * caller names. Enum lists come from GetEnumSelectList, which uses member names as values and
 * space-separated names as captions. Checkbox lists then go through
 * GetCheckboxListWithSelectedValues, which marks the items found in the model value, before
 * CheckBoxList writes the markup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Optimization;
using System.Web.Routing;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SELTATIX.Contracts.Enums;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Helpers
{
    public static class HMTLHelperExtensions
    {
        /// <summary>
        /// Serializes with camel-case property names and no indentation, then HTML-encodes the
        /// whole JSON text, so quotes become &amp;quot; and the result can sit inside an attribute
        /// value.
        /// </summary>
        public static IHtmlString SerializeAndEncodeObject(this HtmlHelper html, object value)
        {
            using var stringWriter = new StringWriter();
            using var writer = new JsonTextWriter(stringWriter);
            var serializer = new JsonSerializer
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                Formatting = Newtonsoft.Json.Formatting.None,
            };
            serializer.Serialize(writer, value);
            var json = stringWriter.ToString();
            return new HtmlString(html.Encode(stringWriter.ToString()));
        }

        /// <summary>
        /// Returned unencoded, so Razor writes it as it is, for example inside a script block.
        /// </summary>
        public static IHtmlString SerializeObjectToJavascriptObjectNotation(this HtmlHelper html, object value)
        {
            using var stringWriter = new StringWriter();
            using var writer = new JsonTextWriter(stringWriter);
            var serializer = new JsonSerializer
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                Formatting = Newtonsoft.Json.Formatting.None,
            };
            writer.QuoteName = false;
            writer.StringEscapeHandling = StringEscapeHandling.EscapeHtml;
            serializer.Serialize(writer, value);
            var json = stringWriter.ToString();
            return new HtmlString(stringWriter.ToString());
        }

        /// <summary>
        /// Wraps the tabs, the optional preselected tab id and the control id in a TabsViewModel
        /// and renders it through a fixed partial view path.
        /// </summary>
        public static MvcHtmlString Tabs(this HtmlHelper html, IEnumerable<TabViewModel> tabs, string selectedTabId = null, string controlId = "tabsControl")
        {
            var viewModel = new TabsViewModel(tabs, selectedTabId, controlId);
            return html.Partial("~/Views/Controls/TaskControlPartial.cshtml", viewModel);
        }

        /// <summary>
        /// Returns "active" when the current action and controller equal the given ones, using
        /// case-sensitive ordinal comparison, and an empty string otherwise. A non-empty formName
        /// must also equal the request's "formName" value, which Request.Params finds in the query
        /// string or the posted form, among other sources.
        /// </summary>
        public static string IsSelected(this HtmlHelper html, string action, string controller, string formName = null)
        {
            var activeClass = "active";
            var currentAction = (string)html.ViewContext.RouteData.Values["action"];
            var currentController = (string)html.ViewContext.RouteData.Values["controller"];
            var formNameFromRoures = html.ViewContext.HttpContext.Request.Params["formName"];

            if (!string.IsNullOrEmpty(formName))
            {
                return controller == currentController &&
                   action == currentAction &&
                   (formName == formNameFromRoures)
                    ? activeClass
                    : string.Empty;
            }
            return controller == currentController &&
                   action == currentAction
                    ? activeClass
                    : string.Empty;
        }

        /// <summary>
        /// Item1 is the action, Item2 the controller and Item3 an optional form name. The first
        /// entry that matches yields "active", and an empty array yields an empty string.
        /// </summary>
        public static string IsSelected(this HtmlHelper html, Tuple<string, string, string>[] routes)
        {
            var activeClass = "active";

            var currentAction = (string)html.ViewContext.RouteData.Values["action"];
            var currentController = (string)html.ViewContext.RouteData.Values["controller"];
            var formNameFromRoures = html.ViewContext.HttpContext.Request.Params["formName"];

            foreach (var item in routes)
            {
                if (item.Item2 == currentController && item.Item1 == currentAction)
                {
                    // An empty Item3 matches any form name, so ("Index", "Orders", null)
                    // highlights every Orders/Index request.
                    if (string.IsNullOrEmpty(item.Item3) || (item.Item3 == formNameFromRoures))
                    {
                        return activeClass;
                    }
                }
            }

            return string.Empty;
        }

        public static bool IsActive(this HtmlHelper html, string action, string controller)
        {
            var currentAction = (string)html.ViewContext.RouteData.Values["action"];
            var currentController = (string)html.ViewContext.RouteData.Values["controller"];
            return controller == currentController && action == currentAction;
        }

        /// <summary>
        /// The metadata Description is wrapped in HtmlString, so any markup in it is rendered
        /// rather than encoded.
        /// </summary>
        public static IHtmlString DescriptionFor<TModel, TValue>(this HtmlHelper<TModel> html, Expression<Func<TModel, TValue>> expression)
        {
            return new HtmlString(ModelMetadata.FromLambdaExpression(expression, html.ViewData).Description);
        }

        /// <summary>
        /// App-relative paths are resolved first: "~/img/logo.png" in an application rooted at
        /// "/bo" becomes "/bo/img/logo.png".
        /// </summary>
        public static MvcHtmlString Image(this HtmlHelper html, string src, string alt = "", object htmlAttributes = null)
        {
            if (src.StartsWith("~"))
            {
                src = VirtualPathUtility.ToAbsolute(src);
            }
            var builder = new TagBuilder("img");
            builder.MergeAttribute("src", src);
            builder.MergeAttribute("alt", alt);
            // MergeAttributes does not replace existing keys here, so the src and alt set above
            // win over same-named entries in htmlAttributes.
            builder.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            return MvcHtmlString.Create(builder.ToString(TagRenderMode.SelfClosing));
        } // Image

        /// <summary>
        /// An empty leading option with the given text and value is added only when TEnum is a
        /// nullable enum.
        /// </summary>
        public static MvcHtmlString EnumDropDownListFor<TModel, TEnum>(
             this HtmlHelper<TModel> html,
             Expression<Func<TModel, TEnum>> expression,
             string emptyItemText = "",
             string emptyItemValue = "",
             object htmlAttributes = null)
        {
            return SelectExtensions.DropDownListFor(html, expression, GetEnumSelectList<TEnum>(true, emptyItemText, emptyItemValue), htmlAttributes);
        }

        public static MvcHtmlString EnumCheckBoxListFor<TModel, TEnum>(
            this HtmlHelper<TModel> html,
            Expression<Func<TModel, IEnumerable<TEnum>>> expression,
            object htmlAttributes = null)
        {
            return html.CheckBoxListFor(expression, GetEnumSelectList<TEnum>(), htmlAttributes);
        }

        public static MvcHtmlString CheckBoxListFor<TModel, TValue>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TValue>> expression, IEnumerable<SelectListItem> items, object htmlAttributes = null)
        {
            // The field name is the expression text, so m => m.WorkDays gives "WorkDays". Every
            // box posts under that one name and binds back as a collection.
            string name = ExpressionHelper.GetExpressionText(expression);
            items = GetCheckboxListWithSelectedValues(ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData).Model, items);
            return htmlHelper.CheckBoxList(name, items, htmlAttributes);
        }

        /// <summary>
        /// Writes one label of class "checkbox" per item inside a div; an empty item list gives an
        /// empty div.
        /// </summary>
        public static MvcHtmlString CheckBoxList(this HtmlHelper htmlHelper, string listName, IEnumerable<SelectListItem> items, object htmlAttributes = null)
        {
            var container = new TagBuilder("div");
            foreach (SelectListItem item in items)
            {
                var label = new TagBuilder("label");
                label.MergeAttribute("class", "checkbox");
                // Passing true lets htmlAttributes replace existing keys, so a "class" entry there
                // replaces "checkbox" instead of adding to it.
                label.MergeAttributes(new RouteValueDictionary(htmlAttributes), true);

                var cb = new TagBuilder("input");
                cb.MergeAttribute("type", "checkbox");
                cb.MergeAttribute("name", listName);
                cb.MergeAttribute("value", item.Value ?? item.Text);
                if (item.Selected)
                {
                    cb.MergeAttribute("checked", "checked");
                }

                var lbl = new TagBuilder("label");
                // InnerHtml takes the text unencoded, so markup in item.Text is rendered.
                lbl.InnerHtml = item.Text;

                label.InnerHtml = cb.ToString(TagRenderMode.SelfClosing) + lbl;

                container.InnerHtml += label.ToString();
            }

            return new MvcHtmlString(container.ToString());
        }

        /// <summary>
        /// Accepts an enum or a nullable enum and throws ArgumentException for any other type. The
        /// member PartTime gives the item Value "PartTime" and Text "Part Time".
        /// </summary>
        private static IEnumerable<SelectListItem> GetEnumSelectList<TEnum>(bool addEmptyItemForNullable = false, string emptyItemText = "", string emptyItemValue = "")
        {
            Type enumType = typeof(TEnum);
            var isNullableEnum = false;

            if (!enumType.IsEnum)
            {
                enumType = Nullable.GetUnderlyingType(enumType);
                if (enumType != null && enumType.IsEnum)
                {
                    isNullableEnum = true;
                }
                else
                {
                    throw new ArgumentException("Not a valid Enum type");
                }
            }

            List<SelectListItem> selectList = Enum.GetValues(enumType)
                                                .Cast<TEnum>()
                                                .Select(item => new SelectListItem
                                                {
                                                    Text = item.ToString().SeparatePascalCase(),
                                                    Value = item.ToString()
                                                })
                                                .ToList();

            if (isNullableEnum && addEmptyItemForNullable)
            {
                selectList.Insert(0, new SelectListItem { Text = emptyItemText, Value = emptyItemValue });
            }

            return selectList;
        }

        /// <summary>
        /// A model value that is not enumerable, including null, leaves the list unchanged.
        /// Otherwise each element becomes a string in the current culture and is matched
        /// case-insensitively against item values, or against texts where the value is null. An
        /// enum element becomes its member name, which matches the values GetEnumSelectList
        /// produces.
        /// </summary>
        private static IEnumerable<SelectListItem> GetCheckboxListWithSelectedValues(object selectedValues, IEnumerable<SelectListItem> selectList)
        {
            if (!(selectedValues is IEnumerable selectedValuesList))
            {
                return selectList;
            }

            var selectedValueHash =
                new HashSet<string>(
                    from object value in selectedValuesList
                    select Convert.ToString(value, CultureInfo.CurrentCulture), StringComparer.OrdinalIgnoreCase);

            var listWithSelectedValues = new List<SelectListItem>();

            foreach (var item in selectList)
            {
                // Selected is overwritten on the incoming item objects themselves, so an item
                // preset as selected is cleared when the model lacks its value.
                item.Selected = item.Value != null
                                    ? selectedValueHash.Contains(item.Value)
                                    : selectedValueHash.Contains(item.Text);
                listWithSelectedValues.Add(item);
            }

            return listWithSelectedValues;
        }

        public static MvcHtmlString LabelForInline<TModel, TValue>(
            this HtmlHelper<TModel> html,
            Expression<Func<TModel, TValue>> expression,
            string labelText,
            int width)
        {
            // A width of 3 gives the class "col-md-3 control-label".
            return LabelExtensions.LabelFor(html, expression, labelText, new { @class = $"col-md-{width} control-label" });
        }
    }
}
