/*
 * Task row for display: id, name, user id and name, DocumentKey and DocumentKeyView, comment,
 * completion flag with its text, value, and expiration, insert and change dates as strings.
 */
namespace LanreVex.Contracts.DataContracts {
    public class TaskGridItemData {
        public int Id { get; set; }
        public string Name { get; set; }
        public int UserId { get; set; }
        public string User { get; set; }
        public string DocumentKey { get; set; }

        public string DocumentKeyView { get; set; }

        public string Comment { get; set; }
        public bool IsTaskCompleted { get; set; }
        public string IsTaskCompletedDescription { get; set; }
        public string Value { get; set; }
        public string ExpirationDate { get; set; }
        public string InsertDate { get; set; }
        public string ChangeDate { get; set; }
    }
}
