/*
 * Turns worker photos into PNG data URIs when they are small enough, and builds two-letter avatar
 * text from names or a worker id.
 */
using System;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class ImageHelper
    {
        public const int ProfilePhotoMaxAllowedSizeKB = 100;

        public static string GetOptimalSizeImage(byte[] photo)
        {
            // Integer division by 1000 rounds down, so 100,999 bytes counts as 100 and passes,
            // while 101,000 gives an empty string.
            return photo != null
                ? photo.Length / 1000 <= ProfilePhotoMaxAllowedSizeKB ? "data:image/png;base64," + Convert.ToBase64String(photo) : string.Empty
                : string.Empty;
        }

        public static string GetWorkerLetterAvatar(string workerId, string firstname = null, string lastname = null)
        {
            // Firstname + lastname
            if (!string.IsNullOrEmpty(lastname) && !string.IsNullOrEmpty(firstname))
            {
                return $"{firstname.ToUpper().Substring(0, 1)}{lastname.ToUpper().Substring(0, 1)}";
            }

            // Worker id
            return string.IsNullOrEmpty(workerId) || workerId.Length < 2
                     ? string.Empty
                     : workerId.ToUpper().Substring(0, 2);
        }
    }
}
