namespace SELTATIX.Contracts.BO
{
    /// <summary>
    /// Wraps the value an action returns.
    /// </summary>
    public class BusinessObjectResponse<T>
    {
        public T Data { get; set; }

        public BusinessObjectResponse(T data)
        {
            Data = data;
        }
    }
}
