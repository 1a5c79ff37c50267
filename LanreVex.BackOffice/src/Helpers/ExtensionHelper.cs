/*
 * Maps file names and extensions to three values used to serve and show files: a MIME content
 * type, a Font Awesome icon class and a bare lower-case extension. The three methods are
 * independent. GetMimeType takes a full name, while GetExtensionIcon expects an extension without
 * the leading dot, such as what GetExtension returns.
 */
using System.IO;

namespace LanreVex.BackOffice.Helpers
{
    public static class ExtensionHelper
    {
        public static string GetMimeType(this string fileName)
        {
            string ret;
            // Path.GetExtension returns the text after the last dot, dot included, so
            // "Report.Final.PDF" yields "pdf". A name without a dot gives an empty string, which
            // falls to the default.
            string extension = Path.GetExtension(fileName).TrimStart('.').ToLower();
            switch (extension)
            {
                case "pdf":
                    ret = "application/pdf";
                    break;
                case "xml":
                    ret = "application/xml";
                    break;
                case "png":
                    ret = "image/png";
                    break;
                case "jpg":
                case "jpeg":
                    ret = "image/jpeg";
                    break;
                case "html":
                    ret = "text/html";
                    break;
                case "xlsx":
                // "xslx" is matched along with "xlsx", and "xsl" along with "xls", so those
                // spellings get the spreadsheet types as well.
                case "xslx":
                    ret = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    break;
                case "xls":
                case "xsl":
                    ret = "application/vnd.ms-excel";
                    break;
                case "tif":
                case "tiff":
                    ret = "image/tiff";
                    break;
                case "docx":
                    ret = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    break;
                case "csv":
                    ret = "text/csv";
                    break;
                default:
                    // Any extension not listed gets the generic binary type.
                    ret = "application/octet-stream";
                    break;
            }
            return ret;
        }
        public static string GetExtensionIcon(string fileExtension)
        {
            string ret;
            // No dot is stripped here, so ".pdf" gets the default icon. "doc" has an icon but no
            // MIME entry above, while "xls" has a MIME entry but no icon here.
            switch (fileExtension.ToLower())
            {
                case "pdf":
                    ret = "fa fa-file-pdf-o";
                    break;
                case "png":
                case "jpg":
                case "tif":
                case "jpeg":
                case "tiff":
                    ret = "fa fa-image";
                    break;
                case "xml":
                case "html":
                    ret = "fa fa-code";
                    break;
                case "xsl":
                case "xlsx":
                case "xslx":
                    ret = "fa fa-file-excel";
                    break;
                case "doc":
                case "docx":
                    ret = "fa fa-file-word";
                    break;
                case "csv":
                    ret = "fa fa-file-csv";
                    break;
                case "mp3":
                case "wav":
                case "wma":
                case "aif":
                case "aiff":
                case "alac":
                case "flac":
                    ret = "fa fa-file-audio";
                    break;
                default:
                    ret = "fa fa-file";
                    break;
            }
            return ret;
        }
        public static string GetExtension(string filename)
        {
            // A name with no dot returns an empty string. Otherwise the last dot-separated part is
            // returned, so "archive.tar.GZ" gives "gz" and "file." gives an empty string.
            if (!filename.Contains("."))
            {
                return "";
            }
            string[] extensionParts = filename.Split('.');
            return extensionParts[extensionParts.Length - 1].ToLower();
        }
    }
}
