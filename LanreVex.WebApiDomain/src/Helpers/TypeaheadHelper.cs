namespace LanreVex.WebApiDomain.Helpers
{
    public class TypeaheadHelper
    {
        /// <summary>
        /// This is a mutable static shared by every caller in the process, so a change affects all
        /// typeahead queries.
        /// </summary>
        public static int MaxFilterTake = 50; // Can be changed by each application if necessary
    }
}
