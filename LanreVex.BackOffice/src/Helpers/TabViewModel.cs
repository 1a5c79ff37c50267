/*
 * Plain data for one tab: id, name, action URL and an untyped parameter object.
 */
namespace LanreVex.BackOffice.Helpers
{
    public class TabViewModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ActionUrl { get; set; }

        public object ActionParameters { get; set; }
    }
}
