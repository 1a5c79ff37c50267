/*
 * Three independently set counts: AllowedLeave 20 and UsedLeave 5 do not make RemainingLeave 15
 * unless it is assigned.
 */
namespace LanreVex.WebApiDomain.Models
{
    public partial class VacationQuery
    {
        public int AnQId { get; set; }
        public int AllowedLeave { get; set; }
        public int UsedLeave { get; set; }
        public int RemainingLeave { get; set; }
    }
}
