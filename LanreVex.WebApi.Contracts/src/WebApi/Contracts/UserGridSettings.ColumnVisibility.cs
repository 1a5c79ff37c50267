/*
 * Visibility and translation of one column in one named grid for one user.
 */
namespace LanreVex.WebApi.Contracts
{
    public class UserGridSettings
    {
        public int UserId { get; set; }
        public string FormGridName { get; set; }
        public string ColumnName { get; set; }
        public bool IsVisible { get; set; }
        public string Translation { get; set; }
    }
}
