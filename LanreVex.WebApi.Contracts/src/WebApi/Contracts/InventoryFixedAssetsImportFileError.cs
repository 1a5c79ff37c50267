/*
 * Locates an import problem by file name, line number and row text.
 */
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class InventoryFixedAssetsImportFileError
    {
        public string Filename { get; set; }

        public int Line { get; set; }

        public string Row { get; set; }
    }
}
