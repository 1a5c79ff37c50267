/*
 * Holds the input for creating a user as plain settable properties; nothing here validates or
 * defaults them except Foreigner.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class CreateUserModel
    {
        public string UserId { get; set; }
        public string Password { get; set; }
        public string SubjectId { get; set; }
        public string LangId { get; set; }
        public bool Active { get; set; }
        public string LicDataBase { get; set; }
        public string Profile { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Note { get; set; }
        public string TaxNo { get; set; }
        public string PIN { get; set; }
        /// <summary>
        /// Explicitly null by default, so an omitted value stays distinct from false.
        /// </summary>
        public bool? Foreigner { get; set; } = null;
    }
}
