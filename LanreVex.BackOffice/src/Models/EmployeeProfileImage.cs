/*
 * Binds an uploaded profile image file to the worker it belongs to.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class EmployeeProfileImage
    {
        public string WorkerId { get; set; }
        public HttpPostedFileBase ProfileImage { get; set; }
    }
}
