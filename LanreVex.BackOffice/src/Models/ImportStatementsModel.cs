/*
 * Carries one uploaded XML file posted from a form.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class ImportStatementsModel
    {
        public HttpPostedFileBase XmlData { get; set; }
    }
}
