/*
 * Copies an uploaded file's content into a byte array, returning null when no file or an empty
 * stream is posted.
 */
using System.IO;
using System.Web;

namespace LanreVex.BackOffice.Helpers
{
    public static class HttpPostedFileHelper
    {
        public static byte[] ToByte(this HttpPostedFileBase file)
        {
            if (file == null || file.InputStream.Length == 0)
                return null;
            using (var ms = new MemoryStream())
            {
                file.InputStream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
