/*
 * Names three authentication modes, numbered 0 to 2, with None as default.
 */
namespace TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations
{
    public enum AuthenticationMode
    {
        None,
        Galaxy,
        Windows
    }
}
