namespace LanreVex.WebApi.Helpers
{
    public static class NameFormatterHelper
    {
        /// <summary>
        /// Surname, name and patronymic in that order, the empty ones left out; the worker's code
        /// when all three are empty.
        /// </summary>
        public static string GetFullName(string worker, string surname, string name, string patronymic)
        {
            var fullName = string.Join(" ", new[] { surname, name, patronymic }.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
            return fullName.Length > 0 ? fullName : worker;
        }
    }
}
