/*
 * Declares numbered chart options: six positions from None (0) to Absolute (5), and three chart
 * types numbered 0 to 2.
 */
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Script.Serialization;

namespace LanreVex.Base.Mvc.HtmlHelpers
{
    public enum ChartJsHelperSettingsPosition
    {
        None = 0,
        Right = 1,
        Left = 2,
        Top = 3,
        Bottom = 4,
        Absolute = 5, 
    }

    public enum ChartJsHelperType
    {
        BarChar = 0,
        PieChart = 1,
        LineChart = 2
    }
}
