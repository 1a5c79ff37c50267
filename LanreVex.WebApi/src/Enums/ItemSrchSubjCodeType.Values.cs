namespace LanreVex.WebApi.Enums;

/// <summary>
/// One-letter codes for how an item search filters by subject code. Values are compared as stored.
/// </summary>
public class ItemSrchSubjCodeType
{
    /// <summary>
    /// Uvjet dobavljača u načelniku otpada
    /// </summary>
    public const string DontSearchByCode = "N";
    
    /// <summary>
    /// Specificni dobavljač
    /// </summary>
    public const string SearchForSpecificSubject = "P";
    
    /// <summary>
    /// Svi dobavljači
    /// </summary>
    public const string SearchForAllSubjects = "K";
    
    /// <summary>
    /// Po šifri dobavljača iz identa i po dobavljaču iz načelnika
    /// </summary>
    public const string SearchByIdentThenByCode = "I";
}
