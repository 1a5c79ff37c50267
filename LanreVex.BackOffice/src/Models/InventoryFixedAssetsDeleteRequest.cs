/*
 * Carries two public fields, AcKey and AnNo, with no validation or behavior.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class InventoryFixedAssetsDeleteRequest
    {
        public string AcKey;
        public int AnNo;
    }
}
