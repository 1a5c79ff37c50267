/*
 * One preview entry: a URL and its display name.
 */
namespace LanreVex.BackOffice.Models
{
    public class PreviewOption
    {
        public string PreviewUrl { get; set; }
        public string DisplayName { get; set; }
    }
}
