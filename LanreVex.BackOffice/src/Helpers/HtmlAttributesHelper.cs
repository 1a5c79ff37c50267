/*
 * Builds the attribute dictionary for MVC input helpers, adding each standard attribute only when
 * its flag is set or its text is non-empty; autocomplete="off" is on by default.
 */
using System;
using System.Reflection;
using System.Web.Routing;

namespace LanreVex.BackOffice.Helpers
{
    public static class HtmlAttributesHelper
    {
        public static RouteValueDictionary CreateInputAttributes(
            string @class,
            string id = "",
            bool @readonly = false,
            string placeholder = null,
            bool autocompleteOff = true,
            object customAttributes = null,
            bool disabled = false)
        {
            var attributes = new RouteValueDictionary();
            if (!string.IsNullOrEmpty(@class))
            {
                attributes["class"] = @class;
            }
            if (!string.IsNullOrEmpty(id))
            {
                attributes["id"] = id;
            }
            if (@readonly)
            {
                attributes["readonly"] = "readonly";
            }
            if (disabled)
            {
                attributes["disabled"] = "disabled";
            }
            if (!string.IsNullOrEmpty(placeholder))
            {
                attributes["placeholder"] = placeholder;
            }
            if (autocompleteOff)
            {
                attributes["autocomplete"] = "off";
            }
            if (customAttributes != null)
            {
                // Public instance properties of customAttributes are copied last, with underscores
                // turned into hyphens, so data_id becomes data-id. They overwrite earlier keys, so
                // a property named class replaces the class set above.
                foreach (PropertyInfo prop in customAttributes.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    attributes[prop.Name.Replace("_", "-")] = prop.GetValue(customAttributes, null);
                }
            }

            return attributes;
        }
    }
}
