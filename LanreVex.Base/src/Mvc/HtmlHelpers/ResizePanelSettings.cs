/*
 * Holds one panel's options, which ResizePanel records and the container's Dispose writes into its
 * script. MinWidth starts at 200 pixels, Width at null, Action at NewLine (0) and CollapseIndex at
 * 0, and ResizePanel replaces Name after the settings delegate runs.
 */
using System;

namespace LanreVex.Base.Mvc.HtmlHelpers
{
    public enum ResizePanelAction
    {
        NewLine = 0,
        Hide = 1,
    }

    public class ResizePanelSettings
    {
        private Extensions.WebUnit _width;

        private Extensions.WebUnit _minWidth = Extensions.WebUnit.Pixel(200);

        private ResizePanelAction _action;

        private string _name;

        private int _collapseIndex;

        public Extensions.WebUnit Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public Extensions.WebUnit MinWidth
        {
            get { return _minWidth; }
            set { _minWidth = value; }
        }

        public ResizePanelAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int CollapseIndex
        {
            get { return _collapseIndex; }
            set { _collapseIndex = value; }
        }
    }
}
