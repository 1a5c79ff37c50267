/*
 * Writes forms that submit through the client function _partialPostback instead of a plain post.
 * PartialPostbackForm uses MVC's BeginForm. PartialPostback writes the form tag itself, adds
 * hidden key fields and an inner container div, and returns a disposable whose Dispose closes
 * both, so it wraps the form body in a using block. BeginPartialPostbackFormContainer writes only
 * the container div.
 */
using System;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace LanreVex.Base.Mvc.HtmlHelpers
{
    public static class PartialPostbackFormHelper
    {
        public static MvcForm PartialPostbackForm(this HtmlHelper htmlHelper, string action, string controller, string name)
        {
            return htmlHelper.BeginForm(action, controller, FormMethod.Post, new { name = name, id = name, onsubmit = "return _partialPostback(this)" });
        }

        public static IDisposable PartialPostback(
            this HtmlHelper htmlHelper, 
            string action, 
            string controller, 
            string name, 
            object keyValue = null, 
            string keyName = null,
            object parentKeyValue = null,
            string parentKeyName = null)
        {
            // An empty controller or action falls back to the current route's value, so the form
            // posts back to the view's own controller and action.
            if (String.IsNullOrEmpty(controller))
                controller = htmlHelper.ViewContext.RouteData.Values["controller"].ToString();            

            if (String.IsNullOrEmpty(action))
                action = htmlHelper.ViewContext.RouteData.Values["action"].ToString();

            // The action URL is built as /controller/action: controller Order and action Save give
            // "/Order/Save", with no route lookup.
            htmlHelper.ViewContext.Writer.Write(String.Format(@"<form name=""{0}"" id=""{0}"" action=""{1}"" onsubmit=""{2}"" partialpostback=""true"">", name, "/" + controller + "/" + action, "return _partialPostback(this)"));          

            // A hidden key field is written only when a value is given; its name defaults to Id,
            // and to ParentId for the parent key.
            if (keyValue != null)
            {
                if (String.IsNullOrEmpty(keyName))
                    keyName = "Id";
                htmlHelper.ViewContext.Writer.Write(String.Format(@"<input type=""hidden"" name=""{1}"" id=""{1}"" value=""{0}"">", keyValue.ToString(), keyName));
            }

            if (parentKeyValue != null)
            {
                if (String.IsNullOrEmpty(parentKeyName))
                    parentKeyName = "ParentId";
                htmlHelper.ViewContext.Writer.Write(String.Format(@"<input type=""hidden"" name=""{1}"" id=""{1}"" value=""{0}"">", parentKeyValue.ToString(), parentKeyName));
            }

            // The container id is the form name plus "Container", so the name Edit gives
            // "EditContainer", the same id BeginPartialPostbackFormContainer writes for that name.
            htmlHelper.ViewContext.Writer.Write(String.Format(@"<div id=""{0}"">", name + "Container"));

            return new PartialPostbackEnd(htmlHelper);
        }

        private class PartialPostbackEnd : IDisposable
        {
            private HtmlHelper helper;
            public PartialPostbackEnd(HtmlHelper helper)
            {
                this.helper = helper;
            }

            /// <summary>
            /// Closes the div before the form, the reverse of the order in which they were opened.
            /// </summary>
            public void Dispose()
            {
                helper.ViewContext.Writer.Write(@"</div>");
                helper.ViewContext.Writer.Write(@"</form>");
            }
        }

        public static IDisposable BeginPartialPostbackFormContainer(this HtmlHelper helper, string formName)
        {
            helper.ViewContext.Writer.Write(String.Format(@"<div id=""{0}"">", formName + "Container"));

            return new PartialPostbackFormContainer(helper);
        }

        private class PartialPostbackFormContainer : IDisposable
        {
            private HtmlHelper helper;
            public PartialPostbackFormContainer(HtmlHelper helper)
            {                
                this.helper = helper;
            }

            public void Dispose()
            {
                helper.ViewContext.Writer.Write(@"</div>");
            }
        }

    }
}
