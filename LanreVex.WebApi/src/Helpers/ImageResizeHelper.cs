using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
namespace LanreVex.WebApi.Helpers
{
    #nullable enable
    /// <summary>
    /// Helper class for resizing images to fit size constraints
    /// </summary>
    public static class ImageResizeHelper
    {
        /// <summary>
        /// Maximum allowed file size in MB
        /// </summary>
        public const int MaxFileSizeMB = 10;

        /// <summary>
        /// Maximum allowed file size in bytes
        /// </summary>
        public const int MaxFileSizeBytes = MaxFileSizeMB * 1024 * 1024;

        /// <summary>
        /// Maximum width and height for resized images
        /// </summary>
        public const int MaxDimension = 128;

        /// <summary>
        /// JPEG compression quality (highest level)
        /// </summary>
        public const long JpegQuality = 95L;

        /// <summary>
        /// Validates if the file size is within allowed limits
        /// </summary>
        /// <param name="imageBytes">Image bytes to validate</param>
        /// <returns>True if valid, false otherwise</returns>
        public static bool ValidateFileSize(byte[] imageBytes)
        {
            if (imageBytes == null) return false;
            return imageBytes.Length <= MaxFileSizeBytes;
        }

        /// <summary>
        /// Resizes an image to fit within specified dimensions while maintaining aspect ratio
        /// </summary>
        /// <param name="imageBytes">Original image bytes</param>
        /// <param name="maxWidth">Maximum width (default: 128)</param>
        /// <param name="maxHeight">Maximum height (default: 128)</param>
        /// <returns>Resized image as JPEG byte array, or the input if it is null or empty</returns>
        public static byte[]? ResizeImage(byte[]? imageBytes, int maxWidth = MaxDimension, int maxHeight = MaxDimension)
        {
            // Null or empty input is returned as is; other input always comes back as JPEG, even
            // if it was smaller already.
            if (imageBytes == null || imageBytes.Length == 0) return imageBytes;

            using (var inputStream = new MemoryStream(imageBytes))
            {
                var resizedImage = ResizeImageFromStream(inputStream, maxWidth, maxHeight);
                return ConvertImageToByteArray(resizedImage);
            }
        }

        /// <summary>
        /// Resizes an image from a stream
        /// </summary>
        private static Image ResizeImageFromStream(Stream stream, int maxWidth, int maxHeight)
        {
            // Throws if the bytes are not an image format GDI+ can read.
            using var originalImage = Image.FromStream(stream);

            int originalWidth = originalImage.Width;
            int originalHeight = originalImage.Height;

            // Calculate scaling ratio to fit within max dimensions
            float ratioX = (float)maxWidth / originalWidth;
            float ratioY = (float)maxHeight / originalHeight;
            // The smaller ratio keeps the aspect ratio: 400x200 into 128x128 gives 0.32, so
            // 128x64. Small images are scaled up too.
            float ratio = Math.Min(ratioX, ratioY);

            // Truncation can give 0 for a very thin image, and a zero size Bitmap throws.
            int newWidth = (int)(originalWidth * ratio);
            int newHeight = (int)(originalHeight * ratio);

            // Create resized image with better quality
            Image resizedImage = new Bitmap(newWidth, newHeight);
            using (var graphics = Graphics.FromImage(resizedImage))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(originalImage, 0, 0, newWidth, newHeight);
            }

            // The using declaration also disposes this image; disposing twice is harmless.
            originalImage.Dispose();
            return resizedImage;
        }

        /// <summary>
        /// Converts an Image to JPEG byte array with high quality setting
        /// </summary>
        /// <param name="image">Image to convert</param>
        /// <returns>JPEG byte array</returns>
        private static byte[] ConvertImageToByteArray(Image image)
        {
            using (var ms = new MemoryStream())
            {
                // Get JPEG encoder
                var jpegEncoder = ImageCodecInfo.GetImageEncoders()
                    .FirstOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);

                // Save as JPEG with high quality
                var encoderParameters = new EncoderParameters(1);
                // Quality must be passed as a long for the encoder parameter to be accepted.
                encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, JpegQuality);
                image.Save(ms, jpegEncoder!, encoderParameters);

                var resultBytes = ms.ToArray();
                // Takes ownership of the image passed in and disposes it after encoding.
                image.Dispose();
                return resultBytes;
            }
        }
    }
}
