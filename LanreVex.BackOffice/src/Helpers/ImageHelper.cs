/*
 * Turns images and uploads into bytes, files or data URIs. It encodes System.Drawing images to
 * bytes and writes a resized PNG to disk. It renders one page of a document buffer through
 * Ghostscript into PNG bytes, copies posted files into PaFile byte arrays and makes a JPEG
 * thumbnail as a base64 data URI. The methods share no state and can be called in any order.
 */
using Ghostscript.NET.Rasterizer;
using LanreVex.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace LanreVex.BackOffice.Helpers
{
    public static class ImageHelper
    {

        /// <summary>
        /// The image encoded in the given format, as the served iTextSharp reads images from bytes.
        /// </summary>
        public static byte[] ToBytes(System.Drawing.Image image, ImageFormat format)
        {
            // The stream is disposed after ToArray has copied its contents.
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Scales the image so its longer side fits imageSize pixels, keeping the aspect ratio. It
        /// saves the result under outputPath as fileName plus ".png", creating the directory first.
        /// The input stream is not closed here.
        /// </summary>
        public static void SaveImage(int imageSize, Stream filePath, string outputPath, string fileName)
        {
            if (!Directory.Exists(outputPath))
            {
                Directory.CreateDirectory(outputPath);
            }
            Image originalImage = Image.FromStream(filePath);
            int areaSize = imageSize;
            // Small images are never enlarged. When both sides are under imageSize, the target
            // becomes the longer side, so a 300x200 image with imageSize 500 stays 300x200.
            if ((originalImage.Width) < areaSize && (originalImage.Height) < areaSize)
            {
                areaSize = Math.Max(originalImage.Width, originalImage.Height);
            }

            int newWidth;
            int newHeight;
            // The longer side is set to areaSize, and the other is scaled with integer division,
            // so 2000x1000 at 500 gives 500x250. Square images take the else branch and get
            // areaSize on both sides.
            if (originalImage.Width > originalImage.Height)
            {
                newWidth = areaSize;
                newHeight = originalImage.Height * areaSize / originalImage.Width;
            }
            else
            {
                newWidth = originalImage.Width * areaSize / originalImage.Height;
                newHeight = areaSize;
            }

            Bitmap newImage = new Bitmap(newWidth, newHeight);

            Graphics graphics = Graphics.FromImage(newImage);
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            Rectangle rectangle = new Rectangle(0, 0, newWidth, newHeight);
            graphics.DrawImage(originalImage, rectangle);
            // The output path is joined with a backslash separator.
            newImage.Save(outputPath + @"\" + fileName + ".png");
            // After completing all ops and the image encoding, 
            // clean up the drawing context, along with the 
            // original and encoded image instances.
            graphics.Dispose();
            newImage.Dispose();
            originalImage.Dispose();
        }

        /// <summary>
        /// Loads the buffer into Ghostscript and renders the requested page, passing width and
        /// height as GetPage's horizontal and vertical resolution. The page is returned encoded as
        /// PNG.
        /// </summary>
        public static byte[] ExtractThumbnail(byte[] buffer, int width, int height, int pageNumber)
        {
            using (var rasterizer = new GhostscriptRasterizer())
            {
                using (var ms = new MemoryStream(buffer))
                {
                    rasterizer.Open(ms);

                    using (var png = rasterizer.GetPage(width, height, pageNumber))
                    {
                        using (var thumbnailStream = new MemoryStream())
                        {
                            png.Save(thumbnailStream, ImageFormat.Png);
                            return thumbnailStream.ToArray();
                        }
                    }
                }
            }
        }

        public static List<PaFile> StreamToByteArrayFiles(this List<HttpPostedFileBase> files)
        {
            // A null list returns null rather than an empty list. An empty list returns an empty
            // one, and null entries are skipped.
            if (files == null)
            {
                return null;
            }
            var paFiles = new List<PaFile>();
            if (files != null && files.Count > 0)
            {
                foreach (HttpPostedFileBase file in files)
                {
                    if (file != null)
                    {
                        byte[] fileBytes;
                        using (var ms = new MemoryStream())
                        {
                            // Copies from the stream's current position. Every new PaFile gets Id
                            // 0.
                            file.InputStream.CopyTo(ms);
                            fileBytes = ms.ToArray();
                        }

                        paFiles.Add(new PaFile
                        {
                            Id = 0,
                            Name = file.FileName,
                            ByteArray = fileBytes
                        });
                    }
                }
            }

            return paFiles;
        }

        /// <summary>
        /// Returns a data URI holding a JPEG thumbnail that is width pixels wide. Null input or any
        /// failure, such as bytes that are not an image, returns an empty string.
        /// </summary>
        public static string GetImageThumbnail(byte[] byteArray, int width = 170)
        {
            try
            {
                if (byteArray == null)
                {
                    return string.Empty;
                }


                MemoryStream initialStream = new MemoryStream();
                initialStream.Write(byteArray, 0, byteArray.Length);
                initialStream.Position = 0;

                var originalImage = Image.FromStream(initialStream);

                // Height keeps the aspect ratio using integer division; an 800x600 image at the
                // default width 170 gives 170*600/800 = 127.
                Int32 height = width * originalImage.Height / originalImage.Width;
                Image thumb = originalImage.GetThumbnailImage(width, height, null, IntPtr.Zero);


                MemoryStream finalStream = new MemoryStream();

                thumb.Save(finalStream, ImageFormat.Jpeg);

                byte[] testContents = finalStream.ToArray();

                // The URI declares a bare "image" media type, and the payload is always JPEG,
                // whatever the input format was.
                return "data:image;base64," + Convert.ToBase64String(testContents);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

    }
}
