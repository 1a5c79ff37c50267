namespace LanreVex.Contracts.DataContracts
{
    /// <summary>A classification by its id and type key.</summary>
    public class Classification
    {
        public int Id { get; set; }
        public string Key { get; set; }
    }

    /// <summary>An operator by its id and full name.</summary>
    public class User
    {
        public int Id { get; set; }
        public string FullName { get; set; }
    }
}
