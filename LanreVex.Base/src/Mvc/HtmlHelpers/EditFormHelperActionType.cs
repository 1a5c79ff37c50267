/*
 * Numbers the three form actions: Cancel 0, Save 1, Delete 2.
 */
using System.Web.Mvc;

namespace LanreVex.Base.Mvc.HtmlHelpers
{       
    public enum EditFormHelperActionType
    {
        Cancel = 0,
        Save = 1,
        Delete = 2
    }
}
