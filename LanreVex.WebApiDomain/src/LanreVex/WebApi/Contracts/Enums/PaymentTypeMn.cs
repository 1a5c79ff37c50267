/*
 * Payment type names whose eleven values match the FiscalGroupMnType constants string for string,
 * including OTHER-CASH with its hyphen, so values can be compared across the two classes; only the
 * member names differ in case.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class PaymentTypeMn
{
    public const string BANKNOTE = "BANKNOTE";                    // Gotovina
    public const string CARD = "CARD";                            // Kartica
    public const string BUSINESSCARD = "BUSINESSCARD";            // Poslovna kartica
    public const string SVOUCHER = "SVOUCHER";                    // Poklon bon
    public const string COMPANY = "COMPANY";                      // Robni kredit
    public const string ORDER = "ORDER";                          // Nalog za plaćanje
    public const string ADVANCE = "ADVANCE";                      // Predujam
    public const string ACCOUNT = "ACCOUNT";                      // Virman
    public const string FACTORING = "FACTORING";                  // Faktoring
    public const string OTHER = "OTHER";                          // Ostalo
    public const string OTHERCASH = "OTHER-CASH";                 // Ostalo - gotovinsko
}
