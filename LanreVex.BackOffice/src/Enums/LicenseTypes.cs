namespace LanreVex.BackOffice.Enums
{
    public class LicenseTypes
    {
        /// <summary>
        /// There are no explicit values, so SELTATIX is 0 and Unknown is 9; reordering the members
        /// changes their numbers.
        /// </summary>
        public enum LicenseType
        {
            SELTATIX, // Seltatix liscenca
            CM, // Seltatix liscenca sifrant artiklov
            WT, // Seltatix delovni nalogi
            WG, // Seltatix glavna knjiga
            WS, // Seltatix sifrant partnerjev
            WM, // Seltatix proizvodnja
            WF, // Seltatix osnovna sredstva
            WR, // Seltatix kadri
            WP, // Seltatix POS
            Unknown
        }
    }
}
