/*
 * Wraps a single non-nullable DateTime, UpdateDate, which reads as DateTime.MinValue when not set.
 */
namespace LanreVex.WebApiDomain.Models
{
    public class SysLoginUpdateDate
    {
        public DateTime UpdateDate { get; set; }
    }
}
