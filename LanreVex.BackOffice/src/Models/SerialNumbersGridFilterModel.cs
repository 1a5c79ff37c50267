/*
 * Grid column filter extended with an Ident value.
 */
namespace LanreVex.BackOffice.Models
{
    public class SerialNumbersGridFilterModel : GridColumnFilterModel
    {
        public string Ident { get; set; }
    }
}
