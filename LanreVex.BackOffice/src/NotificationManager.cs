/*
 * Keeps a per-session queue of toast messages plus two display flags. The constructor finds the
 * Toastr object stored in the ASP.NET session under "Toastr", or creates one with an empty list
 * and stores it, so every NotificationManager built in the same session shares that one list and
 * those flags. AddNotification appends to the list, and FlushNotifications hands the messages back
 * and empties it, so each message is returned once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace LanreVex.BackOffice
{
    [Serializable]
    public class ToastMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ToastType Type { get; set; }
        public bool IsSticky { get; set; }
    }

    public class NotificationManager
    {
        private Toastr _toastr;

        public NotificationManager()
        {
            var session = HttpContext.Current.Session;
            // The "as" cast gives null both when the key is missing and when it holds another
            // type, and either case leads to a new object.
            _toastr = session["Toastr"] as Toastr;
            if (_toastr == null)
            {
                _toastr = new Toastr()
                {
                    ToastMessages = new List<ToastMessage>()
                };
                session.Add("Toastr", _toastr);
            }
            // These run on every construction, so they overwrite any flag values set through an
            // earlier instance in the same session.
            ShowNewestOnTop = false;
            ShowCloseButton = true;
        }

        public ToastMessage AddNotification(string title, string message, ToastType toastType)
        {
            var item = new ToastMessage()
            {
                Title = title,
                Message = message,
                Type = toastType
            };
            _toastr.ToastMessages.Add(item);
            return item;
        }

        /// <summary>
        /// Stays true until FlushNotifications runs, because the list is shared by the whole
        /// session.
        /// </summary>
        public bool AnyNotifications => _toastr.ToastMessages.Any();

        public bool ShowNewestOnTop
        {
            get { return _toastr.ShowNewestOnTop; }
            set { _toastr.ShowNewestOnTop = value; }
        }

        public bool ShowCloseButton
        {
            get { return _toastr.ShowCloseButton; }
            set { _toastr.ShowCloseButton = value; }
        }

        public IEnumerable<ToastMessage> FlushNotifications()
        {
            var retval = new List<ToastMessage>();

            if (_toastr == null) return retval;

            // The messages are copied into a new list before clearing, because clearing the
            // session list would otherwise empty the returned result too.
            retval.AddRange(_toastr.ToastMessages);
            _toastr.ToastMessages.Clear();

            return retval;
        }
    }

    [Serializable]
    public class Toastr
    {
        public bool ShowNewestOnTop { get; set; }
        public bool ShowCloseButton { get; set; }
        public List<ToastMessage> ToastMessages { get; set; }
    }
}
