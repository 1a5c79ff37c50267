/*
 * Lets a controller raise a toast notification by passing a title, a message and a type (Info by
 * default) to a new NotificationManager and returning its ToastMessage.
 */
namespace LanreVex.BackOffice.Controllers
{
    using System.Web.Mvc;

    public static class ToastrControllerExtensions
    {
        public static ToastMessage AddNotification(this Controller controller, string title, string message, ToastType toastType = ToastType.Info)
        {
            var notificationManager = new NotificationManager();
            return notificationManager.AddNotification(title, message, toastType);
        }
    }
}
