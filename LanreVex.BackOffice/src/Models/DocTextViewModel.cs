namespace LanreVex.BackOffice.Models
{
    /// <summary>
    /// Edit model for a document text; IsEdit separates editing an existing entry from creating
    /// one.
    /// </summary>
    public class DocTextViewModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public bool IsEdit { get; set; }
        public bool IsActive { get; set; }
    }
}
