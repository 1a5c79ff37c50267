namespace LanreVex_Data.Localizations {
    using System.Resources;
    public static partial class Localizer {

    /// <summary>
    /// LocType determines the culture ID. This is internal and will not
    /// be visible in the database.
    /// </summary>
    public enum LocTypes {
        
        /// <summary>
        /// Albanian
        /// </summary>
        AL,
        
        /// <summary>
        /// Austriaćko Nemački
        /// </summary>
        AT,
        
        /// <summary>
        /// Bosanski
        /// </summary>
        BA,
        
        /// <summary>
        /// Bugarski
        /// </summary>
        BG,
        
        /// <summary>
        /// CG
        /// </summary>
        CG,
        
        /// <summary>
        /// Nemački
        /// </summary>
        DE,
        
        /// <summary>
        /// Engleski
        /// </summary>
        EN,
        
        /// <summary>
        /// Hrvatski
        /// </summary>
        HR,
        
        /// <summary>
        /// Italijanski
        /// </summary>
        IT,
        
        /// <summary>
        /// FYROM
        /// </summary>
        MK,
        
        /// <summary>
        /// Orginal (ociglednari ne ispravljeni tekstovi)
        /// </summary>
        ORIGINAL,
        
        /// <summary>
        /// Srpski
        /// </summary>
        RS,
        
        /// <summary>
        /// Ruski
        /// </summary>
        RU,
        
        /// <summary>
        /// Slovenački
        /// </summary>
        SI,
        
        /// <summary>
        /// Ukrajinski
        /// </summary>
        UA,
    }
}
}
