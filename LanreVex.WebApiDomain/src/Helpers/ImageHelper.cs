/*
 * Turns photo bytes into a PNG data URI with a size cap, and builds two-letter avatar text for a
 * worker.
 */
using System;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class ImageHelper
    {
        public const int ProfilePhotoMaxAllowedSizeKB = 100;

        public static string GetOptimalSizeImage(byte[] photo)
        {
            if (photo is null)
                return string.Empty;
            // Integer division by 1000: a 100,999-byte photo gives 100 and passes, while 101,000
            // bytes gives 101 and yields an empty string.
            var sizeInKb = photo.Length / 1000;
            var imgBase64 = $"data:image/png;base64,{Convert.ToBase64String(photo)}";
            return sizeInKb > ProfilePhotoMaxAllowedSizeKB ? string.Empty : imgBase64;
        }

        public static string GetWorkerLetterAvatar(string workerId, string firstname = null, string lastname = null)
        {
            if (string.IsNullOrEmpty(lastname) || string.IsNullOrEmpty(firstname))
            {
                if (string.IsNullOrEmpty(workerId) || workerId.Length < 2)
                {
                    return string.Empty;
                }

                // Without both names, the worker id's first two characters are used upper-cased,
                // so "ab12" gives "AB".
                return workerId.ToUpper().Substring(0, 2);
            }
            return string.Format("{0}{1}", firstname.ToUpper().Substring(0, 1), lastname.ToUpper().Substring(0, 1));
        }
    }
}
