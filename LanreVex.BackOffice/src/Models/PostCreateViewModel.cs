/*
 * Id, Name and Region for a post form, with IsEdit telling create from edit.
 */
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class PostCreateViewModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }

        public bool IsEdit { get; set; }
    }
}
