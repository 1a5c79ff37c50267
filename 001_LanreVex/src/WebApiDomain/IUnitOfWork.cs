namespace LanreVex.WebApiDomain
{
    /// <summary>
    /// SaveAsync returns void, so callers cannot await it or see its failures.
    /// </summary>
    public interface IUnitOfWork
    {
        void Save();
        void SaveAsync();
        void DetachAllEntities();
    }
}
