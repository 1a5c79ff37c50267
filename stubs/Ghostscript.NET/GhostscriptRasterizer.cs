// Stand-in for the Ghostscript.NET package, which is not served here: only the members
// LanreVex.BackOffice calls, rendering a PDF page with the Ghostscript program (gs).
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace Ghostscript.NET.Rasterizer
{
    public class GhostscriptRasterizer : IDisposable
    {
        private string _file;

        public void Open(Stream stream)
        {
            _file = Path.GetTempFileName();
            using (var output = File.Create(_file))
                stream.CopyTo(output);
        }

        /// <summary>Renders one page (counted from 1) at the given resolution.</summary>
        public Image GetPage(int xDpi, int yDpi, int pageNumber)
        {
            string png = _file + ".png";
            var info = new ProcessStartInfo("gs", $"-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=png16m -r{xDpi}x{yDpi} -dFirstPage={pageNumber} -dLastPage={pageNumber} -sOutputFile=\"{png}\" \"{_file}\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (var process = Process.Start(info))
                process.WaitForExit();
            try
            {
                return new Bitmap(new MemoryStream(File.ReadAllBytes(png)));
            }
            finally
            {
                File.Delete(png);
            }
        }

        public void Dispose()
        {
            if (_file != null)
                File.Delete(_file);
        }
    }
}
