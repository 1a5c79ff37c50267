/*
 * Renders a group of resizable panels. ResizeContainer writes the outer div and returns a
 * disposable that holds the container settings. ResizePanel writes each inner div and records its
 * settings in that container. Disposing the container closes its div and writes a script that
 * passes all recorded settings to the client-side resize code. Panels must therefore be opened and
 * closed inside the container's using block; a panel added after the container is disposed does
 * not appear in the script.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace LanreVex.Base.Mvc.HtmlHelpers
{
    public enum ResizePanelContainerLayout
    {
        Table = 0,
        Inline = 1
    }

    /// <summary>
    /// Settings for one container. Layout starts as Table (0) and OptimalWidth at 1000, and Name
    /// can be set only inside this assembly, where ResizeContainer assigns it.
    /// </summary>
    public class ResizePanelContainerSettings
    {
        private ResizePanelContainerLayout _layout;

        private string _name;

        private List<ResizePanelSettings> _panels = new List<ResizePanelSettings>();

        private int _optimalWidth = 1000;

        private string _CssClass = null;

        public ResizePanelContainerLayout Layout
        {
            get { return _layout; }
            set { _layout = value; }
        }        

        public string Name
        {
            get { return _name; }
            internal set { _name = value; }
        }

        public List<ResizePanelSettings> Panels
        {
            get { return _panels; }
        }

        public int OptimalWidth
        {
            get { return _optimalWidth; }
            set { _optimalWidth = value; }
        }

        public string CssClass
        {
            get { return _CssClass; }
            set { _CssClass = value; }
        }
    }

    public static class ResizePanelHelper
    {        
        public static ResizeContainerDisposable ResizeContainer(this HtmlHelper helper, string name, Action<ResizePanelContainerSettings> settings)
        {
            ResizePanelContainerSettings set = new ResizePanelContainerSettings();
            // The delegate runs before Name is assigned, so the name passed to this method
            // replaces any name the delegate sets.
            settings.DynamicInvoke(set);

            set.Name = name;

            string customStyle = "width: 100%;";

            // Inline makes the container a block whose panels are inline-block; Table makes it a
            // table whose panels are table cells.
            if (set.Layout == ResizePanelContainerLayout.Inline)
                customStyle += " display: block;";
            if (set.Layout == ResizePanelContainerLayout.Table)
                customStyle += " display: table;";

            helper.ViewContext.Writer.Write(string.Format("<div id=\"{0}\" class=\"{1}\" style=\"" + customStyle + "\" resizePanel=\"true\">", name, set.CssClass));
            
            return new ResizeContainerDisposable(helper, set);
        }

        /// <summary>
        /// This overload defaults to Inline, while the delegate overload keeps Table unless the
        /// delegate sets another layout.
        /// </summary>
        public static ResizeContainerDisposable ResizeContainer(this HtmlHelper helper, string name, ResizePanelContainerLayout layout = ResizePanelContainerLayout.Inline)
        {
            return helper.ResizeContainer(name, set =>
            {
                set.Layout = layout;
            });
        }

        public static ResizeContainerDisposable ResizeContainer(this HtmlHelper helper, string name, string cssClass)
        {
            return helper.ResizeContainer(name, set =>
            {
                set.Layout = ResizePanelContainerLayout.Inline;
                set.CssClass = cssClass;
            });
        }

        public class ResizeContainerDisposable : IDisposable
        {
            private ResizePanelContainerSettings _settings;
            public ResizePanelContainerSettings Settings
            {
                get { return _settings; }
                set { _settings = value; }
            }

            private HtmlHelper helper;

            public ResizeContainerDisposable(HtmlHelper helper, ResizePanelContainerSettings settings)
            {
                _settings = settings;
                this.helper = helper;
            }

            /// <summary>
            /// Closes the container div and then writes the script, so the script follows the
            /// markup it refers to.
            /// </summary>
            public void Dispose()
            {
                helper.ViewContext.Writer.Write(@"</div>");

                string panelsSettings = "";

                foreach (var panelSettings in _settings.Panels)
                {
                    // Each panel becomes an object literal. A panel named MainPanel1 with width
                    // Pixel(300), the default minimum and action Hide gives "{ id:'MainPanel1',
                    // fixed:true, width:300, minWidth:200, action:1, collapseIndex:0},".
                    panelsSettings = panelsSettings +
                    "{ id:'" + panelSettings.Name + 
                    "', fixed:" + panelSettings.Width.IsFixed.ToString().ToLower() + 
                    ", width:" + panelSettings.Width.ToString(true) + 
                    ", minWidth:" + panelSettings.MinWidth.ToString(true) + 
                    ", action:" + (int)panelSettings.Action + 
                    ", collapseIndex:" + panelSettings.CollapseIndex + "}," ;
                }

                // Drops the comma after the last entry; with no panels the string stays empty and
                // the script gets "panels: []".
                if (!string.IsNullOrEmpty(panelsSettings))
                    panelsSettings = panelsSettings.Substring(0, panelsSettings.Length - 1);

                // Layout is sent as its number, 0 for Table and 1 for Inline, and a null CssClass
                // becomes cssClass:''.
                string containerSettings = "{ id:'" + _settings.Name + "', layout:" + (int)_settings.Layout + ", optimalWidth:" + _settings.OptimalWidth + ", cssClass:'" + _settings.CssClass + "', panels: [" + panelsSettings + "] }";


                helper.ViewContext.Writer.Write(@"<script type=""text/javascript"">");
                helper.ViewContext.Writer.Write("new telbevia.dlResizePanel(" + containerSettings + ");");
                helper.ViewContext.Writer.Write(@"</script>");
            }
        }

        public static IDisposable ResizePanel(this HtmlHelper helper, ResizeContainerDisposable parent, Action<ResizePanelSettings> settings)
        {
            ResizePanelSettings set = new ResizePanelSettings();
            settings.DynamicInvoke(set);

            // The panel is added before it is named, so the suffix is its 1-based position: the
            // first panel of container Main is named MainPanel1.
            parent.Settings.Panels.Add(set);
            set.Name = parent.Settings.Name + "Panel" + parent.Settings.Panels.Count;


            var writer = helper.ViewContext.Writer;


            // Width prints through WebUnit.ToString, giving for example "width: 300px;" or "width:
            // 50%;".
            string customStyle = "width: " + set.Width + ";";

            if (parent.Settings.Layout == ResizePanelContainerLayout.Inline)
            {
                customStyle += " display: inline-block;";
            }
            if (parent.Settings.Layout == ResizePanelContainerLayout.Table)
            {
                customStyle += " display: table-cell;";
            }

            // Panels get the container's class with "Panel" appended, so grid gives gridPanel;
            // without a container class they get an empty class.
            string className = "";
            if (!string.IsNullOrEmpty(parent.Settings.CssClass))
                className = parent.Settings.CssClass + "Panel";

            writer.Write(string.Format("<div id=\"{0}\" class=\"{1}\" style=\"" + customStyle + "\" resizePanel=\"true\">", set.Name, className));

            return new ResizePanelDisposable(helper, set);
        }

        private class ResizePanelDisposable : IDisposable
        {
            private HtmlHelper helper;
            private ResizePanelSettings _settings;
            public ResizePanelDisposable(HtmlHelper helper, ResizePanelSettings settings)
            {
                _settings = settings;

                this.helper = helper;
            }

            public void Dispose()
            {
                helper.ViewContext.Writer.Write(@"</div>");
            }
        }
    }
}
