/*
 * Attaches an rs_tax_type string to one tRA_SetTax through tax_id.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    public class tRA_SetRSTaxType    {
        public int tax_id { get; set; }
        public string rs_tax_type { get; set; }

        public virtual tRA_SetTax tRA_SetTax { get; set; }
    }
}
