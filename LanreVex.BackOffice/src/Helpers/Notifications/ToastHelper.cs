/*
 * Queues a toast message in the session under the "Toastr" key and creates the Toastr holder and
 * its list on first use. Messages added in one request stay in the session until other code reads
 * or clears them.
 */
using System.Collections.Generic;
using System.Web;

namespace LanreVex.BackOffice.Helpers.Notifications
{
    public static class ToastHelper
    {
        public static void AddToast(this HttpContextBase context, string title, string message, ToastType toastType = ToastType.Info)
        {
            var session = context.Session;

            Toastr toastr = session["Toastr"] as Toastr;

            if (toastr == null)
            {
                toastr = new Toastr();
                toastr.ToastMessages = new List<ToastMessage>();

                session.Add("Toastr", toastr);
            }

            toastr.ToastMessages.Add(new ToastMessage() { Title = title, Message = message, Type = toastType});
        }
    }
}
