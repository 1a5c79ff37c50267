/*
 * String values naming the actions taken on a task. Most are Slovene words, but Opened is English,
 * so any comparison must use these exact literals.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class TaskActionTypes
    {
        public const string Confirm = "potrdi";
        public const string ConfirmAndScan = "potrdi in skeniraj";
        public const string ConfirmAndForward = "potrdi in preusmeri";
        public const string Reject = "zavrni";
        public const string Cancel = "prekini";
        public const string Forward = "preusmeri";
        public const string Approve = "odobri";
        public const string Notified = "seznanjen";
        public const string Opened = "opened";
        public const string Continue = "nadaljuj";
    }
}
