/*
 * Builds display strings for pictures and avatars: a base64 data URI for small photo bytes, or two
 * letters taken from names or from an id.
 */
namespace LanreVex.WebApiDomain.Helpers
{
    using System;

    public static class ImageHelper
    {
        public const int ProfilePhotoMaxAllowedSizeKB = 100;

        public static string GetOptimalSizeImage(byte[] photo)
        {
            if (photo == null)
                return String.Empty;

            // Integer division happens before the widening to decimal, so 100,999 bytes counts as
            // 100 and is still returned, while 101,000 bytes gives 101 and an empty string.
            decimal photoSize = photo.Length / 1000;

            // only showing small sized images, too big images just break the ux
            return (photoSize <= ProfilePhotoMaxAllowedSizeKB) ? "data:image;base64," + Convert.ToBase64String(photo) : String.Empty;
        }

        public static string GetWorkerLetterAvatar(string workerId, string firstname = null, string lastname = null)
        {
            // Initials need both names; if either is missing, the first two characters of workerId
            // are used, e.g. "ab12" gives "AB".
            if (String.IsNullOrEmpty(lastname) || String.IsNullOrEmpty(firstname))
            {
                if (String.IsNullOrEmpty(workerId) || (workerId.Length < 2))
                {
                    return String.Empty;
                }

                return workerId.ToUpper().Substring(0, 2);
            }

            return String.Format("{0}{1}", firstname.ToUpper().Substring(0, 1), lastname.ToUpper().Substring(0, 1));
        }
    }
}
