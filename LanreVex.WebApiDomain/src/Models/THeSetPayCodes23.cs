namespace LanreVex.WebApiDomain.Models
{
    using static LanreVex.WebApiDomain.Models.THeSetItem;

    /// <summary>
    ///  Model code (EMSO)
    /// </summary>
    public partial class THeSetPayCodes23
    {
        /// <summary>
        /// Numeric id; AcId holds the code and AcName its name, and both are required.
        /// </summary>
        public int AnQid { get; set; }

        /// <summary>
        /// Pay code
        /// </summary>
        public string AcId { get; set; } = null!;
        /// <summary>
        /// Name
        /// </summary>
        public string AcName { get; set; } = null!;
    }
}
