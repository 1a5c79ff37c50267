/*
 * Static helpers that take a file name's extension in lower or upper case and map the lowercase
 * form to a MIME type.
 */
using System;
using System.IO;
using LanreVex.WebApi.Contracts.Enums;

namespace LanreVex.WebApi.Controllers.Poc.File
{
    public class PocFileHelper
    {
        public static string GetMimeType(string filename)
        {
            // Matching uses the lowercased extension, so "Report.PDF" gives "application/pdf".
            // Unknown extensions and names without one fall back to application/octet-stream.
            return GetFileExtension(filename) switch
            {
                "pdf" => "application/pdf",
                "xml" => "application/xml",
                "png" => "image/png",
                "jpg" or "jpeg" => "image/jpeg",
                "html" => "text/html",
                "xlsx" => "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                "xls" => "application/vnd.ms-excel",
                "tif" or "tiff" => "image/tiff",
                "docx" => "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                "csv" => "text/csv",
                _ => "application/octet-stream"
            };
        }


        public static string GetFileExtension(string filename)
        {
            // Path.GetExtension takes only the last dot's suffix, so "a.tar.gz" yields "gz", and a
            // name with no dot yields an empty string.
            return Path.GetExtension(filename).TrimStart('.').ToLower();
        }

        public static string GetFileType(string filename)
        {
            return Path.GetExtension(filename).TrimStart('.').ToUpper();
        }
    }

}
