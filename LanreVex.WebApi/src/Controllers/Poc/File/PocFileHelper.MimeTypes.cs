/*
 * Derives MIME types and extension strings from the part of a file name after its last dot.
 * GetMimeType lowercases that extension through GetFileExtension, so matching ignores case.
 */
using System;
using System.IO;

namespace LanreVex.WebApi.Controllers.Poc.File
{
    public class PocFileHelper
    {
        public static string GetMimeType(string filename)
        {
            var mimetype = GetFileExtension(filename);
            // For example, "Scan.TIFF" gives "tiff" and so image/tiff. "data.zip", or a name with
            // no extension, matches no case and yields application/octet-stream.
            switch (mimetype)
            {
                case "pdf":
                    return "application/pdf";
                case "xml":
                    return "application/xml";
                case "png":
                    return "image/png";
                case "jpg":
                case "jpeg":
                    return "image/jpeg";
                case "html":
                    return "text/html";
                case "xlsx":
                    return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case "xls":
                    return "application/vnd.ms-excel";
                case "tif":
                case "tiff":
                    return "image/tiff";
                case "docx":
                    return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                case "csv":
                    return "text/csv";
                default:
                    return "application/octet-stream";
            }
        }
        public static string GetFileExtension(string filename)
        {
            return System.IO.Path.GetExtension(filename).TrimStart('.').ToLower();
        }

        /// <summary>
        /// Returns the same extension as GetFileExtension but uppercased: "report.tar.gz" gives
        /// "GZ", because only the text after the last dot counts.
        /// </summary>
        public static string GetFileType(string filename)
        {
            return System.IO.Path.GetExtension(filename).TrimStart('.').ToUpper();
        }
    }
}
