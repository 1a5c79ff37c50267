/*
 * Names a table, a field of it and a ConstIn string.
 */
namespace LanreVex.WebApi.Contracts
{
    public class GetIdentNo
    {
        public string Table { get; set; }

        public string ConstIn { get; set; }

        public string TableField { get; set; }
    }
}
