/*
 * Names two message kinds, Info and Error, which take the values 0 and 1 from their order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LanreVex.Base.Extensions;
using LanreVex.Base.Mvc.HtmlHelpers;
using LanreVex_Data;
using LanreVex_Data.Localizations;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace LanreVex.Base.Mvc
{
    public enum BaseControllerMessageType
    {
        Info,
        Error
    }
}
