/*
 * Pairs an integer Id with the ColumnName it concerns.
 */
namespace LanreVex.WebApi.Contracts
{
    public class ValidationError
    {
        public int Id { get; set; }
        public string ColumnName { get; set; }
    }
}
